/*
 * Checks the library behaviour the radio relies on, using a standalone AudioDjStudioApiObj and its
 * player 0 rather than a form. A player-events callback turns each stream event into a short
 * string in m_events. WaitForEvents pumps messages until enough strings have arrived, then hands
 * them over and clears the list, so each test reads events in arrival order. The tests cover the
 * event sequence, which URL schemes load, tags derived from the URL, and the artist and title
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AudioDjStudioApi;
using AudioDjStudioApi.Tests;
using Xunit;

namespace InternetRadio.Tests
{
    // The rules the radio's jobs rest on, through the library: LoadInternetStream and the stream's tags.
    public class StreamRulesTests : IDisposable
    {
        private readonly AudioDjStudioApiObj m_audioApi = new AudioDjStudioApiObj();
        private readonly List<string> m_events = new List<string>();
        /// <summary>
        /// Held in a field so the delegate passed to CallbackForPlayersEventsSet stays referenced
        /// for the object's lifetime.
        /// </summary>
        private readonly CallbackForPlayersEvents m_callback;

        public StreamRulesTests()
        {
            m_callback = OnPlayerEvent;
            m_audioApi.InitSoundSystem(1, 0, 0, 0, 0);
            m_audioApi.CallbackForPlayersEventsSet(m_callback);
        }

        public void Dispose()
        {
            m_audioApi.Dispose();
        }

        // Each stream event as "<event> <nData1>", with the text when there is one.
        private void OnPlayerEvent(enumPlayerEvents nEvent, short nPlayerIndex, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength)
        {
            // Only stream events are recorded; this relies on them lying between these two values
            // in the enum.
            if (nEvent < enumPlayerEvents.PLAYER_EVENT_STREAM_CONNECTING || nEvent > enumPlayerEvents.PLAYER_EVENT_STREAM_DOWNLOAD_COMPLETED)
            {
                return;
            }
            // The buffer length counts characters, as PtrToStringUni expects; with no text the
            // entry ends after nData1.
            string text = nBufferLength > 0 ? " " + Marshal.PtrToStringUni(pBufferUnicode, nBufferLength) : "";
            // The callback may run on another thread than the test, so each access to the list is
            // locked.
            lock (m_events)
            {
                // For example PLAYER_EVENT_STREAM_LOADED with nData1 1 is stored as "STREAM_LOADED
                // 1".
                m_events.Add(nEvent.ToString().Substring("PLAYER_EVENT_".Length) + " " + nData1 + text);
            }
        }

        // The messages run while waiting: an event of a form test may still be on its way to that form.
        private string[] WaitForEvents(int count)
        {
            // The Pump result is not checked: if fewer events arrive, the shorter array makes the
            // caller's equality check fail.
            Forms.Pump(() => { lock (m_events) return m_events.Count >= count; });
            lock (m_events)
            {
                string[] events = m_events.ToArray();
                // Cleared so the next wait counts only newer events.
                m_events.Clear();
                return events;
            }
        }

        [Fact]
        public void LoadInternetStreamRaisesTheStreamEventsInOrderAndLoadsOnlyHttpHttpsAndFtp()
        {
            const string url = "ftp://radio.example/bins/80s.pls";
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioApi.LoadInternetStream(0, url));
            // nData1 of 1 on INTERNET_RADIOURL_LOADED and STREAM_LOADED marks a stream that
            // loaded; buffering then reports 0, 50 and 100.
            Assert.Equal(new[] { "STREAM_CONNECTING 0", "INTERNET_RADIOURL_LOADED 1 " + url, "STREAM_LOADED 1",
                                 "STREAM_BUFFERING_PROGRESS 0", "STREAM_BUFFERING_PROGRESS 50", "STREAM_BUFFERING_PROGRESS 100",
                                 "STREAM_BUFFERING 1", "STREAM_TAG_CONTENT 0" }, WaitForEvents(8));
            // Loading leaves the player stopped; it does not start playback.
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_STOPPED, m_audioApi.GetPlayerStatus(0));

            const string other = "file:///radio/80s.pls";
            // A file URL still returns ERR_NOERROR; the refusal shows only as nData1 0 in the
            // events and a NOT_LOADED status.
            Assert.Equal(enumErrorCodes.ERR_NOERROR, m_audioApi.LoadInternetStream(0, other));
            Assert.Equal(new[] { "STREAM_CONNECTING 0", "INTERNET_RADIOURL_LOADED 0 " + other, "STREAM_LOADED 0" }, WaitForEvents(3));
            Assert.Equal(enumPlayerStatus.PLAYER_STATUS_NOT_LOADED, m_audioApi.GetPlayerStatus(0));
        }

        [Fact]
        public void TagsComeFromTheUrlOneStringPerIndex()
        {
            m_audioApi.LoadInternetStream(0, "http://stations.example/live/jazz.mp3?language=Italian");
            // Eight events is the full sequence of a loaded stream, after which its tags can be
            // read.
            WaitForEvents(8);

            // IsTagAvailable gives the number of strings for a tag type: one title, two ICY lines,
            // and none for a country the URL does not name.
            Assert.Equal(1, m_audioApi.IsTagAvailable(0, enumTagTypes.HTTPTAG_ICYTITLE));
            Assert.Equal("stations.example - jazz", m_audioApi.GetTagString(0, enumTagTypes.HTTPTAG_ICYTITLE, 0));
            Assert.Equal(2, m_audioApi.IsTagAvailable(0, enumTagTypes.HTTPTAG_ICY));
            Assert.Equal("icy-url:http://stations.example", m_audioApi.GetTagString(0, enumTagTypes.HTTPTAG_ICY, 1));
            Assert.Equal(0, m_audioApi.IsTagAvailable(0, enumTagTypes.HTTPTAG_X_COUNTRY));
            Assert.Equal("Italian", m_audioApi.GetTagString(0, enumTagTypes.HTTPTAG_X_LANGUAGE, 0));

            // Past the last string: no text, and the error is kept.
            Assert.Equal("", m_audioApi.GetTagString(0, enumTagTypes.HTTPTAG_ICY, 2));
            Assert.NotEqual(enumErrorCodes.ERR_NOERROR, m_audioApi.LastError);
        }

        [Fact]
        public void FileTagFieldsAreTheStreamsArtistAndTitleAndEmptyForAFile()
        {
            m_audioApi.LoadInternetStream(0, "http://radio.example/bins/tophits.pls");
            WaitForEvents(8);
            Assert.Equal("radio.example", m_audioApi.GetFileTagField(0, enumTagFields.FILETAG_FIELD_ARTIST));
            Assert.Equal("tophits", m_audioApi.GetFileTagField(0, enumTagFields.FILETAG_FIELD_TITLE));

            m_audioApi.LoadSound(0, Wav.Write("radio", 100));
            Assert.Equal(0, m_audioApi.GetFileTagField(0, enumTagFields.FILETAG_FIELD_ARTIST).Length);
        }
    }
}
