/*
 * Resolves Java class names in four Java packages to managed .NET types for the Android runtime's
 * TypeManager. RegisterPackages gives TypeManager the package prefixes and one lookup delegate per
 * package. When the runtime needs a type from one of those packages, it calls the matching
 * delegate. On its first call, that delegate builds its package's "javaName:managedName" table,
 * keeps it in a static field and passes it to Lookup to search and resolve.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {
		/// <summary>
		/// Each table stays null until its package's lookup delegate first runs, so no table is
		/// built for a package the runtime never asks about.
		/// </summary>
		static string[] package_net_selrovio_androidtranscoder_mappings;
		static string[] package_net_selrovio_androidtranscoder_compat_mappings;
		static string[] package_net_selrovio_androidtranscoder_engine_mappings;
		static string[] package_net_selrovio_androidtranscoder_format_mappings;
		public static void RegisterPackages ()
		{
			// The two arrays are paired by index: the prefix at position 0 is served by the
			// delegate at position 0, and so on. Reordering one array without the other would send
			// class names to the wrong table.
			TypeManager.RegisterPackages (
					new string[] { "net/selrovio/androidtranscoder", "net/selrovio/androidtranscoder/compat", "net/selrovio/androidtranscoder/engine", "net/selrovio/androidtranscoder/format" },
					new Converter<string, Type>[] { lookup_net_selrovio_androidtranscoder_package, lookup_net_selrovio_androidtranscoder_compat_package, lookup_net_selrovio_androidtranscoder_engine_package, lookup_net_selrovio_androidtranscoder_format_package }
			);
		}

		/// <summary>
		/// LookupTypeMapping yields the managed name paired with javaType in mappings, or null if
		/// there is no entry. Type.GetType(string) then returns null rather than throwing if that
		/// managed name cannot be found.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			// The null check is needed because Type.GetType throws ArgumentNullException when
			// given a null name.
			return t == null ? null : Type.GetType (t);
		}

		static Type lookup_net_selrovio_androidtranscoder_package (string klass)
		{
			// Example: a request for "net/selrovio/androidtranscoder/MediaTranscoder" matches the
			// second entry, and Lookup resolves the type named after its colon.
			if (package_net_selrovio_androidtranscoder_mappings == null)
				package_net_selrovio_androidtranscoder_mappings = new string[] {
					"net/selrovio/androidtranscoder/BuildConfig:RalleRa.Transcoder.BuildConfig",
					"net/selrovio/androidtranscoder/MediaTranscoder:RalleRa.Transcoder.MediaTranscoder",
				};
			return Lookup (package_net_selrovio_androidtranscoder_mappings, klass);
		}

		static Type lookup_net_selrovio_androidtranscoder_compat_package (string klass)
		{
			if (package_net_selrovio_androidtranscoder_compat_mappings == null)
				package_net_selrovio_androidtranscoder_compat_mappings = new string[] {
					"net/selrovio/androidtranscoder/compat/MediaCodecBufferCompatWrapper:RalleRa.Transcoder.Compatibility.MediaCodecBufferCompatWrapper",
					"net/selrovio/androidtranscoder/compat/MediaCodecListCompat:RalleRa.Transcoder.Compatibility.MediaCodecListCompat",
				};
			return Lookup (package_net_selrovio_androidtranscoder_compat_mappings, klass);
		}

		static Type lookup_net_selrovio_androidtranscoder_engine_package (string klass)
		{
			if (package_net_selrovio_androidtranscoder_engine_mappings == null)
				package_net_selrovio_androidtranscoder_engine_mappings = new string[] {
					"net/selrovio/androidtranscoder/engine/AudioTrackTranscoder:RalleRa.Transcoder.Engine.AudioTrackTranscoder",
					"net/selrovio/androidtranscoder/engine/InvalidOutputFormatException:RalleRa.Transcoder.Engine.InvalidOutputFormatException",
					"net/selrovio/androidtranscoder/engine/MediaTranscoderEngine:RalleRa.Transcoder.Engine.MediaTranscoderEngine",
					"net/selrovio/androidtranscoder/engine/PassThroughTrackTranscoder:RalleRa.Transcoder.Engine.PassThroughTrackTranscoder",
					"net/selrovio/androidtranscoder/engine/QueuedMuxer:RalleRa.Transcoder.Engine.QueuedMuxer",
					"net/selrovio/androidtranscoder/engine/QueuedMuxer$SampleType:RalleRa.Transcoder.Engine.QueuedMuxer/SampleType",
					"net/selrovio/androidtranscoder/engine/VideoTrackTranscoder:RalleRa.Transcoder.Engine.VideoTrackTranscoder",
				};
			return Lookup (package_net_selrovio_androidtranscoder_engine_mappings, klass);
		}

		static Type lookup_net_selrovio_androidtranscoder_format_package (string klass)
		{
			if (package_net_selrovio_androidtranscoder_format_mappings == null)
				package_net_selrovio_androidtranscoder_format_mappings = new string[] {
					"net/selrovio/androidtranscoder/format/MediaFormatExtraConstants:RalleRa.Transcoder.Format.MediaFormatExtraConstants",
					"net/selrovio/androidtranscoder/format/MediaFormatPresets:RalleRa.Transcoder.Format.MediaFormatPresets",
					"net/selrovio/androidtranscoder/format/MediaFormatStrategyPresets:RalleRa.Transcoder.Format.MediaFormatStrategyPresets",
					"net/selrovio/androidtranscoder/format/OutputFormatUnavailableException:RalleRa.Transcoder.Format.OutputFormatUnavailableException",
				};
			return Lookup (package_net_selrovio_androidtranscoder_format_mappings, klass);
		}
	}
}
