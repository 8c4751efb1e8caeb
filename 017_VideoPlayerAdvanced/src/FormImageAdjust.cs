/*
 * Ties one label and one track bar per image property to player 0. Init copies each property's
 * range, step and value from the player into its bar, moving a bar writes its value straight back,
 * and the checkbox turns the adjustment on or off. A bar's Tag holds its property, and its index
 * in trackBarProperties picks its label and its name in m_strProperties. Those arrays and the enum
 * must therefore stay in the same order.
 */
using System;
using System.Windows.Forms;

using AudioDjStudioApi;

namespace VideoPlayerAdvanced
{
	/// <summary>
	/// The image adjustment of player 0: enabled or not, and brightness, contrast, hue and
	/// saturation, each within the range the player reports. The opener sets m_audioAPIInt and calls
	/// Init once; Close only hides the panel, so that the opener can show it again.
	/// </summary>
	public class FormImageAdjust : System.Windows.Forms.Form
	{
		internal AudioDjStudioApiObj m_audioAPIInt;

		private static readonly string[] m_strProperties = { "Brightness", "Contrast", "Hue", "Saturation" };

		private System.Windows.Forms.CheckBox checkBoxEnable;
		private System.Windows.Forms.Label[] labelProperties = new System.Windows.Forms.Label[4];
		private System.Windows.Forms.TrackBar[] trackBarProperties = new System.Windows.Forms.TrackBar[4];
		private System.Windows.Forms.Button buttonClose;

		public FormImageAdjust()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.checkBoxEnable = new System.Windows.Forms.CheckBox();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// checkBoxEnable
			// 
			this.checkBoxEnable.Location = new System.Drawing.Point(8, 8);
			this.checkBoxEnable.Name = "checkBoxEnable";
			this.checkBoxEnable.Size = new System.Drawing.Size(200, 24);
			this.checkBoxEnable.TabIndex = 0;
			this.checkBoxEnable.Text = "Enable image adjust";
			this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
			this.Controls.Add(this.checkBoxEnable);
			// 
			// labelProperties, trackBarProperties: one of each per property, in enumVideoImageAdjustProps order
			// 
			for (int i = 0; i < trackBarProperties.Length; i++)
			{
				this.labelProperties[i] = new System.Windows.Forms.Label();
				this.labelProperties[i].Location = new System.Drawing.Point(8, 44 + 48 * i);
				this.labelProperties[i].Size = new System.Drawing.Size(120, 20);
				this.trackBarProperties[i] = new System.Windows.Forms.TrackBar();
				this.trackBarProperties[i].Location = new System.Drawing.Point(128, 36 + 48 * i);
				this.trackBarProperties[i].Size = new System.Drawing.Size(260, 45);
				this.trackBarProperties[i].TickStyle = System.Windows.Forms.TickStyle.None;
				this.trackBarProperties[i].TabIndex = 1 + i;
				this.trackBarProperties[i].Tag = (enumVideoImageAdjustProps)i;
				this.trackBarProperties[i].Scroll += new System.EventHandler(this.trackBarProperty_Scroll);
				this.Controls.Add(this.labelProperties[i]);
				this.Controls.Add(this.trackBarProperties[i]);
			}
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(304, 232);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(84, 28);
			this.buttonClose.TabIndex = 5;
			this.buttonClose.Text = "Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			this.Controls.Add(this.buttonClose);
			// 
			// FormImageAdjust
			// 
			this.ClientSize = new System.Drawing.Size(396, 268);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormImageAdjust";
			this.Text = "Image adjust";
			this.ResumeLayout(false);
		}

		// Reads the enabled state and each property's range and value from the player
		internal void Init()
		{
			// CheckedChanged fires only when Checked actually changes, so an enabled player gets
			// ImageAdjustEnable(0, true) sent back once, and a disabled one gets no call.
			checkBoxEnable.Checked = m_audioAPIInt.DisplayVideoPlayer.ImageAdjustIsEnabled(0);
			foreach (TrackBar trackBar in trackBarProperties)
			{
				int nMin = 0, nMax = 0, nDefault = 0, nStepping = 0, nValue = 0;
				enumVideoImageAdjustProps nProperty = (enumVideoImageAdjustProps)trackBar.Tag;
				m_audioAPIInt.DisplayVideoPlayer.ImageAdjustPropertyRangeGet(0, nProperty, ref nMin, ref nMax, ref nDefault, ref nStepping);
				m_audioAPIInt.DisplayVideoPlayer.ImageAdjustPropertyGet(0, nProperty, ref nValue);
				// The range is set before Value, because a TrackBar throws when Value lies outside
				// Minimum to Maximum.
				trackBar.Minimum = nMin;
				trackBar.Maximum = nMax;
				trackBar.SmallChange = nStepping;
				// Integer tenth of the range: 0 to 255 gives 25, and any range under 10 gives 0.
				trackBar.LargeChange = (nMax - nMin) / 10;
				trackBar.Value = nValue;
				ShowValue(trackBar);
			}
		}

		void ShowValue(TrackBar trackBar)
		{
			int i = Array.IndexOf(trackBarProperties, trackBar);
			labelProperties[i].Text = m_strProperties[i] + ": " + trackBar.Value;
		}

		void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
		{
			m_audioAPIInt.DisplayVideoPlayer.ImageAdjustEnable(0, checkBoxEnable.Checked);
		}

		void trackBarProperty_Scroll(object sender, EventArgs e)
		{
			TrackBar trackBar = (TrackBar)sender;
			m_audioAPIInt.DisplayVideoPlayer.ImageAdjustPropertySet(0, (enumVideoImageAdjustProps)trackBar.Tag, trackBar.Value);
			ShowValue(trackBar);
		}

		void buttonClose_Click(object sender, EventArgs e)
		{
			Hide();
		}
	}
}
