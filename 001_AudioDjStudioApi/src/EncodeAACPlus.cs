using System;
using System.Runtime.InteropServices; 
using System.Text; 

namespace AudioDjStudioApi
{
	/// <summary>
	/// 
	/// --------------------------------------
	/// CLASS: EncodeAACPlus
	/// --------------------------------------
	/// 
	/// Options for creating AAC+ files.
	/// 
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("E0C38CDA-A64D-48e6-BF2D-982B6830CE91"), ProgId("AudioDjStudioApi.EncodeAACPlus")]
	public class EncodeAACPlus : IEncodeAACPlus
	{
		//	methods
		/// <summary>
		/// Constructor - does very little seeing as though your supposed to use the "FormatsMan" etc
		/// </summary>
		public EncodeAACPlus()
		{
			//	defaults - will be written after load
			m_nEncodeMode = enumAacPlusEncodeModes.AACPLUS_ENCODE_MPEG4_HE;
			// The default CBR is 64000. It is in bits per second, going by its size.
			m_nEncodeCBR = 64000; 
			m_strCustomString = "";
		}
		/// <summary>
		/// Used internally to initilize stuff
		/// </summary>
		/// <param name="sender"></param>
		internal void Init(AudioDjStudioApiObj sender)
		{
			// This is required before GetEncodeModesCount or GetEncodeModeDesc, since both go
			// through this owner.
			m_djStudio = sender;
		}

		/// <summary>
		/// Encoding mode for AAC+
		/// </summary>
		public enumAacPlusEncodeModes EncodeMode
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
		/// Set CBR bitrate that encoding will use.
		/// </summary>
		public int CBR 
		{ 
			get 
			{ 
				return m_nEncodeCBR; 
			} 
			set 
			{ 
				m_nEncodeCBR = value; 
			}
		}/// <summary>
		/// Only meaningful if EncodeMode is AACPLUS_ENCODE_CUSTOM. 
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
        }
		
		/// <summary>
		/// get number of encode modes
		/// </summary>
		/// <returns>less than zero on error, else returns number of encode modes</returns>
		public short GetEncodeModesCount()
		{
			// A positive result is the count. A result of zero or less is also the error code that
			// is returned.
			short	nRes = m_djStudio.DJ.GetEncodeModesCount(enumFormatTypes.FORMAT_TYPE_AACPLUS); 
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
			// The buffer length 1024 is passed so the engine stays within szDesc.
			int nRes = m_djStudio.DJ.GetEncodeModeDescDotNet(enumFormatTypes.FORMAT_TYPE_AACPLUS, nEncodeModeIndex, szDesc, 1024); 
			if (nRes == (int) enumErrorCodes.ERR_NOERROR) 
			{ 
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR; 
				string astrResString = new string(szDesc); 
				string strRes = astrResString.Trim(); 
				return (strRes); 
			} 
			else 
			{ 
				// An empty string means failure, and the error code is available in m_errorLast.
				m_djStudio.m_errorLast = (enumErrorCodes)nRes; 
				return ("");
			}
		} 
		private AudioDjStudioApiObj m_djStudio;
		// options
		internal enumAacPlusEncodeModes m_nEncodeMode;
		internal int m_nEncodeCBR;
		/// <summary>
		/// This is used only when EncodeMode is AACPLUS_ENCODE_CUSTOM, and it defaults to an empty
		/// string.
		/// </summary>
		internal string m_strCustomString;
	}
}
