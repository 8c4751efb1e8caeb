using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("A257174A-0B4E-4493-8A59-6964264B86A5")]
    [ProgId("AudioDjStudioApi.FaderObject.4")]
    public class FaderObject : IFaderObject
    {
        /// <summary>
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// The engine's fader index, set by the owning object when it creates the fader.
        /// </summary>
        internal short m_nFaderID;

        /// <summary>
        /// The display of this fader. Created here, so it is never null; it gets its owner in Init.
        /// </summary>
        public FaderDisplay Display;

        /// <summary>
        /// The fader settings as the engine holds them. A field, because the owning object fills
        /// it by ref; the properties below read and write it, SendConfigToEngine pushes it.
        /// </summary>
        internal JalteBex.FADER_DESC m_config;

        public FaderObject()
        {
            Display = new FaderDisplay();
            m_config = new JalteBex.FADER_DESC();
        }
        /// <summary>
        /// The owning object calls this once after construction and before any other member is
        /// used.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
            this.Display.Init(sender);
        }

        /// <summary>
        /// Writes the whole of m_config to the engine's fader m_nFaderID.
        /// </summary>
        internal void SendConfigToEngine()
        {
            this.m_djStudio.SetFaderConfig(this.m_nFaderID, ref this.m_config);
        }

        public bool FadeInEnabled
        {
            get { return this.m_config.bFadeInEnabled; }
            set { this.m_config.bFadeInEnabled = value; }
        }

        public bool FadeOutEnabled
        {
            get { return this.m_config.bFadeOutEnabled; }
            set { this.m_config.bFadeOutEnabled = value; }
        }

        /// <summary>
        /// Milliseconds before the end of the outgoing song at which the mix starts.
        /// </summary>
        public int FadeStartFromEnd
        {
            get { return this.m_config.nFadeStartFromEnd; }
            set { this.m_config.nFadeStartFromEnd = value; }
        }

        public int FadeOutLength
        {
            get { return this.m_config.nFadeOutLength; }
            set { this.m_config.nFadeOutLength = value; }
        }

        public int FadeInLength
        {
            get { return this.m_config.nFadeInLength; }
            set { this.m_config.nFadeInLength = value; }
        }

        public int FadeInSeekPos
        {
            get { return this.m_config.nFadeInSeekPos; }
            set { this.m_config.nFadeInSeekPos = value; }
        }

        public int FadeInDelayFromMixStart
        {
            get { return this.m_config.nFadeInDelayFromMixStart; }
            set { this.m_config.nFadeInDelayFromMixStart = value; }
        }

        public int FadeOutDelayFromMixStart
        {
            get { return this.m_config.nFadeOutDelayFromMixStart; }
            set { this.m_config.nFadeOutDelayFromMixStart = value; }
        }

        public enumFadeOutModes FadeOutMode
        {
            get { return (enumFadeOutModes)this.m_config.nFadeOutMode; }
            set { this.m_config.nFadeOutMode = (int)value; }
        }

        public bool CheckItemsDurationOnStart
        {
            get { return this.m_config.bCheckItemsDurationOnStart; }
            set { this.m_config.bCheckItemsDurationOnStart = value; }
        }

        /// <summary>
        /// The time from the start of the mix to the end of the later of the two enabled fades.
        /// </summary>
        public int TotalMixingTime
        {
            get
            {
                int nOut = this.m_config.bFadeOutEnabled ? this.m_config.nFadeOutDelayFromMixStart + this.m_config.nFadeOutLength : 0;
                int nIn = this.m_config.bFadeInEnabled ? this.m_config.nFadeInDelayFromMixStart + this.m_config.nFadeInLength : 0;
                return Math.Max(nOut, nIn);
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public FaderDisplay DisplayGet() { return Display; }

        /// <summary>
        /// Joins the two players in the fader. The settings made so far are handed to the engine
        /// first.
        /// </summary>
        public enumErrorCodes Init(enumFadeTypes nFadeType, short nIndexPlayerA, short nIndexPlayerB)
        {
            this.SendConfigToEngine();
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FaderInit(this.m_nFaderID, (short)nFadeType,
                                         m_djStudio.GetInternalPlayerIndex(nIndexPlayerA), m_djStudio.GetInternalPlayerIndex(nIndexPlayerB));
            return m_djStudio.m_errorLast;
        }

        public void Exit()
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FaderExit(this.m_nFaderID);
        }

        public enumErrorCodes Stop()
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FaderStop(this.m_nFaderID);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PlayListUseSingle(short nPlayer)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FaderPlayListUseSingle(this.m_nFaderID, m_djStudio.GetInternalPlayerIndex(nPlayer));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Starts the mix to the next playlist item now, with the settings made so far.
        /// </summary>
        public enumErrorCodes StartManualFading()
        {
            this.SendConfigToEngine();
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FaderStartManualFading(this.m_nFaderID);
            return m_djStudio.m_errorLast;
        }

        public float FadeInTargetVolumeGet(enumVolumeScales nScaleType)
        {
            float fTargetVolume = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FaderFadeInTargetVolumeGet(this.m_nFaderID, ref fTargetVolume, (short)nScaleType);
            return fTargetVolume;
        }

        public enumErrorCodes FadeInTargetVolumeSet(float fTargetVolume, enumVolumeScales nScaleType)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FaderFadeInTargetVolumeSet(this.m_nFaderID, fTargetVolume, (short)nScaleType);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FadeInVolumeCurveSet(enumVolumeCurves nCurveType, int nDesignerUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FaderVolumeCurveSet(this.m_nFaderID, true, (short)nCurveType, nDesignerUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FadeOutVolumeCurveSet(enumVolumeCurves nCurveType, int nDesignerUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FaderVolumeCurveSet(this.m_nFaderID, false, (short)nCurveType, nDesignerUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FadeInVolumeCurveSetEx(enumVolumeCurves nCurveType, int nLeftX, int nLeftY, int nRightX, int nRightY)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FaderVolumeCurveSetEx(this.m_nFaderID, true, (short)nCurveType, (short)nLeftX, (short)nLeftY, (short)nRightX, (short)nRightY);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes FadeOutVolumeCurveSetEx(enumVolumeCurves nCurveType, int nLeftX, int nLeftY, int nRightX, int nRightY)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.FaderVolumeCurveSetEx(this.m_nFaderID, false, (short)nCurveType, (short)nLeftX, (short)nLeftY, (short)nRightX, (short)nRightY);
            return m_djStudio.m_errorLast;
        }
    }
}
