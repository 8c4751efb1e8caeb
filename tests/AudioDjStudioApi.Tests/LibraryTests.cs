/*
 * Tests the player object by driving it from init through load, play, pause and stop, and checking
 * return codes, positions and the recorded event order. xUnit builds a new instance for each test
 * and calls Dispose after it, so each test gets its own object and event list. The library reports
 * events through OnPlayerEvent, which appends to m_events under a lock and pulses. WaitForEvent
 * sleeps on that same monitor until the wanted event is in the list or the time runs out. Tests
 * that play something call InitSoundSystem before setting the callback and loading.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace AudioDjStudioApi.Tests
{
    public class LibraryTests : IDisposable
    {
        private readonly AudioDjStudioApiObj m_audioDj = new AudioDjStudioApiObj();
        /// <summary>
        /// Events in arrival order; the list is also the monitor that OnPlayerEvent and
        /// WaitForEvent lock, wait and pulse on.
        /// </summary>
        private readonly List<enumPlayerEvents> m_events = new List<enumPlayerEvents>();
        /// <summary>
        /// Held in a field so that the same delegate instance given to CallbackForPlayersEventsSet
        /// stays referenced for the test's whole lifetime.
        /// </summary>
        private readonly CallbackForPlayersEvents m_callback;

        public LibraryTests()
        {
            m_callback = OnPlayerEvent;
        }

        public void Dispose()
        {
            m_audioDj.Dispose();
        }

        private void OnPlayerEvent(enumPlayerEvents nEvent, short nPlayerIndex, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
        {
            // Only the events of loading and playing; level events come while playing.
            if (nEvent > enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED)
            {
                return;
            }
            lock (m_events)
            {
                m_events.Add(nEvent);
                // Wakes a waiting WaitForEvent at once instead of letting it sit out its 50 ms
                // slice.
                Monitor.PulseAll(m_events);
            }
        }

        private bool WaitForEvent(enumPlayerEvents nEvent, int timeoutMs)
        {
            // The deadline is fixed once, so repeated wake-ups cannot stretch the total wait
            // beyond timeoutMs.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            lock (m_events)
            {
                while (!m_events.Contains(nEvent) && DateTime.Now < end)
                {
                    // Wait releases the lock so the callback can add events; the 50 ms cap
                    // re-checks the deadline even if no pulse comes.
                    Monitor.Wait(m_events, 50);
                }
                // Checked again after the loop, so an event that lands at the deadline still
                // counts and a timeout returns false.
                return m_events.Contains(nEvent);
            }
        }

        [Fact]
        public void LoadAndPlayASoundFile()
        {
            string path = Wav.Write("job", 600);
            // InitSoundSystem returns the number of players it made, here 1.
            Assert.Equal(1, m_audioDj.InitSoundSystem(1, 0, 0, 0, 0));
            m_audioDj.CallbackForPlayersEventsSet(m_callback);

            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.LoadSound(0, path));
            Assert.Equal(600, m_audioDj.GetSoundDuration(0));
            // The duration is formatted as mm:ss.fff, so 600 ms gives "00:00.600".
            Assert.Equal("00:00.600", m_audioDj.GetFormattedSoundDuration(0));
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioDj.PlaySound(0));
            // After 200 ms the sound must be playing and not yet ended; 100..599 leaves room for
            // start-up delay while staying below the 600 ms length.
            Thread.Sleep(200);
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PLAYING, m_audioDj.GetPlayerStatus(0));
            int position = m_audioDj.GetCurrentPos(0);
            Assert.InRange(position, 100, 599);
            Assert.StartsWith("00:00.", m_audioDj.GetCurrentPosString(0, false, true));
            Assert.Equal(9, m_audioDj.GetCurrentPosString(0, false, true).Length);

            // Up to 3 s is allowed for the 600 ms sound to end and its event to arrive.
            Assert.True(WaitForEvent(enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED, 3000));
            lock (m_events)
            {
                // This exact sequence holds only because OnPlayerEvent drops every event ranked
                // after TRACK_ENDED.
                Assert.Equal(new[] { enumPlayerEvents.EVENT_PLAYER_LOADED, enumPlayerEvents.PLAYER_EVENT_TRACK_STARTED,
                                     enumPlayerEvents.PLAYER_EVENT_TRACK_ENDED }, m_events.ToArray());
            }
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_STOPPED, m_audioDj.GetPlayerStatus(0));
        }

        [Fact]
        public void PauseResumeAndStopRaiseTheirEventsAndKeepThePosition()
        {
            // 5000 ms is long enough that the sound cannot end during the pause and stop checks.
            string path = Wav.Write("pause", 5000);
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            m_audioDj.CallbackForPlayersEventsSet(m_callback);
            m_audioDj.LoadSound(0, path);
            m_audioDj.PlaySound(0);
            Thread.Sleep(150);
            m_audioDj.PauseSound(0);
            int paused = m_audioDj.GetCurrentPos(0);
            Thread.Sleep(150);
            // While paused, the position must not move during the 150 ms sleep.
            Assert.Equal(paused, m_audioDj.GetCurrentPos(0));
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_PAUSED, m_audioDj.GetPlayerStatus(0));
            m_audioDj.ResumeSound(0);
            m_audioDj.StopSound(0);
            // Stopping rewinds the position to 0.
            Assert.Equal(0, m_audioDj.GetCurrentPos(0));
            // The stop event passes the filter in OnPlayerEvent, so the test relies on it ranking
            // no later than TRACK_ENDED.
            Assert.True(WaitForEvent(enumPlayerEvents.AUDIOPLAYER_EVENT_SOUNDEVENT_STOP, 2000));
            lock (m_events)
            {
                Assert.Equal(new[] { enumPlayerEvents.EVENT_PLAYER_LOADED, enumPlayerEvents.PLAYER_EVENT_TRACK_STARTED,
                                     enumPlayerEvents.PLAYER_EVENT_TRACK_PAUSED, enumPlayerEvents.PLAYER_EVENT_TRACK_RESUMED,
                                     enumPlayerEvents.AUDIOPLAYER_EVENT_SOUNDEVENT_STOP }, m_events.ToArray());
            }
        }

        [Fact]
        public void AMissingFileGivesAnErrorAndNoLoadEvent()
        {
            m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
            m_audioDj.CallbackForPlayersEventsSet(m_callback);
            enumErrorCodes nError = m_audioDj.LoadSound(0, "/nonexistent/file.wav");
            Assert.True(nError < 0);
            Assert.False(WaitForEvent(enumPlayerEvents.EVENT_PLAYER_LOADED, 300));
            // A player with nothing loaded answers a negative duration.
            Assert.True(m_audioDj.GetSoundDuration(0) < 0);
        }

        [Fact]
        public void PlayerIndexesAreOffsetsFromTheObjectsFirstPlayer()
        {
            AudioDjStudioApiObj other = new AudioDjStudioApiObj();
            try
            {
                // The second object gets two players and is initialized first. Its index 1 and
                // this object's index 0 must still reach different sounds: 300 ms against 700 ms.
                Assert.Equal(2, other.InitSoundSystem(2, 0, 0, 0, 0));
                m_audioDj.InitSoundSystem(1, 0, 0, 0, 0);
                m_audioDj.CallbackForPlayersEventsSet(m_callback);
                other.LoadSound(1, Wav.Write("other", 300));

                m_audioDj.LoadSound(0, Wav.Write("mine", 700));
                Assert.Equal(700, m_audioDj.GetSoundDuration(0));
                Assert.Equal(300, other.GetSoundDuration(1));
                // Index 0 of the other object has nothing loaded, so its duration is negative.
                Assert.True(other.GetSoundDuration(0) < 0);
                Assert.True(WaitForEvent(enumPlayerEvents.EVENT_PLAYER_LOADED, 2000));
            }
            finally
            {
                other.Dispose();
            }
        }

        [Fact]
        public void InitSoundSystemRejectsASecondCallAndABadCount()
        {
            // A count of 0 returns 0 and leaves the object uninitialized, which is why the next
            // call with 1 still succeeds.
            Assert.Equal(0, m_audioDj.InitSoundSystem(0, 0, 0, 0, 0));
            Assert.Equal(1, m_audioDj.InitSoundSystem(1, 0, 0, 0, 0));
            Assert.Equal((short)enumErrorCodes.ERR_ALREADY_INITIALIZED, m_audioDj.InitSoundSystem(1, 0, 0, 0, 0));
        }

        [Fact]
        public void SettingsAreClampedToTheirRanges()
        {
            // No init is needed. Out-of-range values are clamped to BufferLength 100..5000,
            // BufferUpdateTime 5..100 and ForwRewGranularity 1..20.
            m_audioDj.BufferLength = 50;
            Assert.Equal(100, m_audioDj.BufferLength);
            m_audioDj.BufferLength = 9000;
            Assert.Equal(5000, m_audioDj.BufferLength);
            m_audioDj.BufferUpdateTime = 2;
            Assert.Equal(5, m_audioDj.BufferUpdateTime);
            m_audioDj.BufferUpdateTime = 250;
            Assert.Equal(100, m_audioDj.BufferUpdateTime);
            m_audioDj.ForwRewGranularity = 0;
            Assert.Equal(1, m_audioDj.ForwRewGranularity);
            m_audioDj.ForwRewGranularity = 50;
            Assert.Equal(20, m_audioDj.ForwRewGranularity);
        }
    }
}
