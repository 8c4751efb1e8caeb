/*
 * Holds the WMA export settings and passes WMA capability queries to the engine, reached through
 * the owning AudioDjStudioApiObj. Init must run first, because every query method dereferences
 * m_djStudio and, through it, DJ. Count and value queries pass the raw engine result through
 * Checked, which records the outcome in the owner's m_errorLast. The string queries fill a
 * 1024-char buffer, store the raw result themselves and treat only 0 as success. The four settings
 * properties are plain storage and check nothing.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace AudioDjStudioApi
{
	//
	// Settings relate to WMA Encoding Format
	//
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), GuidAttribute("6FBD8ACE-2988-45C8-B201-41F5A0D3D5BF"),
	ProgIdAttribute("AudioDjStudioApi.EncodeWMA.4")]
	public class EncodeWMA : IEncodeWMA
	{
		/// <summary>
		/// Stays null until Init is called, so any query method used before then throws
		/// NullReferenceException.
		/// </summary>
		AudioDjStudioApiObj m_djStudio = null;

		// Read by AudioDjStudioApiObj.ExportToFileInternal, which casts each one to short.
		internal enumWmaEncodeModes m_nEncodeMode;
		/// <summary>
		/// No range is enforced on this or the next two fields; any int the caller assigns is kept
		/// as given.
		/// </summary>
		internal int m_nQuality;
		internal int m_nCBR;
		internal int m_nProfile;
		public EncodeWMA()
		{
		}
		/// <summary>
		/// Calling Init again replaces the owner, so errors from later queries are recorded on the
		/// new one.
		/// </summary>
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
		}

		public enumWmaEncodeModes EncodeMode
		{
			get { return m_nEncodeMode; }
			set { m_nEncodeMode = value; }
		}
		public int CBR
		{
			get { return m_nCBR; }
			set { m_nCBR = value; }
		}
		public int Quality
		{
			get { return m_nQuality; }
			set { m_nQuality = value; }
		}
		public int Profile
		{
			get { return m_nProfile; }
			set { m_nProfile = value; }
		}

		/// <summary>
		/// A positive engine result is a count or a value; anything else is an error code, kept as
		/// the last error and returned as it is.
		/// </summary>
		private int Checked(int val)
		{
			// Zero also maps to ERR_NOERROR, since (enumErrorCodes)0 is that member. Example: 12
			// records ERR_NOERROR and returns 12, and -3 records ERR_INDEX_ARGUMENT and returns
			// -3. A negative code with no member is stored as an unnamed enum value.
			m_djStudio.m_errorLast = val > 0 ? enumErrorCodes.ERR_NOERROR : (enumErrorCodes)val;
			return val;
		}

		/// <summary>
		/// The id 3 must match the one in GetEncodeModeDesc below.
		/// </summary>
		public Int16 GetEncodeModesCount()
		{
			// The Int16 cast leaves small negative codes unchanged, so -3 still reaches the caller
			// as -3.
			return (Int16)Checked(m_djStudio.DJ.GetEncodeModesCount(3));
		}

		public string GetEncodeModeDesc(Int16 nEncodeModeIndex)
		{
			char[] str_result = new char[1024];
			System.Int32 lResult = m_djStudio.DJ.GetEncodeModeDescDotNet(3, nEncodeModeIndex, str_result, 1024);
			// Success here is 0 rather than a positive value. Any non-zero result is stored as it
			// is and yields an empty string.
			m_djStudio.m_errorLast = (enumErrorCodes)lResult;
			return lResult == 0 ? AudioDjStudioApiObj.BufferToString(str_result).Trim() : "";
		}

		public int GetEncodingBitrate(Int16 nInputDevice, Int16 nFormatIndex, Int16 nBitrateIndex)
		{
			return Checked(m_djStudio.DJ.GetEncodingWmaBitrate(nInputDevice, nFormatIndex, nBitrateIndex));
		}
		public int GetEncodingBitrateEx(int nFrequency, Int16 nChannels, Int16 nBitrateIndex)
		{
			return Checked(m_djStudio.DJ.GetEncodingWmaBitrateEx(nFrequency, nChannels, nBitrateIndex));
		}
		public Int16 GetEncodingBitratesCount(short nInputDevice, Int16 nFormatIndex)
		{
			return (Int16)Checked(m_djStudio.DJ.GetEncodingWmaBitratesCount(nInputDevice, nFormatIndex));
		}
		public Int16 GetEncodingBitratesCountEx(int nFrequency, Int16 nChannels)
		{
			return (Int16)Checked(m_djStudio.DJ.GetEncodingWmaBitratesCountEx(nFrequency, nChannels));
		}
		public int GetEncodingCBR(int nFrequency, Int16 nChannels, enumWmaEncodeModes nEncodeMode, Int16 nBitrateIndex)
		{
			// The mode reaches the engine as a short, so only the low 16 bits of the enum's int
			// value are passed.
			return Checked(m_djStudio.DJ.GetEncodingWmaCBR(nFrequency, nChannels, (short)nEncodeMode, nBitrateIndex));
		}
		public Int16 GetEncodingCBRCount(int nFrequency, Int16 nChannels, enumWmaEncodeModes nEncodeMode)
		{
			return (Int16)Checked(m_djStudio.DJ.GetEncodingWmaCBRCount(nFrequency, nChannels, (short)nEncodeMode));
		}
		public Int16 GetEncodingProfileCount()
		{
			return (Int16)Checked(m_djStudio.DJ.GetEncodingWmaProfileCount());
		}
		public string GetEncodingProfileInfo(Int16 nIndexProfile, ref int nFrequency, ref Int16 nChannels, ref int nInfo, ref enumWmaEncodeModes nEncodeMode)
		{
			char[] str_result = new char[1024];
			// A local short receives the mode because a ref enum argument cannot bind to the
			// engine's short parameter. On failure, nEncodeMode keeps the caller's value.
			short nMode = 0;
			m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GetEncodingWmaProfileInfoDotNet(nIndexProfile, ref nFrequency, ref nChannels, ref nInfo, ref nMode, str_result, 1024);
			if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR)
				return "";
			nEncodeMode = (enumWmaEncodeModes)nMode;
			return AudioDjStudioApiObj.BufferToString(str_result).Trim();
		}
		public Int16 GetEncodingProfileProCount()
		{
			return (Int16)Checked(m_djStudio.DJ.GetEncodingWmaProfileProCount());
		}
		public string GetEncodingProfileProInfo(Int16 nIndexProfile, ref int nFrequency, ref Int16 nChannels, ref Int16 nBitsPerSample, ref int nInfo, ref enumWmaEncodeModes nEncodeMode)
		{
			char[] str_result = new char[1024];
			short nMode = 0;
			// Follows the same steps as GetEncodingProfileInfo, with bits per sample as one more
			// output.
			m_djStudio.m_errorLast = (enumErrorCodes)m_djStudio.DJ.GetEncodingWmaProfileProInfoDotNet(nIndexProfile, ref nFrequency, ref nChannels, ref nBitsPerSample, ref nInfo, ref nMode, str_result, 1024);
			if (m_djStudio.m_errorLast != enumErrorCodes.ERR_NOERROR)
				return "";
			nEncodeMode = (enumWmaEncodeModes)nMode;
			return AudioDjStudioApiObj.BufferToString(str_result).Trim();
		}
		public Int16 GetEncodingVBRQualitiesCount(Int16 nInputDevice, Int16 nFormatIndex)
		{
			// The device and format form takes indexes, while the Ex form below takes a frequency
			// and a channel count. Both report a count or a negative code through Checked.
			return (Int16)Checked(m_djStudio.DJ.GetEncodingWmaVBRQualitiesCount(nInputDevice, nFormatIndex));
		}
		public Int16 GetEncodingVBRQualitiesCountEx(int nFrequency, Int16 nChannels)
		{
			return (Int16)Checked(m_djStudio.DJ.GetEncodingWmaVBRQualitiesCountEx(nFrequency, nChannels));
		}
		public int GetEncodingVBRQuality(Int16 nInputDevice, Int16 nFormatIndex, Int16 nBitrateIndex)
		{
			return Checked(m_djStudio.DJ.GetEncodingWmaVBRQuality(nInputDevice, nFormatIndex, nBitrateIndex));
		}
		public int GetEncodingVBRQualityEx(int nFrequency, Int16 nChannels, Int16 nBitrateIndex)
		{
			return Checked(m_djStudio.DJ.GetEncodingWmaVBRQualityEx(nFrequency, nChannels, nBitrateIndex));
		}
	}
}
