/*
 * Holds OPUS encoding settings (the encode mode, downmix mode, bitrate and custom string) and
 * passes encode mode queries to the owner's DJ engine with the constant 21. The outcome of each
 * query is recorded in the owner's m_errorLast.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace AudioDjStudioApi
{
	//
	// Settings relate to OPUS Encoding Format
	//
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), GuidAttribute("7720A085-6695-4C67-BDCC-82B7AF2657F3"),
	ProgIdAttribute("AudioDjStudioApi.EncodeOPUS.4")]
	public class EncodeOPUS : IEncodeOPUS
	{
		AudioDjStudioApiObj m_djStudio = null;
		internal enumOpusEncodeModes m_nEncodeMode;
		internal enumOpusDownmixModes m_nDownmixMode;
		internal int m_nBitrate;
		internal string m_strCustomString;
		/// <summary>
		/// Sets nothing, so every field keeps its default: each enum at its zero value, Bitrate at
		/// 0 and CustomString null rather than empty.
		/// </summary>
		public EncodeOPUS()
		{
		}
		/// <summary>
		/// Gives the query methods the owner they dereference; it has to run before them.
		/// </summary>
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
		}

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


		public Int16 GetEncodeModesCount()
		{
			// A positive count clears the error; zero or less is kept as m_errorLast and returned
			// in place of a count.
			Int16 val = m_djStudio.DJ.GetEncodeModesCount(21);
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
			System.Int32 lResult = m_djStudio.DJ.GetEncodeModeDescDotNet(21, nEncodeModeIndex, str_result, 1024);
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
