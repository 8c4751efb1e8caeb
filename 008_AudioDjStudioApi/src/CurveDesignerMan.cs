using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("4240E1AA-358D-4544-98DD-E0850C1480D1")]
    [ProgId("AudioDjStudioApi.CurveDesignerMan.4")]
    public class CurveDesignerMan
    {
        /// <summary>
        /// Set only by Init(). Every member dereferences it.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;

        public CurveDesignerMan()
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
