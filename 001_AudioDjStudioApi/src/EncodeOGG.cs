using System;
using System.Runtime.InteropServices; 
using System.ComponentModel;

namespace AudioDjStudioApi
{
	/// <summary>
	/// 
	/// --------------------------------------
	/// CLASS: EncodeOGG
	/// --------------------------------------
	/// 
	/// 
	/// Options for creating Ogg Vorbis files.
	/// 
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("F4E9D482-3138-4239-9516-3DCC7AC57AD6"), ProgId("AudioDjStudioApi.EncodeOGG")]
	public class EncodeOGG : IEncodeOGG
	{
		//	methods
		/// <summary>
		/// Constructor - does very little seeing as though your supposed to use the "FormatsMan" etc
		/// </summary>
		public EncodeOGG()
		{
			//	defaults - will be written after load
			m_nEncodeMode = enumOggEncodeModes.OGG_ENCODE_BITRATE;
			// Quality is kept as a default even though the default mode is bitrate, so switching
			// modes keeps a usable value.
			m_fQuality = 3; 
			// -1 means no bitrate has been chosen. The same applies to the resample frequency
			// below.
			m_nBitrate = -1; 
			m_strCustomString = "";
			m_bDownmix = false;
			m_nResampleFrequency = -1;
		}
		/// <summary>
		/// Used internally to initilize stuff
		/// </summary>
		/// <param name="sender"></param>
		internal void Init(AudioDjStudioApiObj sender)
		{
			// This must be set before GetEncodeModesCount or GetEncodeModeDesc is called.
			m_djStudio = sender;
		}

		/// <summary>
		/// This specifies the VBR quality or the Bitrate being used.
		/// </summary>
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
		
		/// <summary>
		/// This is the VBR quality used in quality mode. It is stored without a range check.
		/// </summary>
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
		/// <summary>
		/// This is the bitrate used in bitrate mode. -1 means it has not been set.
		/// </summary>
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
		}/// <summary>
		/// Only meaningful if EncodeMode is OGG_ENCODE_CUSTOM.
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
		
		/// <summary>
		/// get number of encode modes
		/// </summary>
		/// <returns>less than zero on error, else returns number of encode modes</returns>
		public short GetEncodeModesCount()
		{
			// A positive result is the count. Zero or less is recorded in m_errorLast and
			// returned.
			short	nRes = m_djStudio.DJ.GetEncodeModesCount(enumFormatTypes.FORMAT_TYPE_OGG); 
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
			char[] szDesc = new char[1024]; 
			// 1024 must match the length of szDesc.
			int nRes = m_djStudio.DJ.GetEncodeModeDescDotNet(enumFormatTypes.FORMAT_TYPE_OGG, nEncodeModeIndex, szDesc, 1024); 
			if (nRes == (int) enumErrorCodes.ERR_NOERROR) 
			{ 
				m_djStudio.m_errorLast = enumErrorCodes.ERR_NOERROR; 
				string astrResString = new string(szDesc); 
				string strRes = astrResString.Trim(); 
				return (strRes); 
			} 
			else 
			{ 
				// The caller receives an empty string, and the error is kept on the owner.
				m_djStudio.m_errorLast = (enumErrorCodes)nRes; 
				return ("");
			}
		} 

		private AudioDjStudioApiObj m_djStudio;
		// options
		internal enumOggEncodeModes m_nEncodeMode;
		internal float m_fQuality;
		internal int m_nBitrate;
		internal string m_strCustomString;
		internal bool m_bDownmix;
		internal int m_nResampleFrequency;
	}
}
