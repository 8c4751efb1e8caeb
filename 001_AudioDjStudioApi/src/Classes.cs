using System;
using System.Runtime.InteropServices; 
using System.ComponentModel;

namespace AudioDjStudioApi
{
	/// <summary>
	/// 
	/// ------------------------------------
	/// CLASS: EncodeMP3
	/// ------------------------------------
	/// 
	/// Options for creating MP3 files.
	/// 
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("8E47F4A4-2370-4DCD-80A5-AA42C22D87E3"), ProgId("AudioDjStudioApi.EncodeMP3")]
	public class EncodeMP3 : IEncodeMP3
	{
		//	methods
		/// <summary>
		/// Constructor - does very little
		/// </summary>
		public EncodeMP3()
		{
			//	defaults - will be written after load
			m_nEncodeMode = enumMp3EncodeModes.MP3_ENCODE_PRESETS;
			// The mode is presets by default, so this preset is the one that takes effect until
			// EncodeMode is changed.
			m_nPreset = enumMp3EncodePresets.MP3_PRESET_STANDARD;
			// -1 means no ABR bitrate has been chosen. The same applies to CBR on the next line.
			m_nABR = -1; 
			m_nCBR = -1;
			m_bDownmix = false;
			m_strCustomString = "";
		}
		/// <summary>
		/// Used internally to initilize
		/// </summary>
		/// <param name="sender"></param>
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
		}
		// properties

		/// <summary>
		/// Preset, specific bitrate options or other advanced lame options.
		/// </summary>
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
		}/// <summary>
		/// get CBR bitrate that encoding
		/// </summary>
		public int CBR
		{
			get { return m_nCBR; }
			set { m_nCBR = value; }
		}
		/// <summary>
		/// Select encoding based upon a preset name
		/// </summary>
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
		}/// <summary>
		/// get ABR bitrate that encoding
		/// </summary>
		public int ABR
		{
			get { return m_nABR; }
			set { m_nABR = value; }
		}/// <summary>
		/// Only meaningful if EncodeMode is MP3_ENCODE_CUSTOM.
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
	
		/// <summary>
		/// get number of encode modes
		/// </summary>
		/// <returns>less than zero on error, else returns number of encode modes</returns>
		public short GetEncodeModesCount()
		{
			// The native engine reports both the count and any error in one short. A positive
			// value is a count, and zero or less is an error code.
			short	nRes = m_djStudio.DJ.GetEncodeModesCount(enumFormatTypes.FORMAT_TYPE_MP3); 
			// A result of zero is taken down the error path as well. The zero is stored as an
			// error code and returned as it is.
			if (nRes <= 0) 
			{ 
				// This is recorded on the shared owner, so callers read it there after the call.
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
			// The buffer holds 1024 chars, and the same size is passed to the engine so it knows
			// the limit of what it can write.
			char[] szDesc = new char[1024]; 
			// Here, unlike the count methods, success means the result equals ERR_NOERROR, not a
			// positive value.
			int nRes = m_djStudio.DJ.GetEncodeModeDescDotNet(enumFormatTypes.FORMAT_TYPE_MP3, nEncodeModeIndex, szDesc, 1024); 
			if (nRes == (int) enumErrorCodes.ERR_NOERROR) 
			{ 
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR; 
				// The whole 1024-char array becomes the string, so the unused tail is included
				// until Trim runs.
				string astrResString = new string(szDesc); 
				string strRes = astrResString.Trim(); 
				return (strRes); 
			} 
			else 
			{ 
				// On failure the caller gets an empty string, and the reason is kept only in
				// m_errorLast.
				m_djStudio.m_errorLast = (enumErrorCodes)nRes; 
				return ("");
			}
		} 
		
		/// <summary>
		/// This counts the MP3 bitrates for one input device and one format index. It follows the
		/// same positive-or-error convention as GetEncodeModesCount.
		/// </summary>
		public short GetLameEncodingBitratesCount(short 
			nInputDevice, 
			short nFormatIndex)
		{
			short nRes = m_djStudio.DJ.GetEncodingMp3BitratesCount(nInputDevice, nFormatIndex);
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
		/// This returns the bitrate at nBitrateIndex as an int. A positive value is the bitrate,
		/// and zero or less is an error code.
		/// </summary>
		public int GetLameEncodingBitrate(short nInputDevice, 
			short nFormatIndex, 
			short nBitrateIndex)
		{
			int nRes = m_djStudio.DJ.GetEncodingMp3Bitrate(nInputDevice, 
				nFormatIndex, 
				nBitrateIndex);
			// A bitrate of zero is not a valid result here and is reported as an error.
			if (nRes <= 0)
			{
				m_djStudio.m_errorLast = (enumErrorCodes)nRes;
				return ((int)m_djStudio.m_errorLast);
			}
			else 
			{ 
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR; 
				return (nRes); 
			} 
		}
		
		/// <summary>
		/// This works like GetLameEncodingBitratesCount but picks the bitrate table by sample
		/// frequency, not by device and format.
		/// </summary>
		public short GetLameEncodingBitratesCountEx(int nFrequency) 
		{ 
			short nRes = m_djStudio.DJ.GetEncodingMp3BitratesCountEx(nFrequency); 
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
		/// nBitrateIndex should lie between 0 and the count from GetLameEncodingBitratesCountEx for
		/// the same nFrequency.
		/// </summary>
		public int GetLameEncodingBitrateEx(int nFrequency, 
			short nBitrateIndex) 
		{ 
			int nRes = m_djStudio.DJ.GetEncodingMp3BitrateEx(nFrequency, nBitrateIndex); 
			if (nRes <= 0) 
			{ 
				m_djStudio.m_errorLast = (enumErrorCodes)nRes;
				return ((int)m_djStudio.m_errorLast); 
			} 
			else 
			{ 
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR; 
				return (nRes); 
			} 
		}

		/// <summary>
		/// This is set only by Init. Until Init runs, the query methods cannot work.
		/// </summary>
		private AudioDjStudioApiObj m_djStudio;
		// options
		internal enumMp3EncodeModes m_nEncodeMode;
		internal enumMp3EncodePresets m_nPreset;
		/// <summary>
		/// The fields are internal so the owning assembly can read the options directly when it
		/// encodes.
		/// </summary>
		internal int m_nCBR;
		internal int m_nABR;
		internal string m_strCustomString;
		internal bool m_bDownmix;



	} 

	/// <summary>
	/// 
	/// ------------------------------------
	/// CLASS: EncodeWAV
	/// ------------------------------------
	/// 
	/// 
	/// Options for WAV file encoding
	/// 
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("723BF89E-0A62-4B9F-A9CF-FB456384EBA6"), ProgId("AudioDjStudioApi.EncodeWAV")]
	public class EncodeWAV : IEncodeWAV
	{
		/// <summary>
		/// The default is 16-bit signed PCM until a value is loaded or set.
		/// </summary>
		public EncodeWAV()
		{
			//	defaults - will be written after load
			m_nEncodeMode = enumWavEncodeModes.WAV_ENCODE_PCM_S16;
		}
		/// <summary>
		/// Used internally to initilize
		/// </summary>
		/// <param name="sender"></param>
		internal void Init(AudioDjStudioApiObj sender)
		{
			// This is required before any query method, because those methods go through
			// m_djStudio.DJ.
			m_djStudio = sender;
		}

		/// <summary>
		/// How to encode the wav file
		/// </summary>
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
		
		/// <summary>
		/// get number of encode modes
		/// </summary>
		/// <returns>less than zero on error, else returns number of encode modes</returns>
		public short GetEncodeModesCount()
		{
			// A positive result is the mode count. Zero or less is stored in m_errorLast and
			// returned as an error code.
			short	nRes = m_djStudio.DJ.GetEncodeModesCount(enumFormatTypes.FORMAT_TYPE_WAV); 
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
			// The buffer size is passed again in the call, so the two numbers must be changed
			// together.
			char[] szDesc = new char[1024]; 
			int nRes = m_djStudio.DJ.GetEncodeModeDescDotNet(enumFormatTypes.FORMAT_TYPE_WAV, nEncodeModeIndex, szDesc, 1024); 
			if (nRes == (int) enumErrorCodes.ERR_NOERROR) 
			{ 
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR; 
				// The string is built from the whole array, and Trim then cuts the padding around
				// the text.
				string astrResString = new string(szDesc); 
				string strRes = astrResString.Trim(); 
				return (strRes); 
			} 
			else 
			{ 
				m_djStudio.m_errorLast = (enumErrorCodes)nRes; 
				return ("");
			}
		} 

		private AudioDjStudioApiObj m_djStudio;
		// options
		internal enumWavEncodeModes m_nEncodeMode;
	}
}
