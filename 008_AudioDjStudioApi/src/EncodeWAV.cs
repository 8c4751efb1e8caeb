/*
 * Holds the WAV encode mode, which starts at WAV_ENCODE_PCM_S16, and queries the owner's DJ engine
 * for WAV encode mode counts and descriptions with the constant 1, after Init has supplied the
 * owner.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
	//
	// Settings relate to WAV Encoding Format
	//
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), GuidAttribute("E87DA8BA-A85C-4E91-B3C5-766F594839FB"),
	ProgIdAttribute("AudioDjStudioApi.EncodeWAV.4")]
	public class EncodeWAV : IEncodeWAV
	{
		AudioDjStudioApiObj m_djStudio = null;

		internal enumWavEncodeModes m_nEncodeMode;
		public EncodeWAV()
		{
			m_nEncodeMode = enumWavEncodeModes.WAV_ENCODE_PCM_S16;
		}
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
		}

		public enumWavEncodeModes EncodeMode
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
			Int16 val = m_djStudio.DJ.GetEncodeModesCount(1);
			// Returns the count when it is above zero; otherwise stores the engine's value in
			// m_errorLast and returns it as the error code.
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
			System.Int32 lResult = m_djStudio.DJ.GetEncodeModeDescDotNet(1, nEncodeModeIndex, str_result, 1024);
			// On success the 1024-char buffer is converted and trimmed; otherwise an empty string
			// comes back, with the code in m_errorLast.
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
