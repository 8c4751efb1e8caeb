/*
 * Manages the engine's list of delayed playback items. The ListAddItem overloads queue a sound on
 * a player after a delay in milliseconds, and ListAddItemByDate first turns a local date and time
 * into such a delay. Each add returns the item's unique ID. That ID then drives the Item* calls
 * for range, loop count, fade times, delay reset and immediate play, as well as ListRemoveItem.
 * Every add that gets past the date check ends in the full ListAddItem, which alone maps the
 * player index and records a negative result in the owner's m_errorLast. Init must supply the
 * owner first.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace AudioDjStudioApi
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("9BE6ACD6-0DB4-44FD-BCFE-3D21B691918B")]
    [ProgId("AudioDjStudioApi.DelayedPlaybackMan.4")]
    public class DelayedPlaybackMan: IDelayedPlaybackMan
    {
        private AudioDjStudioApiObj m_djStudio;

        public DelayedPlaybackMan()
        {
        }
        internal void Init(AudioDjStudioApiObj sender)
        {
            this.m_djStudio = sender;
        }

        public bool AllowOverlapping
        {
            // Both the read and the write go straight to the engine, with no m_errorLast update.
            get { return m_djStudio.DJ.DelayedPlaybackAllowOverlappingGet(); }
            set { m_djStudio.DJ.DelayedPlaybackAllowOverlappingSet(value); }
        }

        public int ItemGetDuration(int nFileUniqueID)
        {
            // Returns the engine's value directly. m_errorLast is not touched here, nor in
            // ListGetCount or ListRemoveAll.
            return m_djStudio.DJ.DelayedPlaybackItemGetDuration(nFileUniqueID);
        }

        public enumErrorCodes ItemGetFadeTime(int nFileUniqueID, ref int nFadeInLength, ref int nFadeOutLength)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DelayedPlaybackItemGetFadeTime(nFileUniqueID, ref nFadeInLength, ref nFadeOutLength);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemGetLoopCount(int nFileUniqueID, ref int nLoopCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DelayedPlaybackItemGetLoopCount(nFileUniqueID, ref nLoopCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemGetRange(int nFileUniqueID, ref int nStartPos, ref int nEndPos)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DelayedPlaybackItemGetRange(nFileUniqueID, ref nStartPos, ref nEndPos);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemPlayNow(int nFileUniqueID, bool bRemoveFromList)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DelayedPlaybackItemPlayNow(nFileUniqueID, bRemoveFromList);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemResetDelay(int nFileUniqueID, int nDelay)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DelayedPlaybackItemResetDelay(nFileUniqueID, nDelay);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSetFadeTime(int nFileUniqueID, int nFadeInLength, int nFadeOutLength)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DelayedPlaybackItemSetFadeTime(nFileUniqueID, nFadeInLength, nFadeOutLength);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSetLoopCount(int nFileUniqueID, int nLoopCount)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DelayedPlaybackItemSetLoopCount(nFileUniqueID, nLoopCount);
            return m_djStudio.m_errorLast;
        }

        public enumErrorCodes ItemSetRange(int nFileUniqueID, int nStartPos, int nEndPos)
        {
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DelayedPlaybackItemSetRange(nFileUniqueID, nStartPos, nEndPos);
            return m_djStudio.m_errorLast;
        }

        /// <summary>
        /// Without a pathname the item plays the sound already loaded in the player. The result is
        /// the item's unique ID, or a negative error code.
        /// </summary>
        public int ListAddItem(Int16 nPlayerIndex, int nDelay)
        {
            // Passes null for the pathname and zero for the range, loop count and fades. The full
            // overload then skips CheckUnicodePathname.
            return ListAddItem(nPlayerIndex, null, nDelay, 0, 0, 0, 0, 0);
        }

        public int ListAddItem(Int16 nPlayerIndex, string strPathname, int nDelay)
        {
            // Same zero defaults as the overload above, but with a file.
            return ListAddItem(nPlayerIndex, strPathname, nDelay, 0, 0, 0, 0, 0);
        }

        public int ListAddItem(Int16 nPlayerIndex, string strPathname, int nDelay, int nStartPos, int nEndPos, int nLoopCount, int nFadeInLength, int nFadeOutLength)
        {
            // The null check keeps the no-pathname form intact, so null reaches the engine as it
            // is.
            if (strPathname != null)
                strPathname = m_djStudio.CheckUnicodePathname(strPathname, false);
            int nUniqueID = m_djStudio.DJ.DelayedPlaybackListAddItem(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), strPathname, nDelay,
                                                                     nStartPos, nEndPos, nLoopCount, nFadeInLength, nFadeOutLength);
            // A negative result becomes the stored error: -5 would be stored as
            // (enumErrorCodes)-5. A result of 0 or any positive ID resets m_errorLast to
            // ERR_NOERROR.
            m_djStudio.m_errorLast = nUniqueID < 0 ? (enumErrorCodes)nUniqueID : enumErrorCodes.ERR_NOERROR;
            return nUniqueID;
        }

        public int ListAddItemByDate(Int16 nPlayerIndex, string strPathname, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSecond)
        {
            // Zero defaults for the range, loop count and fades, as in the relative-delay
            // overloads.
            return ListAddItemByDate(nPlayerIndex, strPathname, nYear, nMonth, nDay, nHour, nMinute, nSecond, 0, 0, 0, 0, 0);
        }

        public int ListAddItemByDate(Int16 nPlayerIndex, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSecond)
        {
            // The no-pathname form, which passes null on to the full overload.
            return ListAddItemByDate(nPlayerIndex, null, nYear, nMonth, nDay, nHour, nMinute, nSecond, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// The date and time are local; one already gone plays at once, and one that is no date
        /// gives ERR_VALUE_OUT_OF_RANGE.
        /// </summary>
        public int ListAddItemByDate(Int16 nPlayerIndex, string strPathname, int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSecond, int nStartPos, int nEndPos, int nLoopCount, int nFadeInLength, int nFadeOutLength)
        {
            double fDelay;
            try
            {
                // The DateTime constructor throws ArgumentOutOfRangeException when the values form
                // no valid date, such as month 13 or 31 February. Subtracting DateTime.Now gives
                // the delay in milliseconds.
                fDelay = (new DateTime(nYear, nMonth, nDay, nHour, nMinute, nSecond) - DateTime.Now).TotalMilliseconds;
            }
            catch (ArgumentOutOfRangeException)
            {
                // Returns the error code cast to int, in the same place where an item ID would
                // otherwise be returned.
                m_djStudio.m_errorLast = enumErrorCodes.ERR_VALUE_OUT_OF_RANGE;
                return (int)m_djStudio.m_errorLast;
            }
            // The delay is clamped to 0..int.MaxValue before the int cast. A time 90 s ahead gives
            // 90000, a time 10 s past gives -10000 and so 0, and anything beyond about 24.8 days
            // gives 2147483647.
            return ListAddItem(nPlayerIndex, strPathname, (int)Math.Max(0, Math.Min(fDelay, int.MaxValue)), nStartPos, nEndPos, nLoopCount, nFadeInLength, nFadeOutLength);
        }

        public int ListGetCount()
        {
            return m_djStudio.DJ.DelayedPlaybackListGetCount();
        }

        public void ListRemoveAll()
        {
            // No result is reported, and m_errorLast is left as it was.
            m_djStudio.DJ.DelayedPlaybackListRemoveAll();
        }

        public enumErrorCodes ListRemoveItem(int nFileUniqueID)
        {
            // Removes only the item with this ID and stores the engine's result as the error.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.DelayedPlaybackListRemoveItem(nFileUniqueID);
            return m_djStudio.m_errorLast;
        }
    }
}
