/*
 * Keeps AACPlus encoding settings, which default to AACPLUS_ENCODE_MPEG4_HE with a CBR value of
 * 64000 and an empty custom string, and forwards mode queries to the owner's DJ engine with the
 * constant 22. Each query sets the owner's m_errorLast, to ERR_NOERROR on success or to the
 * engine's result otherwise.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
	//
	// Settings relate to AACPlus Encoding Format
	//
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), GuidAttribute("2ACC38D0-8967-45a8-8273-2706B2AF8B19"),
	ProgIdAttribute("AudioDjStudioApi.EncodeAACPlus.4")]
	public class EncodeAACPlus : IEncodeAACPlus
	{
		AudioDjStudioApiObj m_djStudio = null;
		internal enumAacPlusEncodeModes m_nEncodeMode;
		internal int m_nEncodeCBR;
		internal string m_strCustomString;
		public EncodeAACPlus()
		{
			m_nEncodeMode = enumAacPlusEncodeModes.AACPLUS_ENCODE_MPEG4_HE;
			m_nEncodeCBR = 64000;
			m_strCustomString = "";
		}
		/// <summary>
		/// Links this object to its owner; the query methods dereference m_djStudio and so depend
		/// on this having run first.
		/// </summary>
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
		}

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
		}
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
		}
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

		public Int16 GetEncodeModesCount()
		{
			Int16 val = m_djStudio.DJ.GetEncodeModesCount(22);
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
			System.Int32 lResult = m_djStudio.DJ.GetEncodeModeDescDotNet(22, nEncodeModeIndex, str_result, 1024);
			// Only an exact ERR_NOERROR result reads the 1024-char buffer, through BufferToString
			// and Trim; any other result leaves the buffer unread and yields an empty string.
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
