/*
 * Writes a canonical 44-byte-header 16-bit PCM WAV file to the temp folder, with a sample area of
 * zeros. Tone then reopens that file and overwrites the zeros in place with a loud square wave.
 */
using System.IO;

namespace AudioDjStudioApi.Tests
{
    // Writes 16-bit PCM WAV files for the tests.
    internal static class Wav
    {
        internal static string Write(string name, int durationMs, int channels = 2, int frequency = 44100)
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-" + name + ".wav");
            int blockAlign = channels * 2;
            // Frames are frequency × duration / 1000, computed in long so large products don't
            // overflow int, then multiplied by the bytes per frame. Example: 8000 Hz, 1000 ms,
            // mono gives 8000 frames × 2 = 16000 bytes.
            int dataSize = (int)((long)frequency * durationMs / 1000) * blockAlign;
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + dataSize); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)channels);
                w.Write(frequency); w.Write(frequency * blockAlign); w.Write((short)blockAlign); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(dataSize); w.Write(new byte[dataSize]);
            }
            return path;
        }

        // A stereo WAV file whose left channel peaks at 16000 and its right at 8000.
        internal static string Tone(string name, int durationMs)
        {
            string path = Write(name, durationMs);
            using (FileStream f = new FileStream(path, FileMode.Open))
            using (BinaryWriter w = new BinaryWriter(f))
            {
                // Skips the header: 12 bytes of RIFF, 24 of fmt and 8 of the data chunk head make
                // 44.
                f.Seek(44, SeekOrigin.Begin);
                // Each pass writes one 4-byte stereo frame and flips the sign. The stereo data
                // size is a multiple of 4, so the loop ends exactly at the end of the file.
                for (int i = 0; f.Position < f.Length; i++)
                {
                    w.Write((short)(i % 2 == 0 ? 16000 : -16000));
                    w.Write((short)(i % 2 == 0 ? 8000 : -8000));
                }
            }
            return path;
        }
    }
}
