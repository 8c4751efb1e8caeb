/*
 * Holds MP3 encoding settings and passes queries to the owner's DJ engine. The defaults are the
 * MP3_PRESET_STANDARD preset under MP3_ENCODE_PRESETS, with CBR and ABR at -1. Besides the encode
 * mode list, fetched with the constant 2, it exposes two pairs of bitrate lookups: one pair keyed
 * by input device and format index, the other by a frequency. Each pair has a count call and an
 * indexed read, and every call leaves its outcome in the owner's shared m_errorLast.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace AudioDjStudioApi
{
	//
	// Settings relate to MP3 Encoding Format
	//
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), GuidAttribute("77C3B5F1-6903-47D0-B7AB-CA3CC077BE71"),
	ProgIdAttribute("AudioDjStudioApi.EncodeMP3.4")]
	public class EncodeMP3 : IEncodeMP3
	{
		AudioDjStudioApiObj m_djStudio = null;

		internal enumMp3EncodeModes m_nEncodeMode;
		internal enumMp3EncodePresets m_nPreset;
		internal int m_nCBR;
		internal int m_nABR;
		internal string m_strCustomString;
		internal bool m_bDownmix;
		public EncodeMP3()
		{
			m_nEncodeMode = enumMp3EncodeModes.MP3_ENCODE_PRESETS;
			m_nPreset = enumMp3EncodePresets.MP3_PRESET_STANDARD;
			m_nABR = -1;
			m_nCBR = -1;
			m_bDownmix = false;
			m_strCustomString = "";
		}
		/// <summary>
		/// Needed before any query method, because all of them go through m_djStudio.
		/// </summary>
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
		}

		public enumMp3EncodeModes EncodeMode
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
				return m_nCBR;
			}
			set
			{
				m_nCBR = value;
			}
		}
		public enumMp3EncodePresets Preset
		{
			get
			{
				return m_nPreset;
			}
			set
			{
				m_nPreset = value;
			}
		}
		public int ABR
		{
			get
			{
				return m_nABR;
			}
			set
			{
				m_nABR = value;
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

		public Int16 GetEncodeModesCount()
		{
			Int16 val = m_djStudio.DJ.GetEncodeModesCount(2);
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
			System.Int32 lResult = m_djStudio.DJ.GetEncodeModeDescDotNet(2, nEncodeModeIndex, str_result, 1024);
			if (lResult == (int)enumErrorCodes.ERR_NOERROR)
			{
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
				return AudioDjStudioApiObj.BufferToString(str_result).Trim();
			}
			m_djStudio.m_errorLast = (enumErrorCodes)lResult;
			return "";
		}

		/// <summary>
		/// Counts the bitrates the engine reports for the given input device and format index; a
		/// count above zero clears m_errorLast, and any other value is stored there and returned.
		/// </summary>
		public Int16 GetLameEncodingBitratesCount(Int16 nInputDevice, Int16 nFormatIndex)
		{
			Int16 val = m_djStudio.DJ.GetEncodingMp3BitratesCount(nInputDevice, nFormatIndex);
			if (val > 0)
			{
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
				return val;
			}
			m_djStudio.m_errorLast = (enumErrorCodes)val;
			return (Int16)m_djStudio.m_errorLast;
		}
		public Int32 GetLameEncodingBitrate(Int16 nInputDevice, Int16 nFormatIndex, Int16 nBitrateIndex)
		{
			// Reads one bitrate by index for the same device and format pair. The Int32 return
			// carries either the positive bitrate or, when the engine gives zero or less, that
			// value as the error code; for example, 0 stores (enumErrorCodes)0 and returns 0.
			Int32 val = m_djStudio.DJ.GetEncodingMp3Bitrate(nInputDevice, nFormatIndex, nBitrateIndex);
			if (val > 0)
			{
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
				return val;
			}
			m_djStudio.m_errorLast = (enumErrorCodes)val;
			return (Int32)m_djStudio.m_errorLast;
		}

		/// <summary>
		/// Frequency-keyed counterpart of GetLameEncodingBitratesCount, with the same handling of
		/// results of zero or less.
		/// </summary>
		public Int16 GetLameEncodingBitratesCountEx(Int32 nFrequency)
		{
			Int16 val = m_djStudio.DJ.GetEncodingMp3BitratesCountEx(nFrequency);
			if (val > 0)
			{
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
				return val;
			}
			m_djStudio.m_errorLast = (enumErrorCodes)val;
			return (Int16)m_djStudio.m_errorLast;
		}
		/// <summary>
		/// Frequency-keyed counterpart of GetLameEncodingBitrate; a positive value is the bitrate,
		/// and anything else is the stored error code.
		/// </summary>
		public Int32 GetLameEncodingBitrateEx(Int32 nFrequency, Int16 nBitrateIndex)
		{
			Int32 val = m_djStudio.DJ.GetEncodingMp3BitrateEx(nFrequency, nBitrateIndex);
			if (val > 0)
			{
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR;
				return val;
			}
			m_djStudio.m_errorLast = (enumErrorCodes)val;
			return (Int32)m_djStudio.m_errorLast;
		}
	}
}
