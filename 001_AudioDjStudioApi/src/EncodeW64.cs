using System;

namespace AudioDjStudioApi
{
	/// <summary>
	/// 
	/// --------------------------------------
	/// CLASS: EncodeW64
	/// --------------------------------------
	/// 
	/// Options for creating W64 files.
	/// 
	/// </summary>
	public class EncodeW64 
	{
		/// <summary>
		/// Constructor - does very little
		/// </summary>
		public EncodeW64()
		{
		}
		/// <summary>
		/// Used internally to initilize stuff
		/// </summary>
		/// <param name="sender"></param>
		internal void Init(AudioDjStudioApiObj sender)
		{
			// This is the only place m_djStudio is set, so Init must come before any query.
			m_djStudio = sender;
		}

		/// <summary>
		/// How to encode the file
		/// </summary>
		public enumW64EncodeModes EncodeMode
		{
			get 
			{ 
				// The constructor sets nothing, so the mode holds the enum's default value until
				// it is loaded or set.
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
			// A positive result is the count. Zero or less becomes both the returned value and
			// m_errorLast.
			short	nRes = m_djStudio.DJ.GetEncodeModesCount(enumFormatTypes.FORMAT_TYPE_W64); 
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
			// szDesc and the length argument must stay the same size.
			int nRes = m_djStudio.DJ.GetEncodeModeDescDotNet(enumFormatTypes.FORMAT_TYPE_W64, nEncodeModeIndex, szDesc, 1024); 
			if (nRes == (int) enumErrorCodes.ERR_NOERROR) 
			{ 
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR; 
				string astrResString = new string(szDesc); 
				string strRes = astrResString.Trim(); 
				return (strRes); 
			} 
			else 
			{ 
				// An empty string means failure, and the code is stored on the owner.
				m_djStudio.m_errorLast = (enumErrorCodes)nRes; 
				return ("");
			}
		} 

		private AudioDjStudioApiObj m_djStudio;
		// options
		internal enumW64EncodeModes m_nEncodeMode;
	}
}
