using System;
using System.Windows.Forms;

namespace CastWasapiLoopback
{
	/// <summary>
	/// The Windows Media settings that FormMain reads: a publishing point or a network port, the
	/// bitrate code and the tags.
	/// </summary>
	public class FormWma : FormSettings
	{
		public FormMain frmMain;
		public RadioButton radioButtonPublishingPoint;
		public RadioButton radioButtonNetwork;
		public ComboBox comboBoxWmaBitrates;
		public TextBox TextPublishingPointURL;
		public TextBox TextUsername;
		public TextBox TextPwd;
		public TextBox TextPort;
		public TextBox TextTitle;
		public TextBox TextAuthor;

		public FormWma()
		{
			RadioButton[] radios = NewRadioPair("Cast to", 8, "Publishing point", "Network port", false);
			this.radioButtonPublishingPoint = radios[0];
			this.radioButtonNetwork = radios[1];
			this.TextPublishingPointURL = NewTextBox("Publishing point URL", 62, "http://");
			this.TextUsername = NewTextBox("Username", 88, "");
			this.TextPwd = NewTextBox("Password", 114, "");
			this.TextPort = NewTextBox("Network port", 140, "8080");
			// The library takes the bitrate as a code: the count of bitrates in the lowest nibble,
			// the index of each bitrate in the next ones (17 = one bitrate, the first one).
			this.comboBoxWmaBitrates = NewRow("Bitrate code", 166, new ComboBox());
			this.comboBoxWmaBitrates.Items.AddRange(new object[] { "17", "33", "49", "65" });
			this.comboBoxWmaBitrates.Text = "17";
			this.TextTitle = NewTextBox("Title", 202, "");
			this.TextAuthor = NewTextBox("Author", 228, "");
			SetFrame(262, "Windows Media settings");
		}
	}
}
