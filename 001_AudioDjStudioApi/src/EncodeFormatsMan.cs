using System;
using System.Runtime.InteropServices; 
using System.ComponentModel;

namespace AudioDjStudioApi
{
	/// <summary>
	/// 
	/// ------------------------------------
	/// CLASS: EncodeFormatsMan
	/// ------------------------------------
	/// 
	/// Allows you to control the encode options for the various encoded formats.
	/// 
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("80C03697-5EEA-4321-88B9-23B0AF9CC71B"), ProgId("AudioDjStudioApi.EncodeFormatsMan")] 
	public class EncodeFormatsMan : IEncodeFormatsMan
	{
		/// <summary>
		/// Constructor - does very little
		/// </summary>
		public EncodeFormatsMan()
		{
			//	defaults - will be written after load
			m_nFormatToUse = enumEncodingFormatsTracksBoard.ENCODING_FORMAT_DJ_WAV;
			// add obejcts
			WAV = new EncodeWAV(); 
			// The format objects are built here rather than in Init, so the public fields are
			// never null even before Init runs.
			WMA = new EncodeWMA(); 
			MP3 = new EncodeMP3(); 
			OGG = new EncodeOGG(); 
            AAC = new EncodeAAC();
            FLAC = new EncodeFLAC(); 
            OPUS = new EncodeOPUS();
            AACPlus = new EncodeAACPlus();
            W64 = new EncodeW64(); 
		} 

		/// <summary>
		/// Used internally to initilize stuff
		/// </summary>
		/// <param name="sender"></param>
		internal void Init(AudioDjStudioApiObj sender)
		{
			// Init must run before any GetEncodeModesCount or GetEncodeModeDesc call, because
			// those calls go through m_djStudio.
			m_djStudio = sender;
			// inform sub-objects
			WAV.Init(m_djStudio); 
			WMA.Init(m_djStudio); 
			MP3.Init(m_djStudio); 
			OGG.Init(m_djStudio); 
            AAC.Init(m_djStudio);
            FLAC.Init(m_djStudio); 
            OPUS.Init(m_djStudio);
            AACPlus.Init(m_djStudio);
            W64.Init(m_djStudio);
		}
		
		/// <summary>
		/// format to use when ripping
		/// </summary>
		public enumEncodingFormatsTracksBoard FormatToUse
		{
			get 
			{ 
				// This holds only the selected format. The options for that format stay in the
				// matching field below, such as MP3 or OGG.
				return m_nFormatToUse; 
			}
			set 
			{ 
				// No check is made here. Any enum value, including one cast from an out-of-range
				// integer, is stored as given.
				m_nFormatToUse = value; 
			}
		}
		

		// sub-classes
		/// <summary>
		/// options for creating a WAV file
		/// </summary>
		public EncodeWAV WAV; 
		/// <summary>
		/// options for creating a WMA file
		/// </summary>
		public EncodeWMA WMA; 
		/// <summary>
		/// options for creating a MP3 file
		/// </summary>
		public EncodeMP3 MP3; 
		/// <summary>
		/// options for creating a Ogg Vorbis file
		/// </summary>
		public EncodeOGG OGG; 
        /// <summary>
        /// options for creating a AAC file
        /// </summary>
        public EncodeAAC AAC;
        /// <summary>
        /// options for creating a FLAC file
        /// </summary>
        public EncodeFLAC FLAC;
        /// <summary>
        /// options for creating a OPUS file
        /// </summary>
        public EncodeOPUS OPUS;
		/// <summary>
		/// options for creating a AAC+ file
		/// </summary>
		public EncodeAACPlus AACPlus; 
		/// <summary>
		/// options for creating a WAV64 file
		/// </summary>
		public EncodeW64 W64;


		/// <summary>
		/// options for creating a WAV file
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeWAV WAVGet() { return WAV; } 
		/// <summary>
		/// options for creating a WMA file
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeWMA WMAGet() { return WMA; } 
		/// <summary>
		/// options for creating a MP3 file
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeMP3 MP3Get() { return MP3; } 
		/// <summary>
		/// options for creating a Ogg Vorbis file
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeOGG OGGGet() { return OGG; }
		/// <summary>
		/// options for creating a AAC file
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeAAC AACGet() { return AAC; }
		/// <summary>
		/// options for creating a FLAC file
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeFLAC FLACGet() { return FLAC; }
		/// <summary>
		/// options for creating a OPUS file
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeOPUS OPUSGet() { return OPUS; }
		/// <summary>
		/// options for creating a AAC+ file
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeAACPlus AACPlusGet() { return AACPlus; }
		/// <summary>
		/// options for creating a WAV64 file
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeW64 W64Get() { return W64; } 

		//	variables
		private AudioDjStudioApiObj m_djStudio; 
		//	data
		internal enumEncodingFormatsTracksBoard m_nFormatToUse;
	} 
}
