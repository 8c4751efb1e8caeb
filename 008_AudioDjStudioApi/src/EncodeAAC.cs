/*
 * Stores AAC encoding settings in plain fields and, once Init links it to the owning
 * AudioDjStudioApiObj, asks that object's DJ engine for the number of AAC encode modes and their
 * descriptions. It passes the constant 6 to both queries and records each outcome in the owner's
 * shared m_errorLast.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
	//
	// Settings relate to AAC Encoding Format
	//
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), GuidAttribute("1278502F-A3D4-4F12-9F0F-866B9A45109B"),
	ProgIdAttribute("AudioDjStudioApi.EncodeAAC.4")]
	public class EncodeAAC : IEncodeAAC
	{
		AudioDjStudioApiObj m_djStudio = null;

		internal enumAacEncodeModes m_nEncodeMode;
		internal string m_strCustomString;
		internal float m_fQuality;
		internal bool m_bWrapInMP4;
		public EncodeAAC()
		{
			m_nEncodeMode = enumAacEncodeModes.AAC_ENCODE_VBR_QUALITY;
			m_fQuality = (float)100.0;
			m_strCustomString = "";
			m_bWrapInMP4 = false;
		}
		/// <summary>
		/// Must be called before either query method, since until then m_djStudio is null and those
		/// calls throw NullReferenceException.
		/// </summary>
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
		}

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
		}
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
		public System.Boolean WrapInMP4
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

		public Int16 GetEncodeModesCount()
		{
			Int16 val = m_djStudio.DJ.GetEncodeModesCount(6);
			// A result of zero or less doubles as the error code: -2 sets m_errorLast to
			// (enumErrorCodes)-2 and is returned as -2.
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
			// The buffer and its length go in together; a failure returns an empty string, which
			// only m_errorLast tells apart from a blank description.
			System.Int32 lResult = m_djStudio.DJ.GetEncodeModeDescDotNet(6, nEncodeModeIndex, str_result, 1024);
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
