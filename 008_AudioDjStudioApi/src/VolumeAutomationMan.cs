/*
 * Wraps the volume-automation functions of the audio engine held by the AudioDjStudioApiObj given
 * to Init, and exposes them to COM clients. Each call maps the caller's player index through
 * GetInternalPlayerIndex and passes the current position unit and volume scale wherever the engine
 * needs them. Each call stores the engine's result code in the owner's shared m_errorLast. Methods
 * returning enumErrorCodes also return that code, while value getters leave it there for the
 * caller to check. Init must run before any point, file or stream call, since m_djStudio is null
 * until then. Points are addressed by name, and PointGetCount, PointGetNext and PointGetName let
 * callers walk them.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("4B416AD3-AA1E-4B3C-8921-2680649E5F5F")]
    [ProgId("AudioDjStudioApi.VolumeAutomationMan.4")]
    public class VolumeAutomationMan : IVolumeAutomationMan
    {
        /// <summary>
        /// Owner object supplying the engine (DJ), the shared m_errorLast and the shared szBuffer;
        /// set only by Init.
        /// </summary>
        private AudioDjStudioApiObj m_djStudio;
        /// <summary>
        /// Starts at the enum's zero value until ScaleType is set, and is sent with every add,
        /// modify, read and save.
        /// </summary>
        private enumVolumeScales m_nScaleType;
        private enumVolumeAutomationPosUnits m_nPositionUnit;
        /// <summary>
        /// Created in the constructor but usable only after Init has passed the owner on to it.
        /// </summary>
        public CurveDesignerMan CurveDesigner;

        /// <summary>
        /// Hidden from editor completion; gives method access to the public CurveDesigner field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CurveDesignerMan CurveDesignerGet() { return CurveDesigner; }

        public VolumeAutomationMan()
        {
            CurveDesigner = new CurveDesignerMan();
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
            CurveDesigner.Init(sender);
        }

        public enumErrorCodes PointAdd(Int16 nPlayerIndex, String strVolumePointName, Single fPosition, Single fVolumeLevel, enumVolumeCurves nCurveType, Int32 nDesignerUniqueId)
        {
            // fPosition is read in the current PositionUnit and fVolumeLevel in the current
            // ScaleType, so the same numbers add a different point after either property changes.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationPointAdd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strVolumePointName,
                (short)m_nPositionUnit, fPosition, (short)m_nScaleType, fVolumeLevel, (short)nCurveType, nDesignerUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PointSetParams(Int16 nPlayerIndex, String strVolumePointName, Single fPosition, Single fVolumeLevel, enumVolumeCurves nCurveType, Int32 nDesignerUniqueId)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationPointModify(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strVolumePointName,
                (short)m_nPositionUnit, fPosition, (short)m_nScaleType, fVolumeLevel, (short)nCurveType, nDesignerUniqueId);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PointGetParams(Int16 nPlayerIndex, String strVolumePointName, ref Single fPosition, ref Single fVolumeLevel, ref enumVolumeCurves nCurveType)
        {
            // The engine writes the curve as a short, and nCurveType is updated only on success,
            // so on error the caller's value is left as it was.
            short nCurve = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationPointParamsGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strVolumePointName,
                (short)m_nPositionUnit, ref fPosition, (short)m_nScaleType, ref fVolumeLevel, ref nCurve);
            if (m_djStudio.m_errorLast == enumErrorCodes.ERR_NOERROR)
                nCurveType = (enumVolumeCurves)nCurve;
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PointRemove(Int16 nPlayerIndex, String strVolumePointName)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationPointRemove(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strVolumePointName);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes PointEnable(Int16 nPlayerIndex, String strVolumePointName, bool bEnable)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationPointEnable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strVolumePointName, bEnable);
            return m_djStudio.m_errorLast;
        }

        public bool PointIsEnabled(Int16 nPlayerIndex, String strVolumePointName)
        {
            // Returns false both when the point is disabled and when the call fails; only
            // m_errorLast tells the two apart.
            bool bEnabled = false;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationPointIsEnabled(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strVolumePointName, ref bEnabled);
            return bEnabled;
        }

        public Int32 PointGetCount(Int16 nPlayerIndex)
        {
            int nCount = 0;
            // Returns 0 on failure, indistinguishable from an empty list without checking
            // m_errorLast.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationPointCountGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nCount);
            return nCount;
        }

        public enumErrorCodes PointGetNext(Int16 nPlayerIndex, ref Int32 nIndexVolumePoint)
        {
            // nIndexVolumePoint is both input and output, so the caller feeds back the value from
            // the previous call to advance.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationPointGetNext(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref nIndexVolumePoint);
            return m_djStudio.m_errorLast;
        }

        public String PointGetName(Int16 nPlayerIndex, Int32 nIndex)
        {
            // The owner's shared buffer is reused, and its full length is passed as capacity; the
            // text is copied into a new string before returning.
            int nBuffLen = m_djStudio.szBuffer.Length;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationPointNameGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), nIndex, m_djStudio.szBuffer, ref nBuffLen);
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return "";
            return AudioDjStudioApiObj.BufferToString(m_djStudio.szBuffer);
        }

        public enumErrorCodes Load(Int16 nPlayerIndex, String strPathname)
        {
            // The pathname is passed through the owner's check with false here and true in Save.
            strPathname = m_djStudio.CheckUnicodePathname(strPathname, false);
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationLoad(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strPathname);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes Save(Int16 nPlayerIndex, String strPathname)
        {
            strPathname = m_djStudio.CheckUnicodePathname(strPathname, true);
            // The current position unit and volume scale are written along with the points.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationSave(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strPathname,
                (short)m_nPositionUnit, (short)m_nScaleType);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// The engine is first asked how many bytes the points need, so the stream can be sized
        /// before they are written; on error the stream is returned untouched.
        /// </summary>
        public enumErrorCodes SaveToMemoryStream(Int16 nPlayerIndex, System.IO.MemoryStream ms)
        {
            int nBufferLength = 0;
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationSaveToBufferGetLength(m_djStudio.GetInternalPlayerIndex(nPlayerIndex),
                (short)m_nPositionUnit, (short)m_nScaleType, ref nBufferLength);
            if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR)
                return m_djStudio.m_errorLast;
            // SetLength can leave GetBuffer's array longer than Length, so the length is passed
            // explicitly below.
            ms.SetLength(nBufferLength);
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationSaveToBuffer(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ms.GetBuffer(), (int)ms.Length);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes LoadFromMemoryStream(Int16 nPlayerIndex, System.IO.MemoryStream ms)
        {
            // GetBuffer exposes the underlying array from its start, so the stream's content up to
            // Length is read regardless of Position. A stream made over a caller's array without a
            // publicly visible buffer makes GetBuffer throw.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationLoadFromBuffer(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ms.GetBuffer(), (int)ms.Length);
            return m_djStudio.m_errorLast;
        }

        public bool IsSliding(Int16 nPlayerIndex)
        {
            bool bSliding = false;
            // false is returned both when no slide is running and when the call fails.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationIsSliding(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref bSliding);
            return bSliding;
        }

        public enumErrorCodes Reset(Int16 nPlayerIndex)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.VolumeAutomationReset(m_djStudio.GetInternalPlayerIndex(nPlayerIndex));
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Kept here and handed to each point call; changing it alters how the numbers of
        /// existing points are read.
        /// </summary>
        public enumVolumeScales ScaleType
        {
            get { return m_nScaleType; }
            set { m_nScaleType = value; }
        }

        /// <summary>
        /// Like ScaleType, it is kept here and passed to each point, save and stream-save call, so
        /// changing it changes how positions are read and written.
        /// </summary>
        public enumVolumeAutomationPosUnits PositionUnit
        {
            get { return m_nPositionUnit; }
            set { m_nPositionUnit = value; }
        }
    }
}
