// Java-side replacement for the bound library's generated net.selrovio.androidtranscoder.BuildConfig.
namespace net.selrovio.androidtranscoder {
	public sealed class BuildConfig {
		public const bool DEBUG = false;
		public const string APPLICATION_ID = "net.selrovio.androidtranscoder";
		public const string BUILD_TYPE = "release";
		public const string FLAVOR = "";
		public const int VERSION_CODE = -1;
		public const string VERSION_NAME = "";
	}
}
