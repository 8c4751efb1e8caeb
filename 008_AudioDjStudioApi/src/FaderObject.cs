using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("A257174A-0B4E-4493-8A59-6964264B86A5")]
    [ProgId("AudioDjStudioApi.FaderObject.4")]
    public class FaderObject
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
        internal FaderDisplay Display;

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
    }
}
