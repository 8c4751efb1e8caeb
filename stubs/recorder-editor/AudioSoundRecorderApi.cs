// Stand-in for the sound recorder product that 004 uses (see README), with only the members 004
// calls. It records from one stand-in capture device, whose input is a generated tone: a 440 Hz
// sine whose level rises and falls, differently on each channel. While it records, the VU
// callback gets the peaks of the samples captured; Stop leaves the recording in the session's WAV
// file and raises AUDIORECORDER_EVENT_FLUSH.
namespace AudioSoundRecorderApi
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Threading;
    using RecorderEditor;

    public enum enumRecorderEvents
    {
        AUDIORECORDER_EVENT_FLUSH
    }

    public enum enumRecordingModes
    {
        RECORDING_AUDIO_CAPTURE
    }

    public enum enumEncodingFormats
    {
        ENCODEFORMAT_WAV44
    }

    public enum enumWaveformStereoModes
    {
        STEREOMODE_BOTH_CHANNELS_OVERLAPPED_LEFTCHANNELONTOP
    }

    public enum enumWaveformLineDashStyles
    {
        LINESTYLE_DASHED
    }

    /// <summary>
    /// This stub's enum has no members, unlike the real library's list of mouse actions.
    /// </summary>
    public enum enumMouseActions
    {
    }

    public delegate void CallbackForRecorderEvents(enumRecorderEvents nEvent, int nData1, int nData2, int nDataHigh3, int nDataLow3, int nDataHigh4, int nDataLow4);
    public delegate void CallbackVuMeterValueChange(Int16 nPeakLeft, Int16 nPeakRight);
    public delegate void CallbackWaveformAnalyzerSelection(bool bSelectionAvailable, int nBeginPosInMs, int nEndPosInMs);
    public delegate void CallbackWaveformAnalyzerMouseNotif(enumMouseActions nAction, int nFlags, int xPos, int yPos, int nPressPosInPix, int nPressPosInMs);

    public struct WANALYZER_SCROLLBARS_SETTINGS
    {
        public bool bVisibleBottom;
        public bool bVisibleTop;
    }

    public struct WANALYZER_WAVEFORM_SETTINGS
    {
        public enumWaveformStereoModes nStereoVisualizationMode;
    }

    public struct WANALYZER_RULERS_SETTINGS
    {
        public bool bVisibleLeft;
        public bool bVisibleRight;
        public bool bTicksTop;
    }

    public struct WANALYZER_VERTICAL_LINE
    {
        public Color color;
        public enumWaveformLineDashStyles nDashStyle;
        public int nWidth;
    }

    public class WaveformAnalyzer : WaveformAnalyzerCore<WANALYZER_SCROLLBARS_SETTINGS, WANALYZER_WAVEFORM_SETTINGS, WANALYZER_RULERS_SETTINGS>
    {
        internal WaveformAnalyzer(Session session) : base(session)
        {
        }

        public short GraphicItemVerticalLineAdd(string strName, string strDescription, int nPosInMs, WANALYZER_VERTICAL_LINE line)
        {
            return AddLine(nPosInMs, line.color, line.nWidth, line.nDashStyle == enumWaveformLineDashStyles.LINESTYLE_DASHED);
        }
    }

    public class EncodeFormatsSettings
    {
        public enumEncodingFormats ForRecording = enumEncodingFormats.ENCODEFORMAT_WAV44;
    }

    // Bars drawn on a window; their handle is the one Create returns.
    public class GraphicBarsManager
    {
        private readonly Dictionary<IntPtr, BarView> m_bars = new Dictionary<IntPtr, BarView>();

        public IntPtr Create(IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight, Color colorBack)
        {
            BarView bar = Child.Place(new BarView(), hWndParent, nLeft, nTop, nWidth, nHeight, colorBack);
            m_bars[bar.Handle] = bar;
            return bar.Handle;
        }

        public short SetRange(IntPtr hWndBar, int nMin, int nMax)
        {
            if (!m_bars.TryGetValue(hWndBar, out BarView bar))
                return -1;
            bar.Minimum = nMin;
            bar.Maximum = nMax;
            bar.Invalidate();
            return 0;
        }

        public short SetValue(IntPtr hWndBar, int nValue)
        {
            if (!m_bars.TryGetValue(hWndBar, out BarView bar))
                return -1;
            bar.Value = nValue;
            bar.Invalidate();
            return 0;
        }
    }

    // The recorder's own VU meter window; the levels reach the program through its VU callback.
    public class VuMeterDisplay
    {
        private IntPtr m_hWnd;

        /// <summary>
        /// This stub keeps the handle and draws nothing; the real library shows its VU meter in
        /// that window.
        /// </summary>
        public short Create(IntPtr hWnd)
        {
            m_hWnd = hWnd;
            return 0;
        }
    }

    public class AudioSoundRecorderApiObj
    {
        private const short ERR_NOERROR = 0;
        private const short ERR_INVALID_DEVICE = -1;
        private const short ERR_NOT_READY = -2;
        private const int InputDevices = 1;

        private readonly Session m_session = new Session();
        private CallbackForRecorderEvents m_recorderCallback;
        private CallbackVuMeterValueChange m_vuCallback;
        private CallbackWaveformAnalyzerMouseNotif m_mouseCallback;
        private enumRecordingModes m_mode;
        private bool m_init;
        private CancellationTokenSource m_capture;

        public GraphicBarsManager GraphicBarsManager = new GraphicBarsManager();
        public VuMeterDisplay DisplayVUMeter = new VuMeterDisplay();
        public EncodeFormatsSettings EncodeFormats = new EncodeFormatsSettings();
        public WaveformAnalyzer DisplayWaveformAnalyzer;

        public AudioSoundRecorderApiObj()
        {
            DisplayWaveformAnalyzer = new WaveformAnalyzer(m_session);
        }

        public IntPtr Handle => m_session.Handle;

        public Int16 GetInputDevicesCount()
        {
            // Fixed at one in this stub; the real library returns the number of capture devices
            // present.
            return InputDevices;
        }

        public short InitRecordingSystem()
        {
            m_init = true;
            return ERR_NOERROR;
        }

        public void CallbackForRecorderEventsSet(CallbackForRecorderEvents callback) { m_recorderCallback = callback; }
        public void CallbackVuMeterValueChangeSet(CallbackVuMeterValueChange callback) { m_vuCallback = callback; }
        /// <summary>
        /// This stub only stores the mouse callback and never calls it, unlike the real library,
        /// which calls it on mouse actions over the waveform analyzer.
        /// </summary>
        public void CallbackWaveformAnalyzerMouseNotifSet(CallbackWaveformAnalyzerMouseNotif callback) { m_mouseCallback = callback; }

        public void CallbackWaveformAnalyzerSelectionSet(CallbackWaveformAnalyzerSelection callback)
        {
            DisplayWaveformAnalyzer.SelectionChanged = new Action<bool, int, int>(callback);
        }

        public short SetRecordingMode(enumRecordingModes nMode)
        {
            m_mode = nMode;
            return ERR_NOERROR;
        }

        // strOutputPathname "": the recording stays in the session only; else it is also copied there.
        public short StartFromDirectSoundDevice(Int16 nDevice, Int16 nInputChannel, string strOutputPathname)
        {
            // This stub ignores nInputChannel and always yields two generated channels; the real
            // library records from the given input channel of the device.
            if (!m_init || m_capture != null)
                return ERR_NOT_READY;
            if (nDevice < 0 || nDevice >= InputDevices)
                return ERR_INVALID_DEVICE;
            m_capture = new CancellationTokenSource();
            CancellationToken stop = m_capture.Token;
            SynchronizationContext notify = new System.Windows.Forms.WindowsFormsSynchronizationContext();
            new Thread(() => Capture(stop, notify, strOutputPathname)) { IsBackground = true }.Start();
            return ERR_NOERROR;
        }

        public short Stop()
        {
            if (m_capture == null)
                return ERR_NOT_READY;
            m_capture.Cancel();
            m_capture = null;
            return ERR_NOERROR;
        }

        // The capture device: samples come as the clock advances, in 50 ms blocks. The callbacks
        // run on the thread that started the recording, through its message loop.
        private void Capture(CancellationToken stop, SynchronizationContext notify, string strOutputPathname)
        {
            List<short> samples = new List<short>();
            DateTime start = DateTime.Now;
            long frames = 0;
            while (!stop.IsCancellationRequested)
            {
                Thread.Sleep(50);
                long due = (long)((DateTime.Now - start).TotalMilliseconds * m_session.Frequency / 1000);
                short peakLeft = 0, peakRight = 0;
                for (; frames < due; frames++)
                {
                    double t = (double)frames / m_session.Frequency, tone = Math.Sin(2 * Math.PI * 440 * t);
                    short left = (short)(24000 * (0.55 + 0.45 * Math.Sin(2 * Math.PI * 0.5 * t)) * tone);
                    short right = (short)(24000 * (0.55 + 0.45 * Math.Cos(2 * Math.PI * 0.5 * t)) * tone);
                    samples.Add(left);
                    samples.Add(right);
                    peakLeft = Math.Max(peakLeft, Math.Abs(left));
                    peakRight = Math.Max(peakRight, Math.Abs(right));
                }
                notify.Post(_ => m_vuCallback?.Invoke(peakLeft, peakRight), null);
            }
            m_session.Samples = samples.ToArray();
            m_session.Save();
            if (strOutputPathname != "")
                File.Copy(m_session.PathName, strOutputPathname, true);
            notify.Post(_ => m_vuCallback?.Invoke(0, 0), null);
            notify.Post(_ => m_recorderCallback?.Invoke(enumRecorderEvents.AUDIORECORDER_EVENT_FLUSH, 0, 0, 0, 0, 0, 0), null);
        }
    }
}
