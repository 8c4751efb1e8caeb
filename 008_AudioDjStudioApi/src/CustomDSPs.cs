using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("8D540977-3671-496C-BA3B-0E8B06DA0129")]
    [ProgId("AudioDjStudioApi.CustomDSPs.4")]
    public class CustomDSPs
    {
        /// <summary>
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public CustomDSPs()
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
