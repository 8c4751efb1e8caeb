/*
 * Builds the Shoutcast/Icecast settings window from FormSettings' row helpers: two radio pairs
 * pick the encoder and the MP3 mode, and text boxes below hold the encoder values, server login
 * and stream tags, each with its default. Only the first button of each pair is kept, so the
 * second option is chosen exactly when that button is unchecked.
 */
using System;
using System.Windows.Forms;

namespace CastWasapiLoopback
{
	/// <summary>
	/// The Shoutcast/Icecast server and encoder settings that FormMain reads when it connects.
	/// </summary>
	public class FormShoutcast : FormSettings
	{
		public RadioButton OptionMP3;
		public RadioButton OptionQuality;
		public TextBox TextQuality;
		public TextBox TextBitrate;
		public TextBox TextServerAddress;
		public TextBox TextPwd;
		public TextBox TextMountName;
		public TextBox TextStreamName;
		public TextBox TextUrl;
		public TextBox TextGenre;
		public TextBox TextDescription;

		public FormShoutcast()
		{
			this.OptionMP3 = NewRadioPair("Encoding format", 8, "MP3", "AAC", true)[0];
			// Passing false checks the second button, so CBR (bitrate) is the default mode and
			// OptionQuality starts unchecked.
			this.OptionQuality = NewRadioPair("MP3 encoding mode", 60, "VBR (quality)", "CBR (bitrate)", false)[0];
			this.TextQuality = NewTextBox("VBR quality (0-9)", 114, "5");
			this.TextBitrate = NewTextBox("Bitrate (kbps)", 140, "128");
			this.TextServerAddress = NewTextBox("Server address (host:port)", 176, "");
			this.TextPwd = NewTextBox("Password", 202, "");
			this.TextMountName = NewTextBox("Icecast mount name", 228, "/stream");
			this.TextStreamName = NewTextBox("Stream name", 254, "");
			this.TextUrl = NewTextBox("Stream URL", 280, "");
			this.TextGenre = NewTextBox("Genre", 306, "");
			this.TextDescription = NewTextBox("Icecast description", 332, "");
			SetFrame(366, "Shoutcast/Icecast settings");
		}
	}
}
