using System;
using System.Runtime.InteropServices; 

namespace AudioDjStudioApi
{
	/// <summary>
	/// 
	/// --------------------------------------
	/// CLASS: EncodeFLAC
	/// --------------------------------------
	/// 
	/// Options for creating FLAC files.
	/// 
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("5FEE03AB-AEE6-47D6-9BEE-653AD264DC5E"), ProgId("AudioDjStudioApi.EncodeFLAC")]
	public class EncodeFLAC : IEncodeFLAC
	{
		//	methods
		/// <summary>
		/// Constructor - does very little seeing as though your supposed to use the "FormatsMan" etc
		/// </summary>
        public EncodeFLAC()
		{
			//	defaults - will be written after load
			m_nEncodeMode = enumFLACEncodeModes.FLAC_ENCODE_PCM_S16;
		}
		/// <summary>
		/// Used internally to initilize stuff
		/// </summary>
		/// <param name="sender"></param>
		internal void Init(AudioDjStudioApiObj sender)
		{
			// Init must be called before the query methods, because they go through m_djStudio.
			m_djStudio = sender;
		}

		/// <summary>
		/// How to encode the FLAC file
		/// </summary>
		public enumFLACEncodeModes EncodeMode
		{
			get 
			{ 
				return m_nEncodeMode; 
			}
			set 
			{ 
				m_nEncodeMode = value; 
			}
		}
		
		/// <summary>
		/// get number of encode modes
		/// </summary>
		/// <returns>less than zero on error, else returns number of encode modes</returns>
		public short GetEncodeModesCount()
		{
			// The count and the error share one return value. Only results above zero are counts.
			short	nRes = m_djStudio.DJ.GetEncodeModesCount(enumFormatTypes.FORMAT_TYPE_FLAC); 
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
			// The 1024 passed here must stay equal to the length of szDesc.
			int nRes = m_djStudio.DJ.GetEncodeModeDescDotNet(enumFormatTypes.FORMAT_TYPE_FLAC, nEncodeModeIndex, szDesc, 1024); 
			if (nRes == (int) enumErrorCodes.ERR_NOERROR) 
			{ 
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR; 
				string astrResString = new string(szDesc); 
				string strRes = astrResString.Trim(); 
				return (strRes); 
			} 
			else 
			{ 
				// On failure the result is an empty string, and the reason is kept in m_errorLast.
				m_djStudio.m_errorLast = (enumErrorCodes)nRes; 
				return ("");
			}
		} 

		private AudioDjStudioApiObj m_djStudio;
		// options
		internal enumFLACEncodeModes m_nEncodeMode;
	}
}
