/*
 * Binds a Java strategy interface that turns an input MediaFormat into an output MediaFormat, with
 * separate methods for audio and video. IMediaFormatStrategyInvoker, named in each Register
 * attribute, forwards calls to a Java implementation.
 */
using Android.Runtime;
using System;
using Java.Interop;
using Android.Media;


namespace RalleRa.Transcoder.Format
{
    [Register("net/selrovio/androidtranscoder/format/MediaFormatStrategy", "", "RalleRa.Transcoder.Format.IMediaFormatStrategyInvoker")]
    public interface IMediaFormatStrategy : IJavaObject, IDisposable
    {
        /// <summary>
        /// Both methods share the JNI signature of one MediaFormat parameter and a MediaFormat
        /// return value.
        /// </summary>
        [Register("createAudioOutputFormat", "(Landroid/media/MediaFormat;)Landroid/media/MediaFormat;", "GetCreateAudioOutputFormat_Landroid_media_MediaFormat_Handler:RalleRa.Transcoder.Format.IMediaFormatStrategyInvoker, AndroidTranscoder")]
        MediaFormat CreateAudioOutputFormat(MediaFormat inputFormat);
        [Register("createVideoOutputFormat", "(Landroid/media/MediaFormat;)Landroid/media/MediaFormat;", "GetCreateVideoOutputFormat_Landroid_media_MediaFormat_Handler:RalleRa.Transcoder.Format.IMediaFormatStrategyInvoker, AndroidTranscoder")] 
        MediaFormat CreateVideoOutputFormat(MediaFormat inputFormat);
    }
    
}
