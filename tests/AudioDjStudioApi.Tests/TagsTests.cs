/*
 * Checks TagsReaderMan, reached through AudioDjStudioApiObj.TagsReader, against two files built
 * byte by byte in the temp folder: an MP3 carrying an ID3v2.3 and an ID3v1.1 tag, and a WAV
 * carrying a LIST/INFO chunk. Each test first analyses a file or a player, then reads fields,
 * frames and pictures from that analysis; a new analysis replaces the previous one. Getters that
 * find nothing return an empty string or zero and report the reason through LastError.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    // Reading the tags of a file through TagsReader, as a caller uses it. Only the test that
    // needs a player starts the sound system.
    public class TagsTests : IDisposable
    {
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        /// <summary>
        /// The data stored in the APIC frame; both picture tests compare what they read back with
        /// these exact bytes.
        /// </summary>
        private readonly byte[] m_picture = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3, 0, 4, 5 };

        public void Dispose()
        {
            m_audioDj.Dispose();
        }

        /// <summary>
        /// An ID3v2.3 frame: four-character id, then the data size as four big-endian bytes,
        /// reversed from BitConverter's order on a little-endian host. Two zero flag bytes and the
        /// data follow.
        /// </summary>
        private static byte[] Frame(string id, params byte[][] parts)
        {
            byte[] data = parts.SelectMany(p => p).ToArray();
            byte[] size = BitConverter.GetBytes(data.Length).Reverse().ToArray();
            return Encoding.ASCII.GetBytes(id).Concat(size).Concat(new byte[2]).Concat(data).ToArray();
        }

        /// <summary>
        /// ISO-8859-1 maps each character to one byte, so é in "Café" is a single byte and s.Length
        /// equals the byte count.
        /// </summary>
        private static byte[] Latin1(string s) { return Encoding.GetEncoding("ISO-8859-1").GetBytes(s); }

        /// <summary>
        /// Pads with zeros up to length; a string longer than length makes the array size negative
        /// and throws.
        /// </summary>
        private static byte[] Fixed(string s, int length) { return Latin1(s).Concat(new byte[length - s.Length]).ToArray(); }

        // An MP3 file with an ID3v2.3 tag (title, a UTF-16 artist, a comment, a picture) and an
        // ID3v1.1 tag; its frames of audio are only bytes.
        private string WriteMp3()
        {
            // Each frame opens with its text-encoding byte: 0 for ISO-8859-1, 1 for UTF-16 with
            // the byte-order mark from Encoding.Unicode. COMM holds the language, a
            // null-terminated description and the text. APIC holds a null-terminated MIME type,
            // picture type 3, a null-terminated description and the picture bytes.
            byte[] frames = Frame("TIT2", new byte[] { 0 }, Latin1("Café Night"))
                .Concat(Frame("TPE1", new byte[] { 1 }, Encoding.Unicode.GetPreamble(), Encoding.Unicode.GetBytes("Ána Ş")))
                .Concat(Frame("COMM", new byte[] { 0 }, Latin1("eng"), Latin1("short\0"), Latin1("A long comment")))
                .Concat(Frame("APIC", new byte[] { 0 }, Latin1("image/png\0"), new byte[] { 3 }, Latin1("cover\0"), m_picture))
                .ToArray();
            // ID3 version 3.0, no flags, and the tag size in four bytes of seven bits each. Only
            // the low two bytes are used: 300 bytes of frames give 2 and 44. This holds sizes
            // under 16384.
            byte[] header = Latin1("ID3").Concat(new byte[] { 3, 0, 0, 0, 0, (byte)(frames.Length >> 7), (byte)(frames.Length & 0x7F) }).ToArray();
            // A 128-byte ID3v1.1 tag: TAG, then 30-byte title, artist and album fields, a 4-byte
            // year, a 28-byte comment, a zero byte, and finally track 7 and genre 17.
            byte[] v1 = Latin1("TAG").Concat(Fixed("Old title", 30)).Concat(Fixed("Old artist", 30)).Concat(Fixed("The Album", 30))
                .Concat(Latin1("1999")).Concat(Fixed("v1 comment", 28)).Concat(new byte[] { 0, 7, 17 }).ToArray();
            string path = Path.Combine(Path.GetTempPath(), "adj-tags.mp3");
            // An ID3v1 tag is read from the last 128 bytes of a file, so it is written after the
            // audio bytes.
            File.WriteAllBytes(path, header.Concat(frames).Concat(new byte[] { 0xFF, 0xFB, 0x90, 0x64 }).Concat(new byte[400]).Concat(v1).ToArray());
            return path;
        }

        // A WAV file with a LIST/INFO chunk after its samples; its items have odd lengths, so each is padded.
        private static string WriteWavWithInfo()
        {
            // Each INFO item has size 5 (four letters and a zero) plus one pad byte to reach an
            // even length. The LIST size counts the INFO type plus both items: 4 + 2 × 14 = 32.
            string path = Wav.Write("tags", 200);
            byte[] items = Latin1("INAM").Concat(BitConverter.GetBytes(5)).Concat(Latin1("Wave\0\0"))
                .Concat(Latin1("IART")).Concat(BitConverter.GetBytes(5)).Concat(Latin1("Bobo\0\0")).ToArray();
            byte[] list = Latin1("LIST").Concat(BitConverter.GetBytes(4 + items.Length)).Concat(Latin1("INFO")).Concat(items).ToArray();
            // The chunk is appended to the end of the file as written.
            using (FileStream f = new FileStream(path, FileMode.Append)) f.Write(list, 0, list.Length);
            return path;
        }

        [Fact]
        public void ReadsTheId3TagsOfAnMp3File()
        {
            TagsReaderMan tags = m_audioDj.TagsReader;
            // Both tags are found, reported as combined flags.
            Assert.Equal(enumTagAvailable.TAG_AVAILABLE_ID3V1 | enumTagAvailable.TAG_AVAILABLE_ID3V2, tags.ALL_AnalyzeSoundFile(WriteMp3()));
            // Four distinct frame ids in file order, so index 1 is TPE1.
            Assert.Equal(4, tags.ID3V2_UniqueFramesCountGet());
            Assert.Equal("TPE1", tags.ID3V2_UniqueFramesIdGet(1));
            Assert.Equal("Café Night", tags.ID3V2_TextFrameGet("TIT2"));
            // The UTF-16 artist is decoded using its byte-order mark.
            Assert.Equal("Ána Ş", tags.ID3V2_TextFrameGet("TPE1"));
            Assert.Equal("A long comment", tags.ID3V2_CommentFrameGet(0));
            Assert.Equal("short", tags.ID3V2_CommentFrameInfoGet(0, enumId3v2FrameInfo.ID3V2_FRAME_INFO_DESCRIPTION));
            Assert.Equal("eng", tags.ID3V2_CommentFrameInfoGet(0, enumId3v2FrameInfo.ID3V2_FRAME_INFO_LANGUAGE));
            Assert.Equal("Old title", tags.ID3V1_FieldGet(enumTagFields.FILETAG_FIELD_TITLE));
            Assert.Equal("v1 comment", tags.ID3V1_FieldGet(enumTagFields.FILETAG_FIELD_COMMENT));
            // The ID3v1.1 track and genre bytes come back as decimal strings.
            Assert.Equal("7", tags.ID3V1_FieldGet(enumTagFields.FILETAG_FIELD_TRACK));
            Assert.Equal("17", tags.ID3V1_FieldGet(enumTagFields.FILETAG_FIELD_GENRE));
            // The common fields come from ID3v2 first, then from ID3v1.
            Assert.Equal("Café Night", tags.ALL_CommonFrameGet(enumTagFields.FILETAG_FIELD_TITLE));
            Assert.Equal("The Album", tags.ALL_CommonFrameGet(enumTagFields.FILETAG_FIELD_ALBUM));
            Assert.Equal("1999", tags.ALL_CommonFrameGet(enumTagFields.FILETAG_FIELD_YEAR));
            // Other containers answer no tags.
            Assert.Equal(0, tags.FLAC_UniqueFramesCountGet());
            Assert.Equal("", tags.APE_TextFieldGet(enumTagFields.FILETAG_FIELD_TITLE));
            // APE reading finds nothing: an empty string, with ERR_TAG_FRAME_NOT_FOUND left in
            // LastError.
            Assert.Equal(enumErrorCodes.ERR_TAG_FRAME_NOT_FOUND, m_audioDj.LastError);
        }

        [Fact]
        public void WritesThePictureOfATagToAFileAndToMemory()
        {
            TagsReaderMan tags = m_audioDj.TagsReader;
            tags.ALL_AnalyzeSoundFile(WriteMp3());
            string picture = Path.Combine(Path.GetTempPath(), "adj-tags-cover.png");
            Assert.Equal(1, tags.ID3V2_PictureFrameCountGet());
            // The file receives exactly the picture bytes, without the frame's MIME type, picture
            // type or description.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, tags.ID3V2_PictureFrameFileGet(0, picture, 0, 0));
            Assert.Equal(m_picture, File.ReadAllBytes(picture));
            Assert.Equal("image/png", tags.ID3V2_PictureFrameInfoGet(0, enumId3v2FrameInfo.ID3V2_FRAME_INFO_MIME_TYPE));
            Assert.Equal("cover", tags.ID3V2_PictureFrameInfoGet(0, enumId3v2FrameInfo.ID3V2_FRAME_INFO_DESCRIPTION));
            enumId3v2PictureType nType = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, tags.ID3V2_PictureFrameTypeGet(0, ref nType));
            Assert.Equal(3, (int)nType);

            int nSize = 0;
            // The size is read first to allocate the buffer, and the buffer is freed in finally so
            // a failed assertion does not leak it.
            tags.ID3V2_PictureFrameSizeGet(0, ref nSize);
            IntPtr buffer = Marshal.AllocHGlobal(nSize);
            try
            {
                // A buffer one byte short is refused; one of the exact size is accepted.
                Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, tags.ID3V2_PictureFrameMemoryFileGet(0, buffer, nSize - 1));
                Assert.Equal(enumErrorCodes.ERR_NOERROR, tags.ID3V2_PictureFrameMemoryFileGet(0, buffer, nSize));
                byte[] bytes = new byte[nSize];
                Marshal.Copy(buffer, bytes, 0, nSize);
                Assert.Equal(m_picture, bytes);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            // The tag holds one picture, so index 1 is not found.
            Assert.Equal(enumErrorCodes.ERR_TAG_FRAME_NOT_FOUND, tags.ID3V2_PictureFrameFileGet(1, picture, 0, 0));
        }

        [Fact]
        public void ReadsTheInfoChunkOfTheWavFileOnAPlayer()
        {
            TagsReaderMan tags = m_audioDj.TagsReader;
            // An MP3 is analysed first so the test can show that the WAV analysis replaces it.
            tags.ALL_AnalyzeSoundFile(WriteMp3());
            // A player needs the sound system, and this is the only test that starts it.
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            m_audioDj.LoadSound(0, WriteWavWithInfo());
            Assert.Equal(enumTagAvailable.TAG_AVAILABLE_WAV_LIST_INFO, tags.ALL_AnalyzeSoundOnPlayer(0));
            Assert.Equal(2, tags.WAV_ListInfoChunkUniqueFramesCountGet());
            Assert.Equal("IART", tags.WAV_ListInfoChunkUniqueFramesIdGet(1));
            // The value comes back without its terminating zero and pad byte.
            Assert.Equal("Wave", tags.WAV_ListInfoChunkFrameGet("INAM"));
            // The common artist field is taken from IART.
            Assert.Equal("Bobo", tags.ALL_CommonFrameGet(enumTagFields.FILETAG_FIELD_ARTIST));
            // The analysis of this file replaced the one of the MP3 file.
            Assert.Equal("", tags.ID3V2_TextFrameGet("TIT2"));
            Assert.Equal(enumErrorCodes.ERR_TAG_FRAME_NOT_FOUND, m_audioDj.LastError);
            // Missing ids and indexes give empty strings.
            Assert.Equal("", tags.WAV_ListInfoChunkFrameGet("ICMT"));
            Assert.Equal("", tags.WAV_ListInfoChunkUniqueFramesIdGet(2));
        }

        [Fact]
        public void AMissingFileOrAFileWithoutTagsHasNoTags()
        {
            TagsReaderMan tags = m_audioDj.TagsReader;
            // A file that does not exist reports no tags and sets ERR_CANNOT_LOAD_FILE.
            Assert.Equal((enumTagAvailable)0, tags.ALL_AnalyzeSoundFile(Path.Combine(Path.GetTempPath(), "adj-tags-none.mp3")));
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, m_audioDj.LastError);
            // A plain WAV reports no tags but no error: a file with no tags is not a failure.
            Assert.Equal((enumTagAvailable)0, tags.ALL_AnalyzeSoundFile(Wav.Write("tags-plain", 100)));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LastError);
            Assert.Equal(0, tags.WAV_ListInfoChunkUniqueFramesCountGet());
            // Reading a common field from it then fails with ERR_TAG_FRAME_NOT_FOUND.
            Assert.Equal("", tags.ALL_CommonFrameGet(enumTagFields.FILETAG_FIELD_TITLE));
            Assert.Equal(enumErrorCodes.ERR_TAG_FRAME_NOT_FOUND, m_audioDj.LastError);
        }
    }
}
