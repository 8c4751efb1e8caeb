using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("4ECB5CCD-C643-4222-B666-3131A74BC547")]
    [ProgId("AudioDjStudioApi.CoreAudioDevicesMan.4")]
    public class CoreAudioDevicesMan
    {
        /// <summary>
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public CoreAudioDevicesMan()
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
