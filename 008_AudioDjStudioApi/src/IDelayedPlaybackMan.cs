/*
 * Declares a list of delayed or scheduled playback items for players. Items are added with a
 * relative delay or with a calendar date and time, and each add returns an int that the Item
 * members take as nFileUniqueID. Those ids are used to read or change range, loop count and fades,
 * to reset the delay, to play an item at once, or to remove it. AllowOverlapping is a single
 * list-wide flag.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    [ComVisible(true)]
    [Guid("05691717-1BC3-48E7-9986-CFACC0559801")]
    public interface IDelayedPlaybackMan
    {
        bool AllowOverlapping { get; set; }
        /// <summary>
        /// ItemGetDuration returns its int value directly, unlike the other Item getters, which
        /// return enumErrorCodes and use ref parameters.
        /// </summary>
        int ItemGetDuration(int nFileUniqueID);
        enumErrorCodes ItemGetFadeTime(int nFileUniqueID, ref int nFadeInLength, ref int nFadeOutLength);
        enumErrorCodes ItemGetLoopCount(int nFileUniqueID, ref int nLoopCount);
        enumErrorCodes ItemGetRange(int nFileUniqueID, ref int nStartPos, ref int nEndPos);
        enumErrorCodes ItemPlayNow(int nFileUniqueID, bool bRemoveFromList);
        enumErrorCodes ItemResetDelay(int nFileUniqueID, int nDelay);
        enumErrorCodes ItemSetFadeTime(int nFileUniqueID, int nFadeInLength, int nFadeOutLength);
        enumErrorCodes ItemSetLoopCount(int nFileUniqueID, int nLoopCount);
        enumErrorCodes ItemSetRange(int nFileUniqueID, int nStartPos, int nEndPos);
        int ListAddItem(Int16 nPlayerIndex, int nDelay);
        int ListAddItem(Int16 nPlayerIndex, string strPathname, int nDelay);
        /// <summary>
        /// The full overload sets range, loop count and fades at insertion time. The same values
        /// can be changed later through ItemSetRange, ItemSetLoopCount and ItemSetFadeTime.
        /// </summary>
        int ListAddItem(Int16 nPlayerIndex, string strPathname, int nDelay, int nStartPos, int nEndPos, int nLoopCount, int nFadeInLength, int nFadeOutLength);
        /// <summary>
        /// The date is passed as six separate integers, from year down to second, rather than as a
        /// DateTime.
        /// </summary>
        int ListAddItemByDate(Int16 nPlayerIndex, string strPathname, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSecond);
        int ListAddItemByDate(Int16 nPlayerIndex, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSecond);
        int ListAddItemByDate(Int16 nPlayerIndex, string strPathname, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSecond, int nStartPos, int nEndPos, int nLoopCount, int nFadeInLength, int nFadeOutLength);
        int ListGetCount();
        void ListRemoveAll();
        enumErrorCodes ListRemoveItem(int nFileUniqueID);
    }
}
