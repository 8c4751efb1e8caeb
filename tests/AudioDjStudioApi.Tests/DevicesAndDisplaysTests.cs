/*
 * Tests for ASIO devices, delayed and scheduled playback, and the display windows. Each fact gets
 * a new AudioDjStudioApiObj with one registered player callback. The callback stamps every event
 * with the time on a Stopwatch started when the fixture is built. WaitFor turns those stamps into
 * the time an event first arrived, so timing tests can compare it with the clock value read when
 * they acted. A form that is never shown supplies the parent window handle for the displays.
 * Dispose clears the delayed-playback list before disposing the object and the form.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    // ASIO devices, delayed and scheduled playback, and the oscilloscope, spectrum and waveform
    // scroller displays, as a caller of the library uses them.
    public class DevicesAndDisplaysTests : IDisposable
    {
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        /// <summary>
        /// Each entry pairs the event with its arrival time on m_clock. The list is locked because
        /// the callback may run on another thread.
        /// </summary>
        private readonly List<(enumPlayerEvents nEvent, long ms)> m_events = new List<(enumPlayerEvents, long)>();
        private readonly Stopwatch m_clock = Stopwatch.StartNew();
        /// <summary>
        /// Kept in a field so the registered delegate stays reachable for the whole test.
        /// </summary>
        private readonly CallbackForPlayersEvents m_callback;
        /// <summary>
        /// Reading Handle creates the window without showing the form.
        /// </summary>
        private readonly Form m_form = new Form();

        public DevicesAndDisplaysTests()
        {
            m_callback = OnPlayerEvent;
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            m_audioDj.CallbackForPlayersEventsSet(m_callback);
        }

        public void Dispose()
        {
            // Queued items are removed before the object they belong to is disposed.
            m_audioDj.DelayedPlayback.ListRemoveAll();
            m_audioDj.Dispose();
            m_form.Dispose();
        }

        private void OnPlayerEvent(enumPlayerEvents nEvent, short nPlayerIndex, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
        {
            lock (m_events)
            {
                m_events.Add((nEvent, m_clock.ElapsedMilliseconds));
            }
        }

        /// <summary>
        /// Polls every 20 ms until the condition holds or the timeout passes, then checks once more
        /// so a late success still counts.
        /// </summary>
        private static bool Until(Func<bool> done, int timeoutMs = 3000)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!done() && waited.ElapsedMilliseconds < timeoutMs)
                Thread.Sleep(20);
            return done();
        }

        // When the event first came (ms on the test's clock), or -1 when it didn't come in time.
        private long WaitFor(enumPlayerEvents nEvent, int timeoutMs = 3000)
        {
            Until(() => { lock (m_events) return m_events.Any(e => e.nEvent == nEvent); }, timeoutMs);
            lock (m_events)
            {
                // Takes the earliest matching event in arrival order, or -1 if none came. A -1
                // then fails the caller's time comparisons.
                return m_events.Where(e => e.nEvent == nEvent).Select(e => e.ms).DefaultIfEmpty(-1).First();
            }
        }

        [Fact]
        public void AsioDevicesAreListedStartedAndStopped()
        {
            ASIOMan asio = m_audioDj.ASIO;
            Assert.True(asio.DeviceGetCount() > 0);
            Assert.NotEqual("", asio.DeviceGetDesc(0));
            Assert.True(asio.DeviceGetChannelsCount(0, false) > 0);
            int nRates = 0, nHighest = 0, nRate = 0;
            Assert.Equal(enumErrorCodes.ERR_NOERROR, asio.DeviceSampleRateSupportedCountGet(0, ref nRates));
            // Takes the last entry of the supported-rate list.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, asio.DeviceSampleRateSupportedGet(0, nRates - 1, ref nHighest));
            // Converting a device to its output index and back gives the same device.
            Assert.Equal(0, asio.DeviceGetIndexFromOutput(asio.DeviceGetOutputIndex(0)));

            Assert.Equal(enumErrorCodes.ERR_NOERROR, asio.DeviceStart(0, nHighest, enumAsioChannelModes.ASIO_CHANNEL_MODE_STEREO, 0));
            Assert.True(asio.DeviceIsStarted(0));
            // After starting, the device runs at the rate that was requested.
            asio.DeviceSampleRateCurrentGet(0, ref nRate);
            Assert.Equal(nHighest, nRate);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, asio.DeviceStop(0));
            Assert.False(asio.DeviceIsStarted(0));
        }

        [Fact]
        public void AsioRefusesWhatTheDeviceCannotDo()
        {
            ASIOMan asio = m_audioDj.ASIO;
            // Device 1 has not been started, so both stopping it and attaching its input are
            // refused.
            Assert.Equal(enumErrorCodes.ERR_ASIO_DEVICE_NOT_STARTED, asio.DeviceStop(1));
            Assert.Equal(enumErrorCodes.ERR_ASIO_DEVICE_NOT_STARTED, asio.AttachInputChannelToPlayer(0, 1, 0, 1));
            // A rate the device does not support is refused.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, asio.DeviceStart(1, 12345, enumAsioChannelModes.ASIO_CHANNEL_MODE_MONO, 0));
            // A first channel equal to the channel count is one past the last channel.
            Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, asio.DeviceStart(1, 0, enumAsioChannelModes.ASIO_CHANNEL_MODE_MONO, asio.DeviceGetChannelsCount(1, false)));
        }

        [Fact]
        public void AsioKeepsVolumesAndListensThroughADirectOutputPlayer()
        {
            ASIOMan asio = m_audioDj.ASIO;
            // Volumes set while the device is stopped are kept and read back.
            asio.DeviceMasterVolumeSet(1, false, 40, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
            asio.DeviceChannelVolumeSet(1, 1, false, 70, enumVolumeScales.VOLUME_SCALE_PERCENTAGE);
            Assert.Equal(40f, asio.DeviceMasterVolumeGet(1, false, enumVolumeScales.VOLUME_SCALE_PERCENTAGE));
            Assert.Equal(70f, asio.DeviceChannelVolumeGet(1, 1, false, enumVolumeScales.VOLUME_SCALE_PERCENTAGE));
            // Channel 0 was not changed and reads full volume.
            Assert.Equal(100f, asio.DeviceChannelVolumeGet(1, 0, false, enumVolumeScales.VOLUME_SCALE_PERCENTAGE));

            Assert.Equal(enumErrorCodes.ERR_NOERROR, asio.DeviceStart(1, 0, enumAsioChannelModes.ASIO_CHANNEL_MODE_STEREO, 0));
            try
            {
                Assert.Equal(enumErrorCodes.ERR_NOERROR, asio.AttachInputChannelToPlayer(0, 1, 0, 2));
                // The same attachment starting at channel 1 is refused.
                Assert.Equal(enumErrorCodes.ERR_VALUE_OUT_OF_RANGE, asio.AttachInputChannelToPlayer(0, 1, 1, 2));
                short nPlayer = -1;
                // Before listening starts there is no listening player, even though the device is
                // running.
                Assert.Equal(enumErrorCodes.ERR_ASIO_DEVICE_NOT_STARTED, asio.DeviceListenInputPlayerGet(1, ref nPlayer));
                Assert.Equal(enumErrorCodes.ERR_NOERROR, asio.DeviceListenInputStart(1, 0, 0, 2));
                Assert.Equal(enumErrorCodes.ERR_NOERROR, asio.DeviceListenInputPlayerGet(1, ref nPlayer));
                // The listening player's index lies in 3000–3999, apart from the ordinary player
                // indexes.
                Assert.InRange(nPlayer, (short)3000, (short)3999);
            }
            finally
            {
                asio.DeviceStop(1);
            }
        }

        [Fact]
        public void DelayedPlaybackStartsThePlayerWhenItsDelayHasRunOut()
        {
            DelayedPlaybackMan delayed = m_audioDj.DelayedPlayback;
            // Read before adding the item, so the delay is measured from here.
            long added = m_clock.ElapsedMilliseconds;
            int nID = delayed.ListAddItem(0, Wav.Write("delayed", 2000), 400);
            Assert.True(nID > 0);
            Assert.Equal(1, delayed.ListGetCount());
            Assert.Equal(2000, delayed.ItemGetDuration(nID));

            long loaded = WaitFor(enumPlayerEvents.EVENT_PLAYER_LOADED);
            long started = WaitFor(enumPlayerEvents.PLAYER_EVENT_TRACK_STARTED);
            // The item was given a 400 ms delay; the 350 ms lower bound leaves 50 ms slack.
            Assert.True(loaded >= added + 350, "loaded after " + (loaded - added) + " ms");
            Assert.True(started >= loaded);
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, m_audioDj.GetPlayerStatus(0));
            // An item that has fired leaves the list.
            Assert.Equal(0, delayed.ListGetCount());
        }

        [Fact]
        public void ScheduledPlaybackStartsAtItsDateAndTime()
        {
            // The date is given in whole seconds, so up to 999 ms of the 2 s lead is dropped. That
            // leaves at least about 1001 ms, which the 900 ms bound allows for.
            DateTime at = DateTime.Now.AddSeconds(2);
            long added = m_clock.ElapsedMilliseconds;
            int nID = m_audioDj.DelayedPlayback.ListAddItemByDate(0, Wav.Write("scheduled", 1000), at.Year, at.Month, at.Day, at.Hour, at.Minute, at.Second);
            Assert.True(nID > 0);
            long started = WaitFor(enumPlayerEvents.PLAYER_EVENT_TRACK_STARTED, 4000);
            Assert.True(started >= added + 900, "started after " + (started - added) + " ms");
        }

        [Fact]
        public void DelayedItemsKeepTheirValuesAndPlayTheirRange()
        {
            DelayedPlaybackMan delayed = m_audioDj.DelayedPlayback;
            // Both a call without a file and a file that does not exist return a negative id.
            Assert.True(delayed.ListAddItem(0, 100) < 0);
            Assert.True(delayed.ListAddItem(0, "/nonexistent/file.wav", 100) < 0);
            // The 60000 ms delay keeps the item from firing on its own. The item has range
            // 1000–1600 ms, 2 loops, a 300 ms fade-in and a 400 ms fade-out.
            int nID = delayed.ListAddItem(0, Wav.Write("range", 5000), 60000, 1000, 1600, 2, 300, 400);
            int nStart = 0, nEnd = 0, nLoops = 0, nFadeIn = 0, nFadeOut = 0;
            delayed.ItemGetRange(nID, ref nStart, ref nEnd);
            delayed.ItemGetLoopCount(nID, ref nLoops);
            delayed.ItemGetFadeTime(nID, ref nFadeIn, ref nFadeOut);
            Assert.Equal((1000, 1600, 2, 300, 400), (nStart, nEnd, nLoops, nFadeIn, nFadeOut));
            // The duration is the range length, 1600 − 1000 = 600, not multiplied by the loop
            // count.
            Assert.Equal(600, delayed.ItemGetDuration(nID));

            Assert.Equal(enumErrorCodes.ERR_NOERROR, delayed.ItemPlayNow(nID, false));
            // Playing it now leaves the item in the list.
            Assert.Equal(1, delayed.ListGetCount());
            // Playback starts inside the item's range.
            Assert.InRange(m_audioDj.GetCurrentPos(0), 1000, 1300);
            long started = WaitFor(enumPlayerEvents.PLAYER_EVENT_TRACK_STARTED);
            long stopped = WaitFor(enumPlayerEvents.AUDIOPLAYER_EVENT_SOUNDEVENT_STOP);
            Assert.InRange(stopped - started, 450, 1200);

            Assert.Equal(enumErrorCodes.ERR_NOERROR, delayed.ListRemoveItem(nID));
            // Removing the same id twice gives an invalid-item error.
            Assert.Equal(enumErrorCodes.ERR_DELAYED_PLAYBACK_INVALID_ITEM, delayed.ListRemoveItem(nID));
        }

        [Fact]
        public void DelayedItemWaitsForItsPlayerUnlessOverlappingIsAllowed()
        {
            DelayedPlaybackMan delayed = m_audioDj.DelayedPlayback;
            m_audioDj.LoadSound(0, Wav.Write("playing", 5000));
            m_audioDj.PlaySound(0);
            delayed.AllowOverlapping = false;
            // With a delay of 0 the item is due at once, but player 0 is busy and overlapping is
            // off, so 300 ms later it is still queued.
            int nID = delayed.ListAddItem(0, 0);
            Thread.Sleep(300);
            Assert.Equal(1, delayed.ListGetCount());

            delayed.AllowOverlapping = true;
            try
            {
                // Allowing overlap lets the item fire, which empties the list.
                Assert.True(Until(() => delayed.ListGetCount() == 0));
            }
            finally
            {
                // Reset so the setting does not carry into later tests.
                delayed.AllowOverlapping = false;
            }
        }

        [Fact]
        public void OscilloscopeIsCreatedShownMovedAndSet()
        {
            Oscilloscope oscilloscope = m_audioDj.DisplayOscilloscope;
            // Calls on a display that has not been created report that it doesn't exist yet.
            Assert.Equal(enumErrorCodes.ERR_FEEDBACK_NOT_CREATED, oscilloscope.Show(0, true));
            // A zero parent window is refused.
            Assert.Equal(enumErrorCodes.ERR_INVALID_WINDOW, oscilloscope.CreateNew(0, IntPtr.Zero, 0, 0, 200, 100));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, oscilloscope.CreateNew(0, m_form.Handle, 10, 10, 200, 100));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, oscilloscope.Show(0, true));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, oscilloscope.Resize(0, 300, 120));

            // Colour, type and line width are per player and read back unchanged.
            oscilloscope.set_ColorLine(0, Color.FromArgb(255, 10, 20, 30));
            oscilloscope.set_Type(0, enumOscillType.OSCILL_TYPE_STEREO);
            oscilloscope.set_LineWidth(0, 3);
            Assert.Equal(Color.FromArgb(255, 10, 20, 30), oscilloscope.get_ColorLine(0));
            Assert.Equal(enumOscillType.OSCILL_TYPE_STEREO, oscilloscope.get_Type(0));
            Assert.Equal(3, oscilloscope.get_LineWidth(0));
        }

        [Fact]
        public void SpectrumIsCreatedShownMovedAndSet()
        {
            Spectrum spectrum = m_audioDj.DisplaySpectrum;
            Assert.Equal(enumErrorCodes.ERR_FEEDBACK_NOT_CREATED, spectrum.Resize(0, 300, 120));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, spectrum.Create(0, m_form.Handle));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, spectrum.Resize(0, 300, 120));
            // Any non-success code passes for a missing picture file.
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, spectrum.SetBackPictureFromFile(0, "/nonexistent/back.bmp"));

            spectrum.set_ColorBands(0, Color.FromArgb(255, 200, 100, 50));
            spectrum.set_BandsWidth(0, 7);
            Assert.Equal(Color.FromArgb(255, 200, 100, 50), spectrum.get_ColorBands(0));
            Assert.Equal(7, spectrum.get_BandsWidth(0));
        }

        [Fact]
        public void WaveformScrollerIsCreatedMovedAndSet()
        {
            WaveformScroller scroller = m_audioDj.DisplayWaveformScroller;
            // Create returns the scroller's own window handle, which later calls use in place of a
            // player index; zero means failure.
            IntPtr hWnd = scroller.Create(0, m_form.Handle, 0, 0, 400, 100, Color.Black);
            Assert.NotEqual(IntPtr.Zero, hWnd);
            Assert.Equal(enumErrorCodes.ERR_NOERROR, scroller.Move(hWnd, 5, 5, 500, 120));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, scroller.SetViewLength(hWnd, 4000));
            int nLength = 0;
            scroller.GetViewLength(hWnd, ref nLength);
            Assert.Equal(4000, nLength);

            WSCROLLER_SETTINGS settings = new WSCROLLER_SETTINGS();
            Assert.Equal(enumErrorCodes.ERR_NOERROR, scroller.SettingsGet(hWnd, ref settings));
            settings.RGBColorWave = 0x0000FF;
            settings.nZoomFactorPerc = 250;
            settings.fNormDataEndMax = 0.5f;
            scroller.SettingsSet(hWnd, settings);
            WSCROLLER_SETTINGS back = new WSCROLLER_SETTINGS();
            scroller.SettingsGet(hWnd, ref back);
            // Only the three changed fields are compared after the settings round-trip.
            Assert.Equal((0x0000FF, (short)250, 0.5f), (back.RGBColorWave, back.nZoomFactorPerc, back.fNormDataEndMax));

            Assert.Equal(enumErrorCodes.ERR_NOERROR, scroller.Destroy(hWnd));
            // After Destroy the handle is refused.
            Assert.Equal(enumErrorCodes.ERR_INVALID_WINDOW, scroller.Move(hWnd, 0, 0, 10, 10));
        }

        [Fact]
        public void WaveformScrollerGivesBackTheCallersPlayerIndex()
        {
            AudioDjStudioApiObj other = new AudioDjStudioApiObj();
            try
            {
                // A second object with two players, so index 1 exists.
                other.InitSoundSystem(2, 0, 0, 0, 0);
                IntPtr hWnd = other.DisplayWaveformScroller.Create(1, m_form.Handle, 0, 0, 400, 100, Color.Black);
                short nPlayer = -1;
                Assert.Equal(enumErrorCodes.ERR_NOERROR, other.DisplayWaveformScroller.PlayerGet(hWnd, ref nPlayer));
                // The scroller reports the player it was created for.
                Assert.Equal(1, nPlayer);
                other.DisplayWaveformScroller.Destroy(hWnd);
            }
            finally
            {
                other.Dispose();
            }
        }
    }
}
