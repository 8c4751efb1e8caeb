/*
 * Builds a small RIFF AVI file in the temp folder and returns its path. The hdrl list is assembled
 * in a MemoryStream first so that its length is known before it is written. The movi list is then
 * filled with one audio chunk per video frame. The RIFF size is patched at the end, once the whole
 * file length is known.
 */
using System.IO;
using System.Text;

namespace VideoFrameGrabber.Tests
{
    // Writes small AVI files for the tests: the header of a video stream (and of a 16-bit mono PCM
    // audio stream whose samples peak at the given level) and the audio chunks; the video chunks
    // are left out, as nothing decodes them.
    internal static class Avi
    {
        internal static string Write(string name, int width, int height, int fps, int frames, bool video = true, short audioPeak = -1)
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-" + name + ".avi");
            // At 8000 Hz, 50 frames at 25 fps give 8000 * 50 / 25 = 16000 samples, which is 2 s.
            int rate = 8000, samples = rate * frames / fps;
            MemoryStream hdrl = new MemoryStream();
            BinaryWriter h = new BinaryWriter(hdrl);
            h.Write(Encoding.ASCII.GetBytes("hdrl"));
            // The main header starts with microseconds per frame (40000 at 25 fps) and carries the
            // total frame count and the picture size.
            Chunk(h, "avih", w => { w.Write(1000000 / fps); w.Write(0); w.Write(0); w.Write(0x10); w.Write(frames); w.Write(0); w.Write(2); w.Write(0); w.Write(width); w.Write(height); w.Write(new byte[16]); });
            if (video)
            {
                List(h, "strl", l =>
                {
                    // Scale 1 and rate fps give the frame rate as rate / scale; length is the
                    // frame count.
                    Chunk(l, "strh", w => { w.Write(Encoding.ASCII.GetBytes("vidsMJPG")); w.Write(new byte[12]); w.Write(1); w.Write(fps); w.Write(0); w.Write(frames); w.Write(new byte[20]); });
                    Chunk(l, "strf", w => { w.Write(40); w.Write(width); w.Write(height); w.Write((short)1); w.Write((short)24); w.Write(Encoding.ASCII.GetBytes("MJPG")); w.Write(new byte[20]); });
                });
            }
            if (audioPeak >= 0)
            {
                List(h, "strl", l =>
                {
                    // For the audio stream, rate / scale is the sample rate and length counts
                    // samples.
                    Chunk(l, "strh", w => { w.Write(Encoding.ASCII.GetBytes("auds")); w.Write(new byte[16]); w.Write(1); w.Write(rate); w.Write(0); w.Write(samples); w.Write(new byte[20]); });
                    // PCM format tag 1 with one channel and 2 bytes per sample, so the byte rate
                    // is rate * 2.
                    Chunk(l, "strf", w => { w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16); });
                });
            }
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size is written as 0 here and overwritten once the file is complete.
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(0); w.Write(Encoding.ASCII.GetBytes("AVI "));
                w.Write(Encoding.ASCII.GetBytes("LIST")); w.Write((int)hdrl.Length); w.Write(hdrl.ToArray());
                List(w, "movi", m =>
                {
                    // Each chunk holds rate / fps = 320 samples at 25 fps, so 16000 samples make
                    // 50 chunks. A negative audioPeak leaves movi empty.
                    for (int i = 0; audioPeak >= 0 && i < samples; i += rate / fps)
                    {
                        // Chunk ids start with the stream number: audio is stream 01 when a video
                        // stream comes first, otherwise 00.
                        string id = video ? "01wb" : "00wb";
                        // Samples alternate +audioPeak and -audioPeak, so every sample sits at the
                        // peak level.
                        Chunk(m, id, c => { for (int j = 0; j < rate / fps; j++) c.Write((short)(j % 2 == 0 ? audioPeak : -audioPeak)); });
                    }
                });
                // The RIFF size excludes the 8 bytes taken by "RIFF" and the size field itself.
                w.Seek(4, SeekOrigin.Begin); w.Write((int)w.BaseStream.Length - 8);
            }
            return path;
        }

        private static void Chunk(BinaryWriter w, string id, System.Action<BinaryWriter> body)
        {
            MemoryStream data = new MemoryStream();
            body(new BinaryWriter(data));
            w.Write(Encoding.ASCII.GetBytes(id)); w.Write((int)data.Length); w.Write(data.ToArray());
            // The size field counts only the data. An odd length gets one pad byte so that the
            // next chunk starts on an even offset, as RIFF requires.
            if (data.Length % 2 == 1) w.Write((byte)0);
        }

        private static void List(BinaryWriter w, string type, System.Action<BinaryWriter> body)
        {
            // A LIST is a chunk whose data begins with its four-letter list type.
            Chunk(w, "LIST", l => { l.Write(Encoding.ASCII.GetBytes(type)); body(l); });
        }
    }
}
