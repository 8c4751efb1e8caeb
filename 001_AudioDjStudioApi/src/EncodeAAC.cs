using System;
using System.Runtime.InteropServices; 

namespace AudioDjStudioApi
{
	/// <summary>
	/// 
    /// --------------------------------------
    /// CLASS: EncodeAAC
    /// --------------------------------------
    /// 
    /// Options for creating AAC files.
    /// 
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0FD4013E-D824-42DC-805B-03CC62A3943E"), ProgId("AudioDjStudioApi.EncodeAAC")]
    public class EncodeAAC : IEncodeAAC
    {
        /// <summary>
        /// Constructor - does very little seeing as though your supposed to use the "FormatsMan" etc
        /// </summary>
        public EncodeAAC()
        {
            //	defaults - will be written after load
            m_nEncodeMode = enumAacEncodeModes.AAC_ENCODE_VBR_QUALITY;
            // Quality runs from 0.0 to 100, so this default is the top of the range.
            m_fQuality = 100.0f;
            m_strCustomString = "";
            // By default the output is not wrapped in an MP4 container.
            m_bWrapInMP4 = false;
        }

        /// <summary>
        /// Used internally to initilize stuff
        /// </summary>
        /// <param name="sender"></param>
        internal void Init(AudioDjStudioApiObj sender)
        {
            // The query methods below need this owner reference and cannot run before Init.
            m_djStudio = sender;
        }
        /// <summary>
		/// What sort of encoding to perform - presets, vbr, etc etc.
		/// </summary>
		public enumAacEncodeModes EncodeMode
		{
			get 
			{ 
				return m_nEncodeMode; 
			}
			set 
			{ 
				m_nEncodeMode = value; 
			}
        }/// <summary>
        /// VBR Quality. Scale is 0.0 (lowest quality) through to 100 (highest quality).
        /// </summary>
        public float Quality
        {
            get
            {
                return m_fQuality;
            }
            set
            {
                m_fQuality = value;
            }
        }/// <summary>
        /// Only meaningful if EncodeMode is AAC_ENCODE_CUSTOM.
        /// </summary>
        public string CustomString
        {
            get
            {
                return m_strCustomString;
            }
            set
            {
                m_strCustomString = value;
            }
        }/// <summary>
        /// Whether to wrap in an MP4 wrapper
        /// 
        /// Allows you to create AAC MP4 (MPEG4) files.
        /// </summary>
        public bool WrapInMP4
        {
            get
            {
                return m_bWrapInMP4;
            }
            set
            {
                m_bWrapInMP4 = value;
            }
        }
		
		/// <summary>
		/// get number of encode modes
		/// </summary>
		/// <returns>less than zero on error, else returns number of encode modes</returns>
		public short GetEncodeModesCount()
		{
			// A positive result is the count. Zero or less is recorded as the last error and
			// returned as it is.
			short	nRes = m_djStudio.DJ.GetEncodeModesCount(enumFormatTypes.FORMAT_TYPE_AAC); 
			if (nRes <= 0) 
			{ 
				m_djStudio.m_errorLast = (enumErrorCodes)nRes;
				return ((short)m_djStudio.m_errorLast); 
			} 
			else 
			{ 
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR; 
				return (nRes); 
			} 
		}
		
		/// <summary>
		/// get a particular encode modes description
		/// </summary>
		/// <param name="nEncodeModeIndex">index you wish to retrieve between 0 and GetEncodeModesCount</param>
		/// <returns>The description string or empty string on error</returns>
		public string GetEncodeModeDesc(short nEncodeModeIndex)
		{
			char[] szDesc = new char[1024]; 
			// The value 1024 must match the length of szDesc, because the engine is told it may
			// fill that many chars.
			int nRes = m_djStudio.DJ.GetEncodeModeDescDotNet(enumFormatTypes.FORMAT_TYPE_AAC, nEncodeModeIndex, szDesc, 1024); 
			if (nRes == (int) enumErrorCodes.ERR_NOERROR) 
			{ 
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR; 
				string astrResString = new string(szDesc); 
				string strRes = astrResString.Trim(); 
				return (strRes); 
			} 
			else 
			{ 
				// On failure the result is an empty string, and the cause is kept in m_errorLast.
				m_djStudio.m_errorLast = (enumErrorCodes)nRes; 
				return ("");
			}
		} 

		private AudioDjStudioApiObj m_djStudio;
        // options
        internal enumAacEncodeModes m_nEncodeMode;
        internal string m_strCustomString;
        /// <summary>
        /// No range check is made here. Values outside 0 to 100 are stored unchanged.
        /// </summary>
        internal float m_fQuality;
        internal bool m_bWrapInMP4;
    }
}
