/*
 * Declares the COM contract for per-player volume automation. Points are keyed by player index
 * plus a string name, and each holds a Single position, a Single level, a curve type and a
 * designer ID. A player's points can be saved to and loaded from a path or a caller-supplied
 * MemoryStream. ScaleType and PositionUnit are properties with no player index, so one setting
 * governs every player.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("74BDCFDE-A3BE-43DC-B29F-85E2AEBCDECA")]
	public interface IVolumeAutomationMan
	{
        #region manage volume points
        /// <summary>
        /// PointAdd and PointSetParams share the same parameter list. PointGetParams returns
        /// position, level and curve but not the designer ID.
        /// </summary>
        enumErrorCodes PointAdd(Int16 nPlayerIndex, String strVolumePointName, Single fPosition, Single fVolumeLevel, enumVolumeCurves nCurveType, Int32 nDesignerUniqueId);
        enumErrorCodes PointSetParams(Int16 nPlayerIndex, String strVolumePointName, Single fPosition, Single fVolumeLevel, enumVolumeCurves nCurveType, Int32 nDesignerUniqueId);
        enumErrorCodes PointGetParams(Int16 nPlayerIndex, String strVolumePointName, ref Single fPosition, ref Single fVolumeLevel, ref enumVolumeCurves nCurveType);
        enumErrorCodes PointRemove(Int16 nPlayerIndex, String strVolumePointName);
        enumErrorCodes PointEnable(Int16 nPlayerIndex, String strVolumePointName, bool bEnable);
        bool PointIsEnabled(Int16 nPlayerIndex, String strVolumePointName);
        Int32 PointGetCount(Int16 nPlayerIndex);
        /// <summary>
        /// The index is passed by ref, so the same variable carries the starting index in and the
        /// next index out.
        /// </summary>
        enumErrorCodes PointGetNext(Int16 nPlayerIndex, ref Int32 nIndexVolumePoint);
        String PointGetName(Int16 nPlayerIndex, Int32 nIndex);
        #endregion
        #region load & save
        enumErrorCodes Load(Int16 nPlayerIndex, String strPathname);
        enumErrorCodes Save(Int16 nPlayerIndex, String strPathname);
        /// <summary>
        /// The caller creates and owns the MemoryStream. These two methods only take it as a
        /// parameter.
        /// </summary>
        enumErrorCodes SaveToMemoryStream(Int16 nPlayerIndex, System.IO.MemoryStream ms);
        enumErrorCodes LoadFromMemoryStream(Int16 nPlayerIndex, System.IO.MemoryStream ms);
        #endregion
        #region others
        bool IsSliding(Int16 nPlayerIndex);
        enumErrorCodes Reset(Int16 nPlayerIndex);
        CurveDesignerMan CurveDesignerGet();
        #endregion
        #region propeties
        enumVolumeScales ScaleType
        {
            get;
            set;
        }
        enumVolumeAutomationPosUnits PositionUnit
        {
            get;
            set;
        }
        #endregion
    }
}
