using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("DC6C08D3-EA60-45EF-9FC5-93DCC030F738")]
    [ProgId("AudioDjStudioApi.FaderDisplay.4")]
    public class FaderDisplay
    {
        /// <summary>
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// The engine's fader this display draws. Set by the owning object when it creates the
        /// fader (AudioDjStudioApiObj.2.cs).
        /// </summary>
        internal short m_nFaderID;

        public FaderDisplay()
        {
        }
        /// <summary>
        /// The owning object calls this once after construction and before any other member is
        /// used.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }
    }
}
