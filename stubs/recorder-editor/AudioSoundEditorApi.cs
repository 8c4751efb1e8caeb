// Stand-in for the sound editor product that 004 uses (see README), with only the members 004
// calls. It loads the sound of a recording session, changes the volume of a range of its samples
// and keeps the edited sound in its session's WAV file, where the engine stand-in plays it.
namespace AudioSoundEditorApi
{
    using System;
    using System.Drawing;
    using RecorderEditor;

    public enum enumChannels
    {
        CHANNELS_BOTH
    }

    public enum enumVolumeScales
    {
        SCALE_PERCENT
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
    /// This stub's enum has no members, whereas the real library's enumMouseActions lists the mouse
    /// actions its callback reports.
    /// </summary>
    public enum enumMouseActions
    {
    }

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

    public class EffectsManager
    {
        private readonly Session m_session;

        internal EffectsManager(Session session)
        {
            m_session = session;
        }

        // Multiplies the samples from nBeginPosInMs to nEndPosInMs (-1: the end of the sound) by
        // fVolume percent, clipped to the 16-bit range.
        public short VolumeFlatApply(int nBeginPosInMs, int nEndPosInMs, enumChannels nChannels, float fVolume, enumVolumeScales nScale)
        {
            // This stub ignores nChannels and nScale, scaling every channel and always reading
            // fVolume as a percentage; the real library applies the given scale to the given
            // channels.
            int first = m_session.FrameAt(nBeginPosInMs), last = nEndPosInMs == -1 ? m_session.Frames : m_session.FrameAt(nEndPosInMs);
            if (m_session.Frames == 0 || nBeginPosInMs < 0 || first > last)
                return AudioSoundEditorApiObj.ERR_INVALID_RANGE;
            short[] samples = (short[])m_session.Samples.Clone();
            for (int i = first * m_session.Channels; i < last * m_session.Channels; i++)
                samples[i] = (short)Math.Max(short.MinValue, Math.Min(short.MaxValue, Math.Round(samples[i] * fVolume / 100)));
            m_session.Samples = samples;
            m_session.Save();
            return 0;
        }
    }

    public class AudioSoundEditorApiObj
    {
        internal const short ERR_INVALID_RANGE = -1;
        private const short ERR_NOT_READY = -2;

        private readonly Session m_session = new Session();
        private CallbackWaveformAnalyzerMouseNotif m_mouseCallback;
        private bool m_init;

        public WaveformAnalyzer DisplayWaveformAnalyzer;
        public EffectsManager Effects;

        public AudioSoundEditorApiObj()
        {
            DisplayWaveformAnalyzer = new WaveformAnalyzer(m_session);
            Effects = new EffectsManager(m_session);
        }

        public IntPtr Handle => m_session.Handle;

        public short InitEditor()
        {
            m_init = true;
            return 0;
        }

        /// <summary>
        /// This stub only stores the callback and never calls it; the real library calls it on
        /// mouse actions over the waveform analyzer.
        /// </summary>
        public void CallbackWaveformAnalyzerMouseNotifSet(CallbackWaveformAnalyzerMouseNotif callback) { m_mouseCallback = callback; }

        public void CallbackWaveformAnalyzerSelectionSet(CallbackWaveformAnalyzerSelection callback)
        {
            DisplayWaveformAnalyzer.SelectionChanged = new Action<bool, int, int>(callback);
        }

        // Takes a copy of the sound that the recorder with this handle recorded.
        public short LoadSoundFromRecordingSession(IntPtr hRecorder)
        {
            Session recording = Session.Find(hRecorder);
            if (!m_init || recording == null || recording.Frames == 0)
                return ERR_NOT_READY;
            m_session.Channels = recording.Channels;
            m_session.Frequency = recording.Frequency;
            m_session.Samples = recording.Samples;
            m_session.Save();
            return 0;
        }
    }
}
