// Part of the stand-ins for the sound recorder and sound editor that 004 uses (see README): the
// sound a recording or editing session holds, as 16-bit PCM. Each session has a handle, and
// keeps its sound in a WAV file named after the handle, where the engine stand-in's
// LoadSoundFromRecordingSession and LoadSoundFromEditingSession find it.
namespace RecorderEditor
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;

    internal class Session
    {
        private static readonly Dictionary<IntPtr, Session> s_sessions = new Dictionary<IntPtr, Session>();
        private static int s_nextHandle = 0x5000;

        internal readonly IntPtr Handle;
        internal short[] Samples = new short[0];   // interleaved frames
        internal int Channels = 2;
        internal int Frequency = 44100;

        internal Session()
        {
            lock (s_sessions)
            {
                Handle = (IntPtr)(++s_nextHandle);
                s_sessions[Handle] = this;
            }
        }

        internal static Session Find(IntPtr handle)
        {
            lock (s_sessions)
            {
                return s_sessions.TryGetValue(handle, out Session s) ? s : null;
            }
        }

        // The file the engine stand-in reads: <temp>/adj-session-<process id>-<handle>.wav.
        internal string PathName => Path.Combine(Path.GetTempPath(), "adj-session-" + Process.GetCurrentProcess().Id + "-" + Handle + ".wav");

        internal int Frames => Samples.Length / Channels;

        internal double DurationMs => Frames * 1000.0 / Frequency;

        // The frame at a time in ms, within the sound.
        internal int FrameAt(double ms)
        {
            return (int)Math.Max(0, Math.Min(Frames, (long)(ms * Frequency / 1000)));
        }

        internal void Save()
        {
            int dataSize = Samples.Length * 2;
            using (BinaryWriter w = new BinaryWriter(File.Create(PathName)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + dataSize); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)Channels);
                w.Write(Frequency); w.Write(Frequency * Channels * 2); w.Write((short)(Channels * 2)); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(dataSize);
                byte[] data = new byte[dataSize];
                Buffer.BlockCopy(Samples, 0, data, 0, dataSize);
                w.Write(data);
            }
        }
    }
}
