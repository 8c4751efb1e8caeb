/*
 * Keeps the W64 encode mode, which the empty constructor leaves at its enum's zero value. After
 * Init supplies the owner, it asks the DJ engine for the count and descriptions of W64 encode
 * modes using the constant 15, with results and errors going to the owner's m_errorLast.
 */
using System;
using System.Text;

namespace AudioDjStudioApi
{
	//
	// Settings relate to W64 Encoding Format
	//
	public class EncodeW64
	{
		AudioDjStudioApiObj m_djStudio = null;
		internal enumW64EncodeModes m_nEncodeMode;

		public EncodeW64()
		{
		}
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
		}

		public enumW64EncodeModes EncodeMode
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
			Int16 val = m_djStudio.DJ.GetEncodeModesCount(15);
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
			System.Int32 lResult = m_djStudio.DJ.GetEncodeModeDescDotNet(15, nEncodeModeIndex, str_result, 1024);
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
