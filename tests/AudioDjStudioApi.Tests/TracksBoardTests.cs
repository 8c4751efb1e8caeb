/*
 * Builds a tracks board on a freshly initialised engine for each test and drives it the way a
 * caller would. It adds sound items from WAV, raw PCM and speech, then edits and moves them, adds
 * and removes tracks, zooms and hit-tests the view, saves and loads settings and whole boards, and
 * exports the mix. Each test gets its own engine and board from the constructor, and Dispose takes
 * them down in reverse order. Test WAV files come from the Wav helper class, and everything
 * written here goes to the temp directory under one shared prefix. Numbers in the asserts are
 * milliseconds unless stated otherwise, traced from the offsets and ranges each test sets.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    // The tracks board as a caller builds a session on it: sound items, editing, tracks, view, settings, lines, files.
    public class TracksBoardTests : IDisposable
    {
        /// <summary>
        /// One engine per test; the board below is taken from it and used only while it lives.
        /// </summary>
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        private readonly TracksBoard m_board;

        /// <summary>
        /// The board starts with two tracks: the tracks test sees three after one TrackAdd, and a
        /// sound added on track 5 is refused. A failed Create fails every test before its body
        /// runs.
        /// </summary>
        public TracksBoardTests()
        {
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            m_board = m_audioDj.DisplayTracksBoard;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.Create(0, IntPtr.Zero, 0, 0, 1000, 224, 1000, 2, Color.White));
        }

        public void Dispose()
        {
            // The board is destroyed before the engine it came from is disposed, reversing the
            // constructor's order.
            m_board.Destroy();
            m_audioDj.Dispose();
        }

        /// <summary>
        /// The prefix keeps these files apart from others in the shared temp directory, e.g.
        /// "tone.raw" becomes adj-tracksboard-tone.raw there.
        /// </summary>
        private static string TempFile(string name) => Path.Combine(Path.GetTempPath(), "adj-tracksboard-" + name);

        /// <summary>
        /// Adds the WAV as a sound item named after the file and returns the board's unique id for
        /// it. Start and end are a load range in the file, and the default end of -1 takes the file
        /// to its end, as the 3000 ms item in the first test shows. Any error code fails the test
        /// at once.
        /// </summary>
        private int AddSound(string wav, int track, int offset, int start = 0, int end = -1)
        {
            int id = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.ItemSoundFileAdd(Path.GetFileName(wav), track, wav, offset, start, end, ref id));
            return id;
        }

        // A stream as a caller fills one (its buffer can be handed on).
        private static MemoryStream Stream(byte[] bytes)
        {
            // The stream's position is left at the end of the written bytes; it is not rewound
            // before being handed on.
            MemoryStream ms = new MemoryStream();
            ms.Write(bytes, 0, bytes.Length);
            return ms;
        }

        // A WAV file's 16-bit samples after its 44-byte header.
        private static short[] Samples(string wav)
        {
            // Assumes the canonical 44-byte header, so 44 + 176400 bytes give 88200 samples,
            // interleaved left and right for stereo; the integer division drops an odd trailing
            // byte.
            byte[] bytes = File.ReadAllBytes(wav);
            short[] s = new short[(bytes.Length - 44) / 2];
            Buffer.BlockCopy(bytes, 44, s, 0, s.Length * 2);
            return s;
        }

        // libsndfile reads back a compressed export's length and channels.
        [StructLayout(LayoutKind.Sequential)]
        private struct SF_INFO { public long frames; public int samplerate, channels, format, sections, seekable; }
        /// <summary>
        /// The info struct goes by reference so libsndfile writes the opened file's format into it;
        /// a zero handle means the open failed.
        /// </summary>
        [DllImport("libsndfile.so.1")] private static extern IntPtr sf_open(string path, int mode, ref SF_INFO info);
        [DllImport("libsndfile.so.1")] private static extern int sf_close(IntPtr file);

        /// <summary>
        /// These thin readers drop the error code; Duration keeps the current length and discards
        /// the original one.
        /// </summary>
        private int Offset(int id) { int n = -1; m_board.ItemOffsetGet(id, ref n); return n; }
        private int Duration(int id) { int n = 0, original = 0; m_board.ItemDurationGet(id, ref n, ref original); return n; }
        private int Count() { int n = 0; m_board.ItemsCountGet(ref n); return n; }

        [Fact]
        public void SoundItems_FromWavRawAndARange_MakeTheBoardAsLongAsTheirEnd()
        {
            // Layout traced: whole spans 0..3000 on track 0; part loads 500..1500 of the file at
            // offset 2500 on track 1, so it spans 2500..3500; the raw item follows at 4000 for
            // 2000 ms and ends at 6000, the board's length.
            string wav = Wav.Tone("tb-tone", 3000);
            string raw = TempFile("tone.raw");
            File.WriteAllBytes(raw, new byte[8000 * 2 * 2 * 2]);   // 2 s of 16-bit stereo at 8 kHz
            int whole = AddSound(wav, 0, 0);
            int part = AddSound(wav, 1, 2500, 500, 1500);
            int rawId = 0;
            // A raw item needs its format spelled out: signed 16-bit PCM, 8000 Hz, two channels,
            // matching the 64000 bytes written above, hence 2000 ms.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.ItemSoundFileRawAdd("raw", 1, raw, enumRAWEncodeModes.RAW_ENCODE_PCM_S16, false, 8000, 2, 4000, 0, -1, ref rawId));

            int loaded = 0, original = 0, start = 0, end = 0, length = 0;
            double played = 0;
            m_board.ItemDurationGet(part, ref loaded, ref original);
            m_board.ItemSoundFileLoadRangeGet(part, ref start, ref end);
            m_board.CurrentDurationGet(ref length);
            // The item keeps the file's original 3000 ms next to the 1000 ms it loaded.
            Assert.Equal((1000, 3000, 500, 1500), (loaded, original, start, end));
            Assert.Equal(3000, Duration(whole));
            Assert.Equal(2000, Duration(rawId));
            Assert.Equal(6000, length);
            // Player 0 reports the same 6000 ms as the board's current duration.
            m_audioDj.SoundDurationGet(0, ref played, false);
            Assert.Equal(6000, played);

            // The temporary WAV holds only the loaded range: 1000 ms at 44100 Hz, stereo, 16-bit
            // is 44100 × 2 × 2 = 176400 data bytes after the header. The file is deleted here
            // after it is read.
            string temp = m_board.ItemSoundFileTempPathGet(part);
            byte[] bytes = File.ReadAllBytes(temp);
            Assert.Equal(44 + 176400, bytes.Length);                 // one second of the tone, as a WAV file
            Assert.Equal(16000, BitConverter.ToInt16(bytes, 44));
            File.Delete(temp);

            // Changing the load range to 0..2000 resizes the item to 2000 ms.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.ItemSoundFileLoadRangeSet(part, 0, 2000, false));
            Assert.Equal(2000, Duration(part));
        }

        [Fact]
        public void EditingItems_SplitCloneAttachStretchAndRemove()
        {
            // a spans 1000..3000 on track 0; its volume point at 1500 and its 300 ms fade-in are
            // measured from the item's start, as the split below shows.
            string wav = Wav.Write("tb-edit", 2000);
            int a = AddSound(wav, 0, 1000);
            m_board.ItemVolumePointAdd(a, 1500, 0.5f, "late");
            m_board.ItemVolumeFadingSetEx(a, true, 300, enumVolumeCurves.enumVolumeCurves_Linear, 33, 67, 67, 33, false);
            // Splitting 800 ms into the item leaves a at 1000..1800 and puts a new item b at index
            // 1, spanning 1800..3000; the volume point moves to b at 1500 − 800 = 700.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.ItemSplit(a, 800));
            int b = 0, points = 0, pos = 0;
            m_board.ItemUniqueIdGet(1, ref b);
            m_board.ItemVolumePointCountGet(b, ref points);
            m_board.ItemVolumePointPositionGet(b, 0, ref pos);
            Assert.Equal((800, 1800, 1200), (Duration(a), Offset(b), Duration(b)));
            Assert.Equal((1, 700), (points, pos));

            m_board.ItemOffsetMove(b, 500);                             // 2300: a gap after a
            m_board.ItemAttachToPrevious(b);
            Assert.Equal(1800, Offset(b));
            // Stretching b from 1200 to 600 ms scales its point by the same half, from 700 to 350.
            m_board.ItemDurationStretch(b, 600);
            m_board.ItemVolumePointPositionGet(b, 0, ref pos);
            Assert.Equal(350, pos);

            // The item count goes from two to four. Index 2 is read as the clone, which keeps a's
            // 300 ms fade-in.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.ItemClone(a, 2, false, true, true));
            Assert.Equal(4, Count());
            int clone = 0, fade = 0, lx = 0, ly = 0, rx = 0, ry = 0;
            var curve = enumVolumeCurves.enumVolumeCurves_Custom;
            m_board.ItemUniqueIdGet(2, ref clone);
            m_board.ItemVolumeFadingGet(clone, true, ref fade, ref curve, ref lx, ref ly, ref rx, ref ry);
            Assert.Equal((1800, 300), (Offset(clone), fade));          // right after a, over b
            // Attaching every item in track 0 closes the gaps: b stays at 1800..2400 after a, and
            // the clone moves to b's end at 2400.
            m_board.ItemAttachAllInTrack(0);
            Assert.Equal(2400, Offset(clone));                         // after a and b

            m_board.ItemSelect(b);
            // Removing the selected item resets the selection to -1 and shifts later items down,
            // so the clone's index drops from 2 to 1.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.ItemRemove(b));
            int selected = 0, index = 0;
            m_board.ItemSelectedGet(ref selected);
            m_board.ItemIndexGet(clone, ref index);
            Assert.Equal((3, -1, 1), (Count(), selected, index));
            // The board shifts so that its earliest item, a at 1000, starts at 0.
            m_board.RemoveInitialEmptySpace();
            Assert.Equal(0, Offset(a));
        }

        [Fact]
        public void Tracks_AddedAndRemovedMoveTheirItemsAndFlags()
        {
            // first is on track 0 at 0 and second on track 1 at 500; both are 1000 ms long.
            string wav = Wav.Write("tb-tracks", 1000);
            int first = AddSound(wav, 0, 0), second = AddSound(wav, 1, 500);
            m_board.TrackMuteStateSet(1, true);
            // Inserting a track at index 0 pushes the existing tracks down, so second and its mute
            // flag both move from track 1 to 2. Track 2's duration is second's end: 500 + 1000 =
            // 1500.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.TrackAdd(0));
            int tracks = 0, track = 0, duration = 0;
            bool muted = false;
            m_board.TracksCountGet(ref tracks);
            m_board.ItemTrackGet(second, ref track);
            m_board.TrackMuteStateGet(2, ref muted);
            m_board.TrackDurationGet(2, ref duration);
            Assert.Equal((3, 2, true, 1500), (tracks, track, muted, duration));

            // Track 1 now holds first; removing it deletes that item, leaving one item on two
            // tracks, and first's id is refused afterwards.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.TrackRemove(1));
            m_board.TracksCountGet(ref tracks);
            Assert.Equal((2, 1), (tracks, Count()));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_board.ItemOffsetGet(first, ref duration));
        }

        [Fact]
        public void View_ZoomsScrollsAndFindsTheItemUnderTheMouse()
        {
            int id = AddSound(Wav.Write("tb-view", 4000), 1, 0);
            // Full zoom shows 0..4000, and each ZoomIn(true) halves the span around its middle:
            // 0..4000, then 1000..3000, then 1500..2500.
            m_board.Move(0, 0, 800, 424);                              // a ruler of 24 pixels over two tracks of 200
            m_board.ZoomToFullSound();
            m_board.ZoomIn(true);
            m_board.ZoomIn(true);
            int begin = 0, end = 0, ms = 0, pixels = 0;
            m_board.DisplayRangeGet(ref begin, ref end);
            Assert.Equal((1500, 2500), (begin, end));
            // Scrolling 2000 ms back from 1500..2500 is clamped to 0..1000, and ZoomOut then
            // doubles the span to 0..2000 across the 800-pixel width.
            m_board.Scroll(true, -2000);                               // stops at 0
            m_board.ZoomOut(true);
            m_board.DisplayRangeGet(ref begin, ref end);
            m_board.DisplayWidthGet(ref ms, ref pixels);
            Assert.Equal((0, 2000, 2000, 800), (begin, end, ms, pixels));

            // With 0..4000 shown, the 4000 ms item on track 1 fills the width, and its rectangle
            // starts at y 224, below the 24-pixel ruler and track 0's 200 pixels.
            m_board.DisplayRangeSet(0, 4000);
            int l = 0, t = 0, w = 0, h = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.RectangleGet((enumTracksBoardRectangles)3, id, 0, ref l, ref t, ref w, ref h));
            Assert.Equal((0, 224, 800, 200), (l, t, w, h));
            var rect = (enumTracksBoardRectangles)0;
            int track = 0, item = 0, point = 0;
            // The point (400, 300) lies inside 224..424, in track 1 and on the item, with no
            // volume point there (-1). The point (400, 100) lies in track 0 (24..224), which holds
            // no item, so it returns another rectangle kind and item -1.
            m_board.MouseActionRectangleGet(400, 300, ref rect, ref track, ref item, ref point);
            Assert.Equal((3, 1, id, -1), ((int)rect, track, item, point));
            m_board.MouseActionRectangleGet(400, 100, ref rect, ref track, ref item, ref point);
            Assert.Equal((2, 0, -1), ((int)rect, track, item));
        }

        [Fact]
        public void FadingWithACurveDesigner_TakesItsHandles()
        {
            int id = AddSound(Wav.Write("tb-fade", 1000), 0, 0);
            CurveDesignerMan designer = m_audioDj.VolumeAutomation.CurveDesigner;
            int designerId = designer.Create(IntPtr.Zero, 0, 0, 100, 100, Color.White);
            designer.DisplayCurveType(designerId, enumVolumeCurves.enumVolumeCurves_Custom);
            designer.SetPoints(designerId, 10, 90, 40, 20);
            // The fade-out set with the designer's id takes the designer's custom handles and
            // reads them back as 10, 90, 40, 20.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.ItemVolumeFadingSet(id, false, 400, enumVolumeCurves.enumVolumeCurves_Custom, designerId, true));
            int len = 0, lx = 0, ly = 0, rx = 0, ry = 0;
            var curve = enumVolumeCurves.enumVolumeCurves_Linear;
            m_board.ItemVolumeFadingGet(id, false, ref len, ref curve, ref lx, ref ly, ref rx, ref ry);
            designer.Destroy(designerId);
            Assert.Equal((400, enumVolumeCurves.enumVolumeCurves_Custom, 10, 90, 40, 20), (len, curve, lx, ly, rx, ry));
            // Removing the fade-out sets its length back to 0.
            m_board.ItemVolumeFadingRemove(id, false, true);
            m_board.ItemVolumeFadingGet(id, false, ref len, ref curve, ref lx, ref ly, ref rx, ref ry);
            Assert.Equal(0, len);
        }

        [Fact]
        public void Settings_SavedToAFile_LoadBackFromTheFileAndFromMemory()
        {
            var rulers = new TRACKSBOARD_RULERS_SETTINGS();
            var items = new TRACKSBOARD_ITEM_SETTINGS();
            // After the file load the ruler font is checked by name, size and boldness; after the
            // memory load the item font is checked by name and italics.
            m_board.SettingsRulersSet(rulers, new Font("DejaVu Sans", 14, FontStyle.Bold, GraphicsUnit.Pixel));
            m_board.SettingsItemSet(items, new Font("DejaVu Serif", 12, FontStyle.Italic, GraphicsUnit.Pixel));
            m_board.SettingsRulersTimeFormatSet(true, 2, "-", ",", false);
            string path = TempFile("settings.txt");
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.SettingsSave(path));

            // Each load comes after the matching font has been overwritten, so the asserts pass
            // only if the load restored the saved font.
            m_board.SettingsRulersSet(rulers, new Font("DejaVu Sans Mono", 9, GraphicsUnit.Pixel));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.SettingsLoad(path));
            Font font = null;
            m_board.SettingsRulersGet(ref rulers, ref font);
            Assert.Equal(("DejaVu Sans", 14f, true), (font.Name, font.Size, font.Bold));

            m_board.SettingsItemSet(items, new Font("DejaVu Sans Mono", 9, GraphicsUnit.Pixel));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.SettingsLoadFromMemory(Stream(File.ReadAllBytes(path))));
            m_board.SettingsItemGet(ref items, ref font);
            Assert.Equal(("DejaVu Serif", true), (font.Name, font.Italic));
            // The saved file is text, and the "-" passed to SettingsRulersTimeFormatSet is written
            // as an hour_separator entry.
            Assert.Contains("hour_separator -", File.ReadAllText(path));
            File.Delete(path);
        }

        [Fact]
        public void VerticalLines_AreNamedMovedAndRemoved()
        {
            var settings = new WANALYZER_VERTICAL_LINE();
            int intro = 0, outro = 0, count = 0, second = 0, pos = 0;
            // intro is at 100 and outro at 900; renaming and moving outro keeps its description,
            // and index 1 still finds it after intro.
            m_board.VerticalLineAdd("intro", "the start", 100, settings, ref intro);
            m_board.VerticalLineAdd("outro", "the end", 900, settings, ref outro);
            m_board.VerticalLineNameSet(outro, "coda");
            m_board.VerticalLinePositionSet(outro, 950);
            m_board.VerticalLineUniqueIdGet(1, ref second);
            m_board.VerticalLinePositionGet(second, ref pos);
            Assert.Equal(("coda", "the end", 950), (m_board.VerticalLineNameGet(second), m_board.VerticalLineDescriptionGet(second), pos));

            // Removing intro leaves one line, and intro's id is refused by later calls.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.VerticalLineRemove(intro));
            m_board.VerticalLinesCountGet(ref count);
            Assert.Equal(1, count);
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_board.VerticalLineParamsGet(intro, ref settings));
        }

        [Fact]
        public void TheBoard_SavedAndFreed_LoadsBackItsItemsPointsAndLines()
        {
            string wav = Wav.Write("tb-save", 1000);
            // The sound item sits on track 1 at 250 with load range 100..900; the speech item's
            // text spans two lines.
            int sound = AddSound(wav, 1, 250, 100, 900), speech = 0, line = 0;
            m_board.ItemSpeechFromStringAdd("said", 0, "two words\nand a line", 0, true, 3000, ref speech);
            m_board.ItemVolumePointAdd(sound, 400, 0.25f, "dip");
            m_board.ItemPositionLockStateSet(sound, true);
            m_board.VerticalLineAdd("mark", "", 700, new WANALYZER_VERTICAL_LINE(), ref line);
            string path = TempFile("board.txt");
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.Save(path));
            // FreeMemory empties the board, so the load below has to rebuild every item.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.FreeMemory());
            Assert.Equal(0, Count());

            // Ids from before the save address the same items after the load. Two items come back,
            // with the offset, load range, point amplitude and name, lock state, the one line, and
            // the speech text with its newline.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.Load(path));
            File.Delete(path);
            bool isFile = true, locked = false;
            float amp = 0;
            int start = 0, end = 0, lines = 0;
            enumTracksBoardItemTypes soundType = 0, speechType = 0;
            m_board.ItemTypeGet(sound, ref soundType);
            m_board.ItemTypeGet(speech, ref speechType);
            m_board.ItemSoundFileLoadRangeGet(sound, ref start, ref end);
            m_board.ItemVolumePointAmplitudeGet(sound, 0, ref amp);
            m_board.ItemPositionLockStateGet(sound, ref locked);
            m_board.VerticalLinesCountGet(ref lines);
            Assert.Equal((2, 250, 100, 900, 0.25f, true, 1), (Count(), Offset(sound), start, end, amp, locked, lines));
            Assert.NotEqual(soundType, speechType);
            Assert.Equal("two words\nand a line", m_board.ItemSpeechTextGet(speech, ref isFile));
            Assert.Equal("dip", m_board.ItemVolumePointFriendlyNameGet(sound, 0));
        }

        [Fact]
        public void Export_MixesTheItemsAtTheirOffsetsScaledByTheirAmplitude()
        {
            string wav = Wav.Tone("tb-export", 500);
            // The first item is on track 0 at 0, and the second, at half amplitude, is on track 1
            // at 1000, so the export lasts 1000 + 500 = 1500 ms.
            AddSound(wav, 0, 0);
            m_board.ItemAmplitudeSet(AddSound(wav, 1, 1000), 0.5f, false);
            string path = TempFile("export.wav");
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.ExportToFile(0, 0, path));
            short[] tone = Samples(wav), board = Samples(path);
            int second = 44100 * 2;                                    // where the second item starts (1000 ms, stereo)
            Assert.Equal(second * 3 / 2, board.Length);                // the board's 1500 ms
            // Each tone sample appears unchanged at the start and halved one second later, the
            // halving truncating toward zero like C# integer division.
            for (int i = 0; i < tone.Length; i++)
                Assert.Equal((tone[i], tone[i] / 2), (board[i], board[second + i]));
            // Between the first item's end and 1000 ms the mix is silence.
            for (int i = tone.Length; i < second; i++)
                Assert.Equal(0, board[i]);
        }

        [Fact]
        public void Export_ToOggVorbis_ReadsBackWithTheBoardsLengthAndChannels()
        {
            // The single 500 ms item at 700 makes a 1200 ms board: 1200 × 44100 / 1000 = 52920
            // stereo frames are expected back.
            AddSound(Wav.Tone("tb-ogg", 500), 1, 700);
            m_audioDj.EncodeFormats.FormatToUse = enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_OGG;
            string path = TempFile("export.ogg");
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.ExportToFile(0, 0, path));
            SF_INFO info = new SF_INFO();
            IntPtr file = sf_open(path, 0x10, ref info);               // SFM_READ
            Assert.NotEqual(IntPtr.Zero, file);
            sf_close(file);
            Assert.Equal((1200L * 441 / 10, 2), (info.frames, info.channels));
            m_audioDj.EncodeFormats.OGG.EncodeMode = enumOggEncodeModes.VBR_QUALITY_ENCODING;
            // Each call re-exports to the same path and returns that file's size; Size(10) runs
            // before Size(0).
            long Size(float quality)
            {
                m_audioDj.EncodeFormats.OGG.Quality = quality;
                Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.ExportToFile(0, 0, path));
                return new FileInfo(path).Length;
            }
            // Higher VBR quality has to produce the larger file.
            Assert.True(Size(10) > Size(0));
        }

        [Fact]
        public void Export_ToAac_IsNotAvailableAndWritesNoFile()
        {
            // An unavailable format returns ERR_NOT_AVAILABLE without creating the output file.
            m_audioDj.EncodeFormats.FormatToUse = enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_AAC;
            string path = TempFile("export.m4a");
            Assert.Equal(enumErrorCodes.ERR_NOT_AVAILABLE, m_board.ExportToFile(0, 0, path));
            Assert.False(File.Exists(path));
            m_audioDj.EncodeFormats.FormatToUse = enumEncodingFormatsTracksBoard.EF_TRACKSBOARD_MP3;  // libsndfile writes no 4-channel MP3
            // A file already at the path survives a refused export unchanged.
            File.WriteAllText(path = TempFile("kept.mp3"), "kept");
            Assert.Equal(enumErrorCodes.ERR_NOT_AVAILABLE, m_board.ExportToFile(0, 4, path));
            Assert.Equal("kept", File.ReadAllText(path));
        }

        [Fact]
        public void VolumePointsApplied_ScaleTheItemsTemporaryWav()
        {
            int id = AddSound(Wav.Tone("tb-apply", 1000), 0, 0), points = -1;
            // Points at 0 ms (1.0) and 1000 ms (0.0) form a linear fade over the 1000 ms item.
            m_board.ItemVolumePointAdd(id, 0, 1f, "full");
            m_board.ItemVolumePointAdd(id, 1000, 0f, "silent");
            // Applying bakes the points into the item's temporary WAV and removes them, so the
            // point count drops to 0.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_board.ItemVolumePointsApply(id));
            m_board.ItemVolumePointCountGet(id, ref points);
            short[] s = Samples(m_board.ItemSoundFileTempPathGet(id));
            Assert.Equal((0, 16000, 8000), (points, s[0], s[1]));
            // Frame 22050 (sample index 44100 in stereo) is 500 ms in, where the gain is 0.5:
            // 16000 becomes 8000 and 8000 becomes 4000.
            Assert.Equal((8000, 4000), (s[44100], s[44101]));          // half way down the line, at 500 ms

            // Along a fade-out designer's custom curve that drops steeply at first, as it shows it.
            CurveDesignerMan designer = m_audioDj.VolumeAutomation.CurveDesigner;
            int designerId = designer.Create(IntPtr.Zero, 0, 0, 100, 100, Color.White);
            CURVE_DESIGNER_SETTINGS settings = new CURVE_DESIGNER_SETTINGS();
            designer.GetGraphicalSettings(designerId, ref settings);
            settings.bFadeIn = false;
            designer.SetGraphicalSettings(designerId, settings);
            designer.DisplayCurveType(designerId, enumVolumeCurves.enumVolumeCurves_Custom);
            designer.SetPoints(designerId, 0, 80, 20, 100);
            // A second item on track 1 gets the same two points, with the first point's curve
            // taken from the designer's custom shape.
            int steep = AddSound(Wav.Tone("tb-apply-steep", 1000), 1, 0);
            m_board.ItemVolumePointAdd(steep, 0, 1f, "full");
            m_board.ItemVolumePointAdd(steep, 1000, 0f, "silent");
            m_board.ItemVolumePointCurveSet(steep, 0, enumVolumeCurves.enumVolumeCurves_Custom, designerId, false);
            m_board.ItemVolumePointsApply(steep);
            designer.Destroy(designerId);
            // Index 22048 is the left sample of frame 11024, about 250 ms in. A linear fade would
            // give 12000 there; the custom curve has to land between 2000 and 3000.
            Assert.InRange(Samples(m_board.ItemSoundFileTempPathGet(steep))[22048], 2000, 3000);   // at 250 ms: under a fifth
        }

        [Fact]
        public void MissingFilesOutOfRangeAndAnEmptyClipboard_AreRefused()
        {
            int id = 0;
            // A missing file, a WAV offered as a board and three bytes offered as settings are
            // each refused as unloadable.
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, m_board.ItemSoundFileAdd("gone", 0, TempFile("missing.wav"), 0, 0, -1, ref id));
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, m_board.Load(Wav.Write("tb-notaboard", 100)));
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, m_board.SettingsLoadFromMemory(Stream(new byte[] { 1, 2, 3 })));
            string wav = Wav.Write("tb-short", 500);
            // The 500 ms file cannot supply a range ending at 800, and track 5 does not exist on
            // this two-track board.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_board.ItemSoundFileAdd("long", 0, wav, 0, 0, 800, ref id));
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_board.ItemSoundFileAdd("track", 5, wav, 0, 0, -1, ref id));
            id = AddSound(wav, 0, 0);
            // A split at the item's own length leaves nothing to split off, attaching fails with
            // no next item, and id + 1 names no item.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_board.ItemSplit(id, 500));
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, m_board.ItemAttachToNext(id));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_board.ItemRemove(id + 1));

            bool available = true;
            // The clipboard starts empty, so pasting reports no data.
            m_board.ClipboardDataAvailable(ref available);
            Assert.False(available);
            Assert.Equal(enumErrorCodes.ERR_CLIPBOARD_NO_DATA, m_board.ItemSoundFileFromClipboardPaste(0, 0));
        }
    }
}
