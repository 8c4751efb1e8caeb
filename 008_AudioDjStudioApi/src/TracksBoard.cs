using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("1422D9E2-D4AB-4A56-B1C7-DBBC1417408C")]
    [ProgId("AudioDjStudioApi.TracksBoard.4")]
    public class TracksBoard
    {
        /// <summary>
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// The player the board is bound to. The tracks board callbacks are registered on the
        /// engine id m_nPlayer + 2000.
        /// </summary>
        internal short m_nPlayer;

        public TracksBoard()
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
