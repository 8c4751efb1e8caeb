/*
 * Declares the enhanced per-player spectrum display: window creation and placement, plus three
 * settings groups (wave, rulers and general), each with a set and a get. Every settings member
 * comes in two overloads. One takes managed structs, plus a Font for rulers, and is marked
 * ComVisible(false). The other takes ref _DLL structs, plus the font as an int, and stays visible
 * to COM clients.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using JalteBex;

namespace AudioDjStudioApi
{
     [ComVisible(true)]
     [Guid("EFB87430-091F-4270-B5F1-80718F688CC9")]
     public interface ISpectrumEnh
     {
         enumErrorCodes Create(Int16 nPlayerIndex, IntPtr hWndTarget);

         enumErrorCodes CreateNew(Int16 nPlayerIndex, IntPtr hWndParent,
             int nLeft, int nTop, int nWidth, int nHeight);

         enumErrorCodes SetHwnd(Int16 nPlayerIndex, IntPtr hWndTarget);

         enumErrorCodes Show(Int16 nPlayerIndex, bool bShow);

         enumErrorCodes Move(Int16 nPlayerIndex, int nLeft, int nTop, int nWidth, int nHeight);

         /// <summary>
         /// ComVisible(false) keeps this managed-struct overload out of the COM export, and the ref
         /// _DLL overload below is its COM-visible counterpart.
         /// </summary>
         [ComVisible(false)]
         enumErrorCodes SettingsWaveSet(Int16 nPlayerIndex, SPECTR_ENH_WAVE_SETTINGS settings);

         /// <summary>
         /// The struct is passed by ref even for a set, so the callee works on the caller's copy
         /// and may write to it.
         /// </summary>
         enumErrorCodes SettingsWaveSet(Int16 nPlayerIndex, ref SPECTR_ENH_WAVE_SETTINGS_DLL settings);

         [ComVisible(false)]
         enumErrorCodes SettingsWaveGet(Int16 nPlayerIndex, ref SPECTR_ENH_WAVE_SETTINGS settings);

         enumErrorCodes SettingsWaveGet(Int16 nPlayerIndex, ref SPECTR_ENH_WAVE_SETTINGS_DLL settings);

         [ComVisible(false)]
         enumErrorCodes SettingsRulersSet(Int16 nPlayerIndex, SPECTR_ENH_RULERS_SETTINGS settings, 
             Font fontText);

         /// <summary>
         /// The font travels as an int passed by ref, in place of the Font object the managed
         /// overload uses.
         /// </summary>
         enumErrorCodes SettingsRulersSet(Int16 nPlayerIndex, ref SPECTR_ENH_RULERS_SETTINGS_DLL settings, 
             ref int hFontText);

         [ComVisible(false)]
         enumErrorCodes SettingsRulersGet(Int16 nPlayerIndex, ref SPECTR_ENH_RULERS_SETTINGS settings, 
             ref Font fontText);

         enumErrorCodes SettingsRulersGet(Int16 nPlayerIndex, ref SPECTR_ENH_RULERS_SETTINGS_DLL settings, 
             ref int hFontText);

         [ComVisible(false)]
         enumErrorCodes SettingsGeneralSet(Int16 nPlayerIndex, SPECTR_ENH_GENERAL_SETTINGS settings);

         enumErrorCodes SettingsGeneralSet(Int16 nPlayerIndex, ref SPECTR_ENH_GENERAL_SETTINGS_DLL settings);

         [ComVisible(false)]
         enumErrorCodes SettingsGeneralGet(Int16 nPlayerIndex, ref SPECTR_ENH_GENERAL_SETTINGS settings);

         enumErrorCodes SettingsGeneralGet(Int16 nPlayerIndex, ref SPECTR_ENH_GENERAL_SETTINGS_DLL settings);

         enumErrorCodes SetBackPictureFromFile(Int16 nPlayerIndex, String strPathname);

         enumErrorCodes SetBackPictureFromHandle(Int16 nPlayerIndex, IntPtr hBitmap);
     }
}
