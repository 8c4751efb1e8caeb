/*
 * Builds one settings object per output format, plus a FormatToUse selector that starts at
 * ENCODING_FORMAT_DJ_WAV. The constructor creates all nine settings objects, and Init then hands
 * the same owner to each of them; each object needs that owner before it can query the DJ engine.
 * The ...Get methods return the very objects held in the public fields and are hidden from editor
 * completion.
 */
using System.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace AudioDjStudioApi
{
	//
	// Management of all Encoding Format
	//
	[ComVisible(true), ClassInterface(ClassInterfaceType.None), GuidAttribute("763B07AE-25A1-4503-B52F-0AEC1AAC137D"),
	ProgIdAttribute("AudioDjStudioApi.EncodeFormatsMan.4")]
	public class EncodeFormatsMan : IEncodeFormatsMan
	{
		AudioDjStudioApiObj m_djStudio = null;
		internal enumEncodingFormatsTracksBoard m_nFormatToUse;
		public EncodeWAV WAV;
		public EncodeWMA WMA;
		public EncodeMP3 MP3;
		public EncodeOGG OGG;
		public EncodeAAC AAC;
		public EncodeFLAC FLAC;
		public EncodeOPUS OPUS;
		public EncodeAACPlus AACPlus;
		public EncodeW64 W64;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeWAV WAVGet() { return WAV; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeWMA WMAGet() { return WMA; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeMP3 MP3Get() { return MP3; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeOGG OGGGet() { return OGG; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeAAC AACGet() { return AAC; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeFLAC FLACGet() { return FLAC; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeOPUS OPUSGet() { return OPUS; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeAACPlus AACPlusGet() { return AACPlus; }
		[EditorBrowsable(EditorBrowsableState.Never)]
		public EncodeW64 W64Get() { return W64; }

		public EncodeFormatsMan()
		{
			m_nFormatToUse = enumEncodingFormatsTracksBoard.ENCODING_FORMAT_DJ_WAV;
			WAV = new EncodeWAV();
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
		/// Only the objects held in the fields at this moment receive the owner; an object assigned
		/// to a public field later stays without one unless its own Init is called.
		/// </summary>
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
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
		/// A plain stored value; setting it does not touch the per-format objects.
		/// </summary>
		public enumEncodingFormatsTracksBoard FormatToUse
		{
			get
			{
				return m_nFormatToUse;
			}
			set
			{
				m_nFormatToUse = value;
			}
		}
	}
}
