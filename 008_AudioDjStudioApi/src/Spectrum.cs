using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Drawing;


namespace AudioDjStudioApi
{
    /// <summary>
    /// COM-visible wrapper that exposes the basic spectrum feedback of each player. Every call
    /// forwards to the owning AudioDjStudioApiObj, so Init must run before any member is used;
    /// until then m_djStudio is null and every member throws a NullReferenceException.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("64B3B783-4831-4F50-955C-0804AB7B292A")]
    [ProgId("AudioDjStudioApi.Spectrum.4")]
    [ComVisible(true)]
    public class Spectrum : ISpectrum
    {
        /// <summary>
        /// Owning API object, set once by Init. This class keeps no spectrum state of its own;
        /// every value is read from or written to the engine on each call.
        /// </summary>
        AudioDjStudioApiObj m_djStudio;

        /// <summary>
        /// Public parameterless constructor so COM clients can instantiate the class through its
        /// ProgId. The instance stays unusable until Init attaches it to an API object.
        /// </summary>
        public Spectrum() { }

        /// <summary>
        /// Attaches this wrapper to the API object whose engine and player mapping it uses. Calling
        /// it again simply rebinds the wrapper to the new sender.
        /// </summary>
        internal void Init(AudioDjStudioApiObj sender)
        {
            m_djStudio = sender;
        }

        ///
        /// <summary>
        /// gets the color of the background rectangle for the spectrum
        /// </summary>
        public Color get_ColorBackground(Int16 nPlayerIndex)
        {
            // The colour getters and setters share a single feedback settings block. A fresh
            // struct is filled by the engine for the mapped player before any field is read.
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);
            int r, g, b;
            // GetRGB reports failure by returning false, and the caller then receives Color.Empty
            // rather than black. Callers must check IsEmpty and must not compare the result with
            // Color.Black.
            if (!m_djStudio.GetRGB(settings.colorBackground, out r, out g, out b))
            {
                return Color.Empty;
            }

            // Alpha is forced to 255 because the engine stores only RGB. A colour set with partial
            // transparency therefore reads back fully opaque.
            return System.Drawing.Color.FromArgb(255, r, g, b);
        }

        ///
        /// <summary>
        /// sets the color of the background rectangle for the spectrum
        /// </summary>
        public void set_ColorBackground(Int16 nPlayerIndex, Color color)
        {
            // Read-modify-write: the whole settings block is fetched first so that only
            // colorBackground changes. Writing a fresh struct would reset bands, peaks, zoom and
            // the other colours to zero.
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);

            // Only the RGB content that ColorToInt encodes reaches the engine, so any alpha passed
            // here is not preserved on the way back.
            settings.colorBackground = m_djStudio.ColorToInt(color);

            // The player index is mapped again here rather than reused from the read. Both calls
            // must resolve to the same internal player, or the settings of one player would be
            // copied onto another.
            m_djStudio.SetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);
        }


        ///
        /// <summary>
        /// gets the color the peaks bar for the spectrum
        /// </summary>
        public Color get_ColorPeaks(Int16 nPlayerIndex)
        {
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);
            int r, g, b;
            if (!m_djStudio.GetRGB(settings.colorPeaks, out r, out g, out b))
            {
                return Color.Empty;
            }

            return System.Drawing.Color.FromArgb(255, r, g, b);
        }

        ///
        /// <summary>
        /// sets the color the peaks bar for the spectrum
        /// </summary>
        public void set_ColorPeaks(Int16 nPlayerIndex, Color color)
        {
            // Same read-modify-write as set_ColorBackground, so the other fields of the block keep
            // their current values.
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);

            settings.colorPeaks = m_djStudio.ColorToInt(color);

            m_djStudio.SetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);
        }

        ///
        /// <summary>
        /// gets the color the bands bar for the spectrum
        /// </summary>
        public Color get_ColorBands(Int16 nPlayerIndex)
        {
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);
            int r, g, b;
            if (!m_djStudio.GetRGB(settings.colorBands, out r, out g, out b))
            {
                return Color.Empty;
            }

            return System.Drawing.Color.FromArgb(255, r, g, b);
        }

        ///
        /// <summary>
        /// sets the color the bands bar for the spectrum
        /// </summary>
        public void set_ColorBands(Int16 nPlayerIndex, Color color)
        {
            // Same read-modify-write pattern; only colorBands is replaced before the block is
            // written back.
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);

            settings.colorBands = m_djStudio.ColorToInt(color);

            m_djStudio.SetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);
        }

        ///
        /// <summary>
        /// gets the width of each band in the spectrum
        /// </summary>
        public Int16 get_BandsWidth(Int16 nPlayerIndex)
        {
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);

            // Returned exactly as the engine stores it. No range is checked on either read or
            // write.
            return settings.nBandsWidth;
        }

        ///
        /// <summary>
        /// sets the width of each band in the spectrum
        /// </summary>
        public void set_BandsWidth(Int16 nPlayerIndex, Int16 nBandsWidth)
        {
            // Width is written unvalidated; any range limit is left to the engine.
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);

            settings.nBandsWidth = nBandsWidth;

            m_djStudio.SetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);
        }

        ///
        /// <summary>
        /// determines whether the bands are displayed with peaks or not
        /// </summary>
        public Boolean get_HasPeaks(Int16 nPlayerIndex)
        {
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);

            // Any non-zero value counts as true, so the check does not depend on the engine using
            // exactly 1.
            if (settings.bHasPeaks == 0)
                return false;

            return true;
        }

        ///
        /// <summary>
        /// determines whether to display the bands with peaks or not
        /// </summary>
        public void set_HasPeaks(Int16 nPlayerIndex, Boolean bHasPeaks)
        {
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);

            // Stored as a 16-bit 0/1 flag to match the Int16 field layout of the native struct.
            settings.bHasPeaks = (Int16)(bHasPeaks ? 1 : 0);

            m_djStudio.SetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);
        }

        ///
        /// <summary>
        /// gets the spectrum zoom percentage 
        /// </summary>
        ///
        /// <remarks>
        /// the zoom is expressed in percents (from 100 to 400)
        /// </remarks>
        public Int16 get_ZoomPerc(Int16 nPlayerIndex)
        {
            // The documented range of 100 to 400 is not enforced on either the read or the write
            // path.
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);

            return settings.nZoomPerc;
        }

        ///
        /// <summary>
        /// sets the spectrum zoom percentage 
        /// </summary>
        ///
        /// <remarks>
        /// the zoom is expressed in percents (from 100 to 400)
        /// </remarks>
        public void set_ZoomPerc(Int16 nPlayerIndex, Int16 nZoomPerc)
        {
            JalteBex.SPECTR_PARAMS_DESC settings = new JalteBex.SPECTR_PARAMS_DESC();
            m_djStudio.GetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);

            // No clamping happens here. A value outside 100 to 400 reaches the engine unchanged,
            // and the behaviour for such a value is decided there.
            settings.nZoomPerc = nZoomPerc;

            m_djStudio.SetConfigFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref settings);
        }

        ///
        /// <summary>
        /// gets whether the spectrum uses logarithmic or linear scale
        /// </summary>
        public Boolean get_UseLogarithmic(Int16 nPlayerIndex)
        {
            // Starts as false, so linear scale is reported if the engine leaves the flag
            // untouched.
            bool logarithmic = false;
            // Unlike the colour properties, the scale is stored outside the feedback settings
            // block and goes through its own engine call.
            m_djStudio.DJ.SpectrumUseLogarithmicGet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), ref logarithmic);
            return logarithmic;
        }

        ///
        /// <summary>
        /// sets whether the spectrum should use logarithmic or linear scale
        /// </summary>
        public void set_UseLogarithmic(Int16 nPlayerIndex, Boolean bUseUseLogarithmic)
        {
            m_djStudio.DJ.SpectrumUseLogarithmicSet(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), bUseUseLogarithmic);
        }

        ///
        /// <summary>
        /// create the specific external and internal windows in order to display the spectrum
        ///
        /// <para>you can either show your own feedback or let DJ-STUDIO showing it</para>
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="hWndTarget">
        /// handle of the parent window
        /// </param>
        ///
        /// <returns>
        /// an zero if success else if failure :
        /// 
        ///		-2	==> ERR_NO_INSTALLED_PLAYER
		///		-3	==> ERR_INDEX_ARGUMENT
		///		-69	==> ERR_DEVICE_NOT_EXIST
		///		-79	==> ERR_CANT_CREATE_FEEDBACK
		///		-78	==> ERR_INVALID_WINDOW
        /// </returns>
        public enumErrorCodes Create(Int16 nPlayerIndex, IntPtr hWndTarget)
        {
            // Unlike SpectrumEnh.Create, this method does no managed check of the window handle.
            // Validating hWndTarget and reporting ERR_INVALID_WINDOW is left to CreateFeedback.
            return m_djStudio.CreateFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_SPECTRUM, hWndTarget);
        }


        ///
        /// <summary>
        /// create the specific external and internal windows in order to display the spectrum
        ///
        /// <para>you can either show your own feedback or let DJ-STUDIO showing it</para>
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="hWndParent">
        /// handle of the parent window
        /// </param>
        ///
        /// <param name="nLeft">
        /// Specifies the position of the left edge of the feeback window within hWndParent 
        /// </param>
        ///
        /// <param name="nTop">
        /// Specifies the position of the top of the feedback window within hWndParent 
        /// </param>
        ///
        /// <param name="nWidth">
        /// Specifies the width, in pixels, of the feedback window
        /// </param>
        ///
        /// <param name="nHeight">
        /// Specifies the height, in pixels, of the feedback window
        /// </param>
        ///
        /// <returns>
        /// an zero if success else if failure :
        /// 
        ///		-2	==> ERR_NO_INSTALLED_PLAYER
        ///		-3	==> ERR_INDEX_ARGUMENT
        ///		-69	==> ERR_DEVICE_NOT_EXIST
        ///		-79	==> ERR_CANT_CREATE_FEEDBACK
        ///		-78	==> ERR_INVALID_WINDOW
        /// </returns>
        public enumErrorCodes CreateNew(Int16 nPlayerIndex, IntPtr hWndParent, int nLeft, int nTop, int nWidth, int nHeight)
        {
            // Creates the feedback window as a child placed at the given rectangle inside
            // hWndParent. The rectangle is passed on without checks.
            return m_djStudio.CreateFeedbackEx(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_SPECTRUM, hWndParent, nLeft, nTop, nWidth, nHeight);
        }

        ///
        /// <summary>
        /// resize the spectrum feedback
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="nWidth">
        /// [in] new width
        /// </param>
        ///
        /// <param name="nHeight">
        /// [in] new height
        /// </param>
        ///
        /// <returns>
        /// an zero if success else if failure :
        /// 
        ///		-2	==> ERR_NO_INSTALLED_PLAYER
        ///		-3	==> ERR_INDEX_ARGUMENT
        ///		-69	==> ERR_DEVICE_NOT_EXIST
        ///		-99	==> ERR_FEEDBACK_NOT_CREATED
        /// </returns>
        public enumErrorCodes Resize(Int16 nPlayerIndex, int nWidth, int nHeight)
        {
            // This computes the internal index inline as m_nFirstPlayerID plus nPlayerIndex
            // instead of calling GetInternalPlayerIndex. The sum is truncated to short.
            return m_djStudio.ResizeFeedback((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), enumFeedbacks.FBK_SPECTRUM, nWidth, nHeight);
        }

        ///
        /// <summary>
        /// show or hide the spectrum feedback
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] 0-based index
        /// </param>
        ///
        /// <param name="bShow">
        /// sets whether the spectrum feedback is visible or not
        /// </param>
        ///
        /// <returns>
        /// an zero if success else if failure :
        /// 
        ///		-2	==> ERR_NO_INSTALLED_PLAYER
        ///		-3	==> ERR_INDEX_ARGUMENT
        ///		-69	==> ERR_DEVICE_NOT_EXIST
        ///		-99	==> ERR_FEEDBACK_NOT_CREATED
        /// </returns>
        public enumErrorCodes Show(Int16 nPlayerIndex, Boolean bShow)
        {
            // Fails with ERR_FEEDBACK_NOT_CREATED if Create or CreateNew has not run for this
            // player.
            return m_djStudio.ShowFeedback(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_SPECTRUM, bShow);
        }

        ///
        /// <summary>
        /// change the target window handle
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="hWndTarget">
        /// [in] new pointer on target  window
        /// </param>
        ///
        /// <returns>
        /// an zero if success else if failure :
        /// 
        ///		-2	==> ERR_NO_INSTALLED_PLAYER
        ///		-3	==> ERR_INDEX_ARGUMENT
        ///		-69	==> ERR_DEVICE_NOT_EXIST
        ///		-99	==> ERR_FEEDBACK_NOT_CREATED
        /// </returns>
        public enumErrorCodes SetHwnd(Int16 nPlayerIndex, IntPtr hWndTarget)
        {
            // Re-targets a feedback that already exists. It does not create one.
            return m_djStudio.SetFeedbackHwnd(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_SPECTRUM, hWndTarget);
        }

        ///
        /// <summary>
        /// gets the values of all the bands of the spectrum
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="tableValues">
        /// [in] Array with nTableLength elements.
        /// @attention The calling application must not attempt to create or delete this array.
        /// The array values will not be valid once the function has returned, use a pointer and not a reference.
        /// </param>
        ///
        /// <param name="nTableLength">
        /// [in] number of bands contained in the array, this value must be conform to the number of bands of the spectrum
        /// </param>
        ///
        /// <returns>
        /// an zero if success else if failure :
        /// 
        ///		- -2	==> ERR_NO_INSTALLED_PLAYER
        ///		- -3	==> ERR_INDEX_ARGUMENT
        ///		- -69	==> ERR_DEVICE_NOT_EXIST
        ///		- -99	==> ERR_FEEDBACK_NOT_CREATED
        /// </returns>
        public enumErrorCodes GetTable(Int16 nPlayerIndex, Int16[] tableValues, int nTableLength)
        {
            // The caller owns the array and passes its length. nTableLength should match the
            // current band count set through SetNumberOfBands.
            return m_djStudio.GetSpectrumTable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), tableValues, nTableLength);
        }

        /// <summary>
        /// Pointer overload kept for native callers and hidden from IntelliSense. The buffer behind
        /// the pointer must hold at least nTableLength Int16 values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes GetTable(Int16 nPlayerIndex, IntPtr tableValues, int nTableLength)
        {
            return m_djStudio.GetSpectrumTable(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), tableValues, nTableLength);
        }

        ///
        /// <summary>
        /// sets the wallpaper picture of the spectrum background
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="strPathname">
        /// [in] an absolute pathname that contains the wallpaper picture you wish to display in the background
        /// </param>
        ///
        /// <returns>
        /// zero if success else if failure :
        //		-2	==> ERR_NO_INSTALLED_PLAYER
        //		-3	==> ERR_INDEX_ARGUMENT
        //		-69	==> ERR_DEVICE_NOT_EXIST
        //		-99	==> ERR_FEEDBACK_NOT_CREATED
        /// </returns>
        public enumErrorCodes SetBackPictureFromFile(Int16 nPlayerIndex, String strPathname)
        {
            // The path is passed through CheckUnicodePathname before it reaches the engine, and
            // the result replaces the caller's string.
            strPathname = m_djStudio.CheckUnicodePathname(strPathname, false);
            // The internal index is computed inline as in Resize, not through
            // GetInternalPlayerIndex.
            return m_djStudio.SetFeedbackBackPictureFromFile((Int16)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), enumFeedbacks.FBK_SPECTRUM, strPathname);
        }

        ///
        /// <summary>
        /// sets the wallpaper picture of the spectrum background
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="hBitmap">
        /// [in] handle of a GDI+ bitmap
        /// </param>
        ///
        /// <returns>
        /// zero if success else if failure :
        //		-2	==> ERR_NO_INSTALLED_PLAYER
        //		-3	==> ERR_INDEX_ARGUMENT
        //		-69	==> ERR_DEVICE_NOT_EXIST
        //		-99	==> ERR_FEEDBACK_NOT_CREATED
        /// </returns>
        public enumErrorCodes SetBackPictureFromHandle(Int16 nPlayerIndex, IntPtr hBitmap)
        {
            // The bitmap handle stays owned by the caller. This method only forwards it to the
            // engine.
            return m_djStudio.SetFeedbackBackPictureFromHandle(m_djStudio.GetInternalPlayerIndex(nPlayerIndex), enumFeedbacks.FBK_SPECTRUM, hBitmap);
        }

        ///
        /// <summary>
        /// sets the number of bands of the spectrum
        /// </summary>
        ///
        /// <param name="nPlayerIndex">
        /// [in] player index started from 0
        /// </param>
        ///
        /// <param name="nBands"> 
        /// [in] number of bands
        /// </param>
        ///
        /// <returns>
        /// an zero if success else if failure :
        /// 
        ///		-2	==> ERR_NO_INSTALLED_PLAYER
        ///		-3	==> ERR_INDEX_ARGUMENT
        /// </returns>
        public enumErrorCodes SetNumberOfBands(short nPlayerIndex, Int16 nBands)
        {
            // Unlike the property setters, this updates m_errorLast, so the last error reflects
            // this call.
            m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.SetSpectrumNumberOfBands((short)(m_djStudio.m_nFirstPlayerID + nPlayerIndex), nBands);
            return m_djStudio.m_errorLast;
        }
    }
}
