using System.IO;

namespace AudioDjStudioApi.Tests
{
    // Writes silent 16-bit PCM WAV files for the tests.
    internal static class Wav
    {
        internal static string Write(string name, int durationMs, int channels = 2, int frequency = 44100)
        {
            string path = Path.Combine(Path.GetTempPath(), "adj-tests-" + name + ".wav");
            int blockAlign = channels * 2;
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
    }
}
