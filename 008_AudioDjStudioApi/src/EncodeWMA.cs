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
	public class EncodeWMA
	{
		AudioDjStudioApiObj m_djStudio = null;

		// Read by AudioDjStudioApiObj.ExportToFileInternal, which casts each one to short.
		internal enumWmaEncodeModes m_nEncodeMode;
		internal int m_nQuality;
		internal int m_nCBR;
		internal int m_nProfile;
		public EncodeWMA()
		{
		}
		internal void Init(AudioDjStudioApiObj sender)
		{
			m_djStudio = sender;
		}
	}
}
