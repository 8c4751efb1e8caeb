using System;
using System.Runtime.InteropServices; 
using System.ComponentModel;

namespace AudioDjStudioApi
{
	/// <summary>
	/// 
	/// ------------------------------------
	/// CLASS: EncodeOPUS
	/// ------------------------------------
	/// 
	/// Options for creating OPUS files.
	/// 
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("9BB9B827-71E1-4203-9496-4479CEF16682"), ProgId("AudioDjStudioApi.EncodeOPUS")]
	public class EncodeOPUS : IEncodeOPUS
	{
		//	methods
		/// <summary>
		/// Used internally to initilize
		/// </summary>
		/// <param name="sender"></param>
		internal void Init(AudioDjStudioApiObj sender)
		{
			// This class has no explicit constructor, so every option starts at its language
			// default until it is loaded or set.
			m_djStudio = sender;
		}
		/// <summary>
		/// Specify preset, or custom.
		/// </summary>
		public enumOpusEncodeModes EncodeMode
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
		/// Bitrate to use when encoding.
		/// </summary>
		public int Bitrate
		{
			// This starts at 0, not -1 as in the other formats, because no constructor sets it.
			get 
			{ 
				return m_nBitrate; 
			}
			set 
			{ 
				m_nBitrate = value; 
			}
		}/// <summary>
		/// Only meaningful if EncodeMode is OPUS_ENCODE_CUSTOM.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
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
		/// This has no summary and is hidden from the editor, but it is stored like the other
		/// options.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public enumOpusDownmixModes DownmixMode
		{
			get 
			{ 
				return m_nDownmixMode; 
			}
			set 
			{ 
				m_nDownmixMode = value; 
			}
		}

		/// <summary>
		/// get number of encode modes
		/// </summary>
		/// <returns>less than zero on error, else returns number of encode modes</returns>
		public short GetEncodeModesCount()
		{
			// A positive result is the count. Zero or less becomes the returned error and
			// m_errorLast.
			short	nRes = m_djStudio.DJ.GetEncodeModesCount(enumFormatTypes.FORMAT_TYPE_OPUS); 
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
			// The length passed here must equal the size of szDesc.
			int nRes = m_djStudio.DJ.GetEncodeModeDescDotNet(enumFormatTypes.FORMAT_TYPE_OPUS, nEncodeModeIndex, szDesc, 1024); 
			if (nRes == (int) enumErrorCodes.ERR_NOERROR) 
			{ 
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR; 
				string astrResString = new string(szDesc); 
				string strRes = astrResString.Trim(); 
				return (strRes); 
			} 
			else 
			{ 
				// The result on failure is an empty string, and the code is stored for the caller
				// to read.
				m_djStudio.m_errorLast = (enumErrorCodes)nRes; 
				return ("");
			}
		} 
		private AudioDjStudioApiObj m_djStudio;
		// options
		internal enumOpusEncodeModes m_nEncodeMode;
		internal enumOpusDownmixModes m_nDownmixMode;
		internal int m_nBitrate;
		internal string m_strCustomString;
	}
}
