/*
 * Carries OGG encoding settings and forwards encode mode queries to the owner's DJ engine using
 * the constant 4. The defaults select OGG_ENCODE_BITRATE, with Bitrate and ResampleFrequency at -1
 * and Quality at 3. CustomString, Downmix and ResampleFrequency are hidden from editor completion
 * but still read and write their fields.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace AudioDjStudioApi
{
	//
	// Settings relate to OGG Encoding Format
	//
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), GuidAttribute("F7E88DBD-3391-499E-9D2B-52EA499A9B99"),
	ProgIdAttribute("AudioDjStudioApi.EncodeOGG.4")]
	public class EncodeOGG : IEncodeOGG
	{
		AudioDjStudioApiObj m_djStudio = null;

		internal enumOggEncodeModes m_nEncodeMode;
		internal float m_fQuality;
		internal int m_nBitrate;
		internal string m_strCustomString;
		internal bool m_bDownmix;
		internal int m_nResampleFrequency;
		public EncodeOGG()
		{
			m_nEncodeMode = enumOggEncodeModes.OGG_ENCODE_BITRATE;
			m_fQuality = 3;
			m_nBitrate = -1;
			m_strCustomString = "";
			m_bDownmix = false;
			m_nResampleFrequency = -1;
		}
		/// <summary>
		/// Sets the owner whose DJ engine and m_errorLast the query methods use; calling those
		/// methods earlier throws NullReferenceException on the null m_djStudio.
		/// </summary>
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
		}

		public enumOggEncodeModes EncodeMode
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
		public int Bitrate
		{
			get
			{
				return m_nBitrate;
			}
			set
			{
				m_nBitrate = value;
			}
		}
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
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Downmix
		{
			get
			{
				return m_bDownmix;
			}
			set
			{
				m_bDownmix = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int ResampleFrequency
		{
			get
			{
				return m_nResampleFrequency;
			}
			set
			{
				m_nResampleFrequency = value;
			}
		}

		public Int16 GetEncodeModesCount()
		{
			Int16 val = m_djStudio.DJ.GetEncodeModesCount(4);
			// A count above zero means success; for a result of -1 the method sets m_errorLast to
			// (enumErrorCodes)-1 and returns -1.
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
			System.Int32 lResult = m_djStudio.DJ.GetEncodeModeDescDotNet(4, nEncodeModeIndex, str_result, 1024);
			// Converts the filled 1024-char buffer with BufferToString and trims it; on any other
			// result the description is empty.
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
