/*
 * Covers encoder mode and bitrate lists, volume automation points, exporting to memory, playing
 * from a recorder, CD cover and CDDB lookups, file durations and engine reset. A fresh engine with
 * one player is built per test. The callback records every player event with its nData1 into
 * m_events under a lock, and Events filters a snapshot of that list by kind. Tests wait on those
 * snapshots through WaitUntil. CD lookups read the folder named by the ADJ_CD_FOLDER environment
 * variable, which Dispose clears so it does not carry into later tests in the process.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    // The encoders' lists, volume automation, the export to memory, the recorder playback, the CD's
    // cover and CDDB server, file durations and the engine reset, as a caller uses them.
    public class EncodersAndAutomationTests : IDisposable
    {
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        /// <summary>
        /// Each entry is one event kind with its nData1, kept in arrival order. It is written by
        /// the callback and read by the test, always under a lock on the list.
        /// </summary>
        private readonly List<(enumPlayerEvents nEvent, int nData1)> m_events = new List<(enumPlayerEvents, int)>();
        private readonly CallbackForPlayersEvents m_callback;

        public EncodersAndAutomationTests()
        {
            m_callback = OnPlayerEvent;
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            m_audioDj.CallbackForPlayersEventsSet(m_callback);
        }

        public void Dispose()
        {
            // The CD folder variable is process-wide, so it is cleared even when a test fails
            // before unsetting it.
            Environment.SetEnvironmentVariable("ADJ_CD_FOLDER", null);
            m_audioDj.Dispose();
        }

        private void OnPlayerEvent(enumPlayerEvents nEvent, short nPlayerIndex, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
        {
            // Every event is recorded, whatever its kind.
            lock (m_events) m_events.Add((nEvent, nData1));
        }

        private List<(enumPlayerEvents nEvent, int nData1)> Events(enumPlayerEvents nEvent)
        {
            // ToList inside the lock returns a copy, so callers iterate it while the callback goes
            // on adding.
            lock (m_events) return m_events.Where(e => e.nEvent == nEvent).ToList();
        }

        private static void WaitUntil(Func<bool> done)
        {
            // Polls at most 150 times, 20 ms apart, about 3 seconds in all, and returns quietly on
            // timeout.
            for (int i = 0; i < 150 && !done(); i++) Thread.Sleep(20);
        }

        private float Volume()
        {
            // Starting at -1 makes a failed read show as -1, outside the 0 to 100 range asserted
            // later.
            float fVolume = -1;
            m_audioDj.StreamVolumeLevelGet(0, ref fVolume, enumVolumeScales.VOLUME_SCALE_LINEAR);
            return fVolume;
        }

        [Fact]
        public void EachEncoderListsItsModesAndTheBitratesOfItsFormat()
        {
            EncodeFormatsMan formats = m_audioDj.EncodeFormats;
            Assert.Equal(5, formats.MP3.GetEncodeModesCount());
            Assert.Equal("Presets encoding", formats.MP3.GetEncodeModeDesc(0));
            Assert.Equal("PCM signed 16 bits encoding", formats.WAV.GetEncodeModeDesc(0));
            Assert.Equal("VBR quality encoding", formats.OGG.GetEncodeModeDesc(1));
            Assert.Equal("MPEG-4 HE-AAC encoding", formats.AACPlus.GetEncodeModeDesc(0));
            foreach (short n in new[] { formats.AAC.GetEncodeModesCount(), formats.FLAC.GetEncodeModesCount(), formats.OPUS.GetEncodeModesCount(),
                                        formats.W64.GetEncodeModesCount(), formats.WMA.GetEncodeModesCount() })
                Assert.True(n > 0);

            // 44100 Hz has 14 MP3 bitrates. Index 0 is 32 and index 13, the last, is 320. At 22050
            // Hz index 13 is 160.
            short nRates = formats.MP3.GetLameEncodingBitratesCountEx(44100);
            Assert.Equal(14, nRates);
            Assert.Equal(new[] { 32, 320 }, new[] { formats.MP3.GetLameEncodingBitrateEx(44100, 0), formats.MP3.GetLameEncodingBitrateEx(44100, 13) });
            Assert.Equal(160, formats.MP3.GetLameEncodingBitrateEx(22050, 13));

            EncodeWMA wma = formats.WMA;
            // 44100 Hz stereo has 9 WMA bitrates. CBR index 4 must equal bitrate index 4.
            Assert.Equal(9, wma.GetEncodingBitratesCountEx(44100, 2));
            Assert.Equal(wma.GetEncodingBitrateEx(44100, 2, 4), wma.GetEncodingCBR(44100, 2, enumWmaEncodeModes.CBR_BIT_RATE_ENCODING, 4));
            // The last VBR quality, at index count minus 1, at 48000 Hz stereo is 98.
            Assert.Equal(98, wma.GetEncodingVBRQualityEx(48000, 2, (short)(wma.GetEncodingVBRQualitiesCountEx(48000, 2) - 1)));
            int nFrequency = 0, nInfo = 0;
            short nChannels = 0, nBits = 0;
            // Starting the mode at -1 shows that the profile call really writes it.
            var mode = (enumWmaEncodeModes)(-1);
            // Profile 0 returns its text and also fills frequency 48000, channels 2 and bitrate
            // 192 through the ref arguments.
            Assert.Equal("WMA CBR 192 kbps, 48000 Hz, stereo", wma.GetEncodingProfileInfo(0, ref nFrequency, ref nChannels, ref nInfo, ref mode));
            Assert.Equal(new[] { 48000, 2, 192 }, new[] { nFrequency, nChannels, nInfo });
            Assert.Equal(enumWmaEncodeModes.CBR_BIT_RATE_ENCODING, mode);
            // The last profile is reached at index count minus 1, and its mode must be 1.
            Assert.NotEqual("", wma.GetEncodingProfileInfo((short)(wma.GetEncodingProfileCount() - 1), ref nFrequency, ref nChannels, ref nInfo, ref mode));
            Assert.Equal(1, (int)mode);
            // Pro profile 0 reports 96000 Hz and 24 bits.
            Assert.StartsWith("WMA Pro CBR", wma.GetEncodingProfileProInfo(0, ref nFrequency, ref nChannels, ref nBits, ref nInfo, ref mode));
            Assert.Equal(new[] { 96000, 24 }, new[] { nFrequency, nBits });
        }

        [Fact]
        public void EncoderListsRefuseUnknownFrequenciesIndexesAndInputDevices()
        {
            EncodeFormatsMan formats = m_audioDj.EncodeFormats;
            // Errors come back as negative enum values cast to the method's return type. 7000 Hz
            // is refused, and index 14 is one past the 14 bitrates.
            Assert.Equal((short)enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, formats.MP3.GetLameEncodingBitratesCountEx(7000));
            Assert.Equal((int)enumErrorCodes.ERR_INDEX_ARGUMENT, formats.MP3.GetLameEncodingBitrateEx(44100, 14));
            // Index 5 is one past the 5 MP3 modes. The call returns "" and sets LastError to an
            // index error.
            Assert.Equal("", formats.MP3.GetEncodeModeDesc(5));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.LastError);
            Assert.Equal((short)enumErrorCodes.ERR_INDEX_ARGUMENT, formats.MP3.GetLameEncodingBitratesCount(0, 0));
            Assert.Equal((short)enumErrorCodes.ERR_INDEX_ARGUMENT, formats.WMA.GetEncodingVBRQualitiesCount(0, 0));
            // CBR counts for WMA mode 1 and VBR qualities at 8000 Hz mono are refused as out of
            // range.
            Assert.Equal((int)enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, formats.WMA.GetEncodingCBRCount(44100, 2, (enumWmaEncodeModes)1));
            Assert.Equal((short)enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, formats.WMA.GetEncodingVBRQualitiesCountEx(8000, 1));
        }

        [Fact]
        public void APlayersVolumeFollowsItsAutomationPointsAndThePointsAreSavedAndLoaded()
        {
            // Points are stored by name but enumerated in position order. Units and scale change
            // how they are read back, and playback follows them.
            VolumeAutomationMan auto = m_audioDj.VolumeAutomation;
            m_audioDj.LoadSound(0, Wav.Write("automation", 1200));
            // The three points are fade at 700 ms and level 20 on a linear curve, full at 100 ms
            // and level 100 on an exponential curve, and unused at 50 ms and level 0, disabled.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, auto.PointAdd(0, "fade", 700, 20, enumVolumeCurves.enumVolumeCurves_Linear, 0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, auto.PointAdd(0, "full", 100, 100, enumVolumeCurves.enumVolumeCurves_Exponential, 0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, auto.PointAdd(0, "unused", 50, 0, enumVolumeCurves.enumVolumeCurves_Cosine, 0));
            auto.PointEnable(0, "unused", false);
            Assert.False(auto.PointIsEnabled(0, "unused"));
            Assert.Equal(3, auto.PointGetCount(0));
            var names = new List<string>();
            // PointGetNext starts from -1 and moves the index forward until it stops returning
            // ERR_NOERROR. Names arrive by position: 50, 100, then 700 ms.
            for (int i = -1; auto.PointGetNext(0, ref i) == enumErrorCodes.ERR_NOERROR; ) names.Add(auto.PointGetName(0, i));
            Assert.Equal(new[] { "unused", "full", "fade" }, names);

            // Reading in percent and decibels: 700 of 1200 ms is 58.33 percent, and level 20
            // becomes 20*log10(0.2), which is -13.98 dB.
            auto.ScaleType = enumVolumeScales.DECIBELS;
            auto.PositionUnit = enumVolumeAutomationPosUnits.VOLUME_AUTOMATION_POS_UNIT_PERCENTAGE;
            float fPosition = 0, fLevel = 0;
            var curve = enumVolumeCurves.enumVolumeCurves_Custom;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, auto.PointGetParams(0, "fade", ref fPosition, ref fLevel, ref curve));
            Assert.Equal(58.33f, fPosition, 1);
            Assert.Equal(-13.98f, fLevel, 1);
            Assert.Equal(enumVolumeCurves.enumVolumeCurves_Linear, curve);
            // Linear scale and milliseconds are restored so that Volume() and the positions below
            // use those units.
            auto.ScaleType = enumVolumeScales.VOLUME_SCALE_LINEAR;
            auto.PositionUnit = enumVolumeAutomationPosUnits.VOLUME_AUTOMATION_POS_UNIT_MS;

            m_audioDj.PlaySound(0);
            WaitUntil(() => auto.IsSliding(0));
            Assert.True(auto.IsSliding(0));
            // The volume falls below 90 while sliding from full toward fade. The position check
            // guards against reaching it too early or too late.
            WaitUntil(() => Volume() < 90);
            Assert.InRange(Volume(), 20, 90);
            Assert.InRange(m_audioDj.GetCurrentPos(0), 300, 1200);     // along full's exponential curve: under 90 from 312 ms on
            // Once past 750 ms the volume holds at fade's level 20 and sliding has stopped.
            WaitUntil(() => m_audioDj.GetCurrentPos(0) > 750 && Volume() == 20);
            Assert.False(auto.IsSliding(0));
            Assert.Equal(20, Volume(), 1);

            string path = Path.Combine(Path.GetTempPath(), "adj-tests-automation.txt");
            // Saving happens while all three points exist, with unused still disabled. These saved
            // copies are what the loads below must restore.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, auto.Save(0, path));
            MemoryStream ms = new MemoryStream();
            Assert.Equal(enumErrorCodes.ERR_NOERROR, auto.SaveToMemoryStream(0, ms));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, auto.PointRemove(0, "unused"));
            // Fade is moved to 900 ms and level 40 only to prove that the later load overwrites
            // it.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, auto.PointSetParams(0, "fade", 900, 40, enumVolumeCurves.enumVolumeCurves_Smooth, 0));
            auto.PointGetParams(0, "fade", ref fPosition, ref fLevel, ref curve);
            Assert.Equal(new[] { 900f, 40f }, new[] { fPosition, fLevel });
            Assert.Equal(enumErrorCodes.ERR_NOERROR, auto.Reset(0));
            Assert.Equal(0, auto.PointGetCount(0));

            Assert.Equal(enumErrorCodes.ERR_NOERROR, auto.Load(0, path));
            Assert.Equal(3, auto.PointGetCount(0));
            // Loading keeps each point's disabled flag as well as its parameters.
            Assert.False(auto.PointIsEnabled(0, "unused"));
            auto.Reset(0);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, auto.LoadFromMemoryStream(0, ms));
            auto.PointGetParams(0, "fade", ref fPosition, ref fLevel, ref curve);
            // The stream restores the saved values 700 and 20, not the 900 and 40 set after the
            // save.
            Assert.Equal(new[] { 700f, 20f }, new[] { fPosition, fLevel });
        }

        [Fact]
        public void AutomationRefusesUnknownPointsBadPlayersAndMissingFiles()
        {
            VolumeAutomationMan auto = m_audioDj.VolumeAutomation;
            auto.PointAdd(0, "a", 100, 50, enumVolumeCurves.enumVolumeCurves_Linear, 0);
            // A name already in use is refused, and so is a custom curve with the value 12345.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, auto.PointAdd(0, "a", 200, 50, enumVolumeCurves.enumVolumeCurves_Linear, 0));
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, auto.PointAdd(0, "b", 200, 50, enumVolumeCurves.enumVolumeCurves_Custom, 12345));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, auto.PointRemove(0, "none"));
            // Only one point exists, so name index 1 gives "".
            Assert.Equal("", auto.PointGetName(0, 1));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, auto.PointAdd(5, "c", 0, 50, enumVolumeCurves.enumVolumeCurves_Linear, 0));
            Assert.Equal(enumErrorCodes.ERR_CANNOT_LOAD_FILE, auto.Load(0, "/nonexistent/points.txt"));
            auto.PositionUnit = enumVolumeAutomationPosUnits.VOLUME_AUTOMATION_POS_UNIT_PERCENTAGE;
            // Percentage positions need a loaded sound, and none is loaded here. The final count
            // of 1 shows that no refused call added a point.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, auto.PointAdd(0, "d", 50, 50, enumVolumeCurves.enumVolumeCurves_Linear, 0));
            Assert.Equal(1, auto.PointGetCount(0));
        }

        [Fact]
        public void TheLastExportIsCopiedToMemoryOnceAndTheVuMeterCountsTheVolume()
        {
            m_audioDj.LoadSound(0, Wav.Tone("export", 1000));
            // An empty path with 0 to 500 ms asks for an export kept in memory. The done event
            // carries its byte size in nData1.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.RequestSoundExportToWav(0, "", 0, 500));
            WaitUntil(() => Events(enumPlayerEvents.PLAYER_EVENT_EXPORT_WAV_DONE).Count > 0);
            int nSize = Events(enumPlayerEvents.PLAYER_EVENT_EXPORT_WAV_DONE).Single().nData1;
            // The expected size is a 44-byte header plus 22050 frames of 4 bytes each: 44 + 88200
            // = 88244.
            Assert.Equal(44 + 44100 / 2 * 4, nSize);
            byte[] wav = new byte[nSize];
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.CopyExportedWavToMemory(0, wav, nSize));
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wav, 0, 4));
            // The first sample after the header must be 16000.
            Assert.Equal(16000, BitConverter.ToInt16(wav, 44));
            // The export can be copied once only. A second copy answers ERR_NO_SOUND_LOADED.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.CopyExportedWavToMemory(0, wav, nSize));

            // With volume counting on and the volume at 50, the first VU level is 8000, half of
            // the 16000 sample read above.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.DisplayVUMeter.KeepCountOfVolume(0, true));
            m_audioDj.StreamVolumeLevelSet(0, 50, enumVolumeScales.VOLUME_SCALE_LINEAR);
            m_audioDj.PlaySound(0);
            WaitUntil(() => Events(enumPlayerEvents.enPlayerEvent_StreamVUMeterProgress).Count > 0);
            m_audioDj.StopSound(0);
            Assert.Equal(8000, Events(enumPlayerEvents.enPlayerEvent_StreamVUMeterProgress).First().nData1);
        }

        [Fact]
        public void APlayerPlaysFromARecorderUntilThatRecorderStopsIt()
        {
            // Any non-zero handle is accepted as a recorder here. A handle of zero is refused with
            // ERR_INVALID_WINDOW.
            IntPtr hRecorder = new IntPtr(0x4321);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlaySoundFromRecorderEx(0, hRecorder, true, 0, 0));
            WaitUntil(() => Events(enumPlayerEvents.PLAYER_EVENT_TRACK_STARTED).Count > 0);
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, m_audioDj.GetPlayerStatus(0));
            // Only the recorder the player started with can stop it. Handle 1 answers
            // ERR_NO_SOUND_LOADED.
            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.StopSoundFromRecorder(0, new IntPtr(1)));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.StopSoundFromRecorder(0, hRecorder));
            WaitUntil(() => Events(enumPlayerEvents.AUDIOPLAYER_EVENT_SOUNDEVENT_STOP).Count > 0);
            // After the stop event the player is unloaded, not just stopped.
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_NOT_LOADED, m_audioDj.GetPlayerStatus(0));
            Assert.Equal(enumErrorCodes.ERR_INVALID_WINDOW, m_audioDj.PlaySoundFromRecorderEx(0, IntPtr.Zero, false, 0, 0));
            // The fourth argument 1 is refused as a bad index.
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.PlaySoundFromRecorderEx(0, hRecorder, false, 1, 0));
        }

        [Fact]
        public void TheCdsCoverAndTheCddbServerComeFromTheDiscsFolder()
        {
            // Builds a disc folder holding one track and a 40 by 30 PNG cover, then points
            // ADJ_CD_FOLDER at it.
            string folder = Path.Combine(Path.GetTempPath(), "adj-tests-cd", "Someone - Songs");
            Directory.CreateDirectory(folder);
            File.Copy(Wav.Write("cdtrack", 200), Path.Combine(folder, "01 First.wav"), true);
            using (Bitmap picture = new Bitmap(40, 30)) picture.Save(Path.Combine(folder, "cover.png"), ImageFormat.Png);
            Environment.SetEnvironmentVariable("ADJ_CD_FOLDER", folder);
            m_audioDj.CddbSetProxyDetails("127.0.0.1", 8080, "user", "secret");
            m_audioDj.EnableCdTracksPrebuff(true);

            Assert.NotEqual("", m_audioDj.CddbGetServerName(0));
            string cover = m_audioDj.GetCdCoverPictureFile(0, enumCdCoverSizes.CDPICTURE_SIZE_SMALL);
            // The cover is handed back from a different directory than the disc folder, yet keeps
            // the picture's size.
            Assert.NotEqual(folder, Path.GetDirectoryName(cover));
            using (Bitmap picture = new Bitmap(cover)) Assert.Equal(new Size(40, 30), picture.Size);
            Assert.Equal("file://" + cover, m_audioDj.GetCdCoverPictureURL(0, enumCdCoverSizes.CDPICTURE_SIZE_SMALL));
            // Artist and album given separately find the folder whose name joins them.
            Assert.Equal(cover, m_audioDj.CdAlbumCoverFileGetSync("Someone", "Songs", "", enumCdCoverSizes.CDPICTURE_SIZE_SMALL));

            // Server index 1 does not exist. The call returns "" and sets an index error.
            Assert.Equal("", m_audioDj.CddbGetServerName(1));
            Assert.Equal(enumErrorCodes.ERR_INDEX_ARGUMENT, m_audioDj.LastError);
            Assert.Equal("", m_audioDj.CdAlbumCoverFileGetSync("Someone", "Other Songs", "", enumCdCoverSizes.CDPICTURE_SIZE_SMALL));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioDj.LastError);
            File.Delete(Path.Combine(folder, "cover.png"));
            // When the only cover is a file that is not a picture, both lookups give "".
            File.WriteAllText(Path.Combine(folder, "cover.jpg"), "not a picture");
            Assert.Equal("", m_audioDj.GetCdCoverPictureFile(0, enumCdCoverSizes.CDPICTURE_SIZE_SMALL));
            Assert.Equal("", m_audioDj.CdAlbumCoverFileGetSync("Someone", "Songs", "", enumCdCoverSizes.CDPICTURE_SIZE_SMALL));
            Environment.SetEnvironmentVariable("ADJ_CD_FOLDER", null);
            // With the variable unset, no disc folder is known and the URL is "".
            Assert.Equal("", m_audioDj.GetCdCoverPictureURL(0, enumCdCoverSizes.CDPICTURE_SIZE_SMALL));
        }

        [Fact]
        public void DurationsComeFromTheFileOrTheTotalPcmSizeGiven()
        {
            // The file is 61500 ms long, mono, at 8000 Hz. Its formatted length is minutes,
            // seconds and milliseconds, "01:01.500".
            string path = Wav.Write("duration", 61500, 1, 8000);
            Assert.Equal(61500, m_audioDj.GetSoundFileDuration(path));
            Assert.Equal("01:01.500", m_audioDj.GetFormattedSoundFileDuration(path));
            // A missing file returns ERR_CANNOT_LOAD_FILE as an int, and "" in formatted form.
            Assert.Equal((int)enumErrorCodes.ERR_CANNOT_LOAD_FILE, m_audioDj.GetSoundFileDuration("/nonexistent/a.wav"));
            Assert.Equal("", m_audioDj.GetFormattedSoundFileDuration("/nonexistent/a.wav"));

            Assert.Equal(enumErrorCodes.ERR_NO_SOUND_LOADED, m_audioDj.SetTotalPCMSize(0, 16000));
            // Mono 16-bit audio at 8000 Hz uses 16000 bytes per second, so the 1600-byte buffer
            // lasts 100 ms.
            var format = new WAVEFORMATEX { wFormatTag = 1, nChannels = 1, nSamplesPerSec = 8000, nAvgBytesPerSec = 16000, nBlockAlign = 2, wBitsPerSample = 16 };
            m_audioDj.CreateSoundFromPCMBuffer(0, format, new byte[1600], 1600, false);
            Assert.Equal(100, m_audioDj.GetSoundDuration(0));
            // Declaring a total of 32000 bytes stretches the duration to 2000 ms. Before any sound
            // exists the call is refused.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.SetTotalPCMSize(0, 32000));
            Assert.Equal(2000, m_audioDj.GetSoundDuration(0));
        }

        [Fact]
        public void AfterAnEngineResetTheObjectStartsAgainWithFreshPlayers()
        {
            m_audioDj.LoadSound(0, Wav.Write("reset", 300));
            // After ResetEngine the control is started again with one player. ResetControl returns
            // a non-negative value on success.
            m_audioDj.ResetEngine();
            Assert.True(m_audioDj.ResetControl(1, 0, 0, 0, 0) >= 0);
            // The reset drops the earlier sound, and a new load on player 0 works as on a fresh
            // object.
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_NOT_LOADED, m_audioDj.GetPlayerStatus(0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSound(0, Wav.Write("reset", 300)));
            Assert.Equal(300, m_audioDj.GetSoundDuration(0));
        }
    }
}
