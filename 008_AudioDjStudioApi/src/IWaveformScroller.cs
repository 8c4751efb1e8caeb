/*
 * Declares the COM contract for waveform scroller controls. Create builds one inside a parent
 * window for a player and returns its window handle. Every other method identifies the scroller by
 * that handle rather than by a player index, and PlayerGet maps a handle back to its Int16 player
 * index. Appearance is read and written as one settings structure, in either a managed or a
 * DLL-facing form.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Drawing;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("972BDB55-5889-41B7-B643-33DC44B38504")]
    public interface IWaveformScroller
    {
		/// <summary>
		/// The returned IntPtr is the key that every other method here takes as
		/// hWndWaveformScroller.
		/// </summary>
		IntPtr Create(Int16 nPlayerIndex,IntPtr hWndParent,Int32 nLeft,Int32 nTop,Int32 nWidth,Int32 nHeight,Color colorParentBackColor);
		enumErrorCodes Move(IntPtr hWndWaveformScroller,Int32 nLeft,Int32 nTop,Int32 nWidth,Int32 nHeight);
		enumErrorCodes Destroy(IntPtr hWndWaveformScroller);
		enumErrorCodes GetViewLength(IntPtr hWndWaveformScroller,ref Int32 nLengthInMs);
        enumErrorCodes Refresh(IntPtr hWndWaveformScroller);
		enumErrorCodes SetBackPictureFromFile(IntPtr hWndWaveformScroller,String strPathname,enumBitmapModes nMode);
		enumErrorCodes SetBackPictureFromHandle(IntPtr hWndWaveformScroller,IntPtr hBitmap,enumBitmapModes nMode);
		enumErrorCodes SetCursor(IntPtr hWndWaveformScroller,IntPtr hCursor);
		/// <summary>
		/// ComVisible(false) keeps the managed-struct overload away from COM clients. They see the
		/// JalteBex.WSCROLLER_SETTINGS_DLL overload below.
		/// </summary>
		[ComVisible(false)]
        enumErrorCodes SettingsGet(IntPtr hWndWaveformScroller,ref WSCROLLER_SETTINGS settings);
        enumErrorCodes SettingsGet(IntPtr hWndWaveformScroller, ref JalteBex.WSCROLLER_SETTINGS_DLL settings);
		[ComVisible(false)]
		enumErrorCodes SettingsSet(IntPtr hWndWaveformScroller,WSCROLLER_SETTINGS settings);
        enumErrorCodes SettingsSet(IntPtr hWndWaveformScroller, ref JalteBex.WSCROLLER_SETTINGS_DLL settings);
		enumErrorCodes SetViewLength(IntPtr hWndWaveformScroller,Int32 nLengthInMs);
		/// <summary>
		/// Enabling and querying use the same bool and Int32 sensitivity pair.
		/// </summary>
		enumErrorCodes PlaybackOnScrollEnable(IntPtr hWndWaveformScroller,bool bEnable,Int32 nScrollSensitivity);
		enumErrorCodes PlaybackOnScrollInfoGet(IntPtr hWndWaveformScroller,ref bool bEnable,ref Int32 nScrollSensitivity);
		enumErrorCodes PlayerGet(IntPtr hWndWaveformScroller,ref Int16 nPlayerIndex);
	}
}
