/*
 * Holds the FLAC encode mode, which starts at FLAC_ENCODE_PCM_S16, and asks the owner's DJ engine
 * for the count and descriptions of FLAC encode modes, using the constant 19, once Init has
 * supplied the owner.
 */
using System;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), GuidAttribute("48529EFE-628B-4FE6-A59C-D95A89C07DE1"),
	ProgIdAttribute("AudioDjStudioApi.EncodeFLAC.4")]
	public class EncodeFLAC : IEncodeFLAC
	{
		AudioDjStudioApiObj m_djStudio = null;
		internal enumFLACEncodeModes m_nEncodeMode;
		public EncodeFLAC()
		{
			m_nEncodeMode = enumFLACEncodeModes.FLAC_ENCODE_PCM_S16;
		}
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
		}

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

		public Int16 GetEncodeModesCount()
		{
			Int16 val = m_djStudio.DJ.GetEncodeModesCount(19);
			// Success means a count above zero; otherwise the engine's value becomes m_errorLast
			// and is returned, so the return value is either the count or the error code.
			if (val > 0)
			{
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
				return val;
			}
			m_djStudio.m_errorLast = (enumErrorCodes)val;
			return (Int16)m_djStudio.m_errorLast;
		}

		public string GetEncodeModeDesc(Int16 nEncodeModeIndex)
		{
			char[] str_result = new char[1024];
			System.Int32 lResult = m_djStudio.DJ.GetEncodeModeDescDotNet(19, nEncodeModeIndex, str_result, 1024);
			if (lResult == (int)enumErrorCodes.ERR_NOERROR)
			{
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
				return AudioDjStudioApiObj.BufferToString(str_result).Trim();
			}
			m_djStudio.m_errorLast = (enumErrorCodes)lResult;
			return "";
		}
	}
}
