using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("AAAF1468-01D9-4FB6-99F8-4C4AE4B609E1")]
    [ProgId("AudioDjStudioApi.ASIOMan.4")]
    public class ASIOMan
    {
        /// <summary>
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public ASIOMan()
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
