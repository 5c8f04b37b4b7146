/*
 * Binds a Java interface with one method that takes an input ShortBuffer and an output
 * ShortBuffer. Its Register attribute names IAudioRemixerInvoker as the type that forwards calls
 * to a Java implementation.
 */
using Android.Runtime;
using System;
using Java.Interop;
using Android.Media;
using Java.Nio;


namespace RalleRa.Transcoder.Engine
{
    [Register("net/selrovio/androidtranscoder/engine/AudioRemixer", "", "RalleRa.Transcoder.Engine.IAudioRemixerInvoker")]
    public interface IAudioRemixer : IJavaObject, IDisposable
    {
        [Register("remix", "(Ljava/nio/ShortBuffer;Ljava/nio/ShortBuffer;)V", "GetRemix_Ljava_nio_ShortBuffer_Ljava_nio_ShortBuffer_Handler:RalleRa.Transcoder.Engine.IAudioRemixerInvoker, AndroidTranscoder")]
        void Remix(ShortBuffer inSBuff, ShortBuffer outSBuff);
    }
}
