using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("9BE6ACD6-0DB4-44FD-BCFE-3D21B691918B")]
    [ProgId("AudioDjStudioApi.DelayedPlaybackMan.4")]
    public class DelayedPlaybackMan
    {
        /// <summary>
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public DelayedPlaybackMan()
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
