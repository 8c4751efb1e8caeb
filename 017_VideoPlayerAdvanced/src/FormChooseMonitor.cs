/*
 * On load, adds one checklist row per full screen window, built from the monitor name and place
 * that the player reports. On OK, predisposes player 0's full screen on each checked monitor with
 * that monitor's window, then closes. Row i, window i and monitor i go together, so the list must
 * keep the order of m_arrayFullScreens.
 */
using System;
using System.Windows.Forms;

using AudioDjStudioApi;

namespace VideoPlayerAdvanced
{
	/// <summary>
	/// Lists the monitors that the player reports, with their place, and lets the user check those
	/// used for full screen. OK hands each checked monitor's full screen window to player 0. The
	/// opener sets m_arrayFullScreens (one window per monitor) and m_audioAPIInt before ShowDialog.
	/// </summary>
	public class FormChooseMonitor : System.Windows.Forms.Form
	{
		internal AudioDjStudioApiObj m_audioAPIInt;
		internal FormFullScreen[] m_arrayFullScreens;

		private System.Windows.Forms.Label labelMonitors;
		private System.Windows.Forms.CheckedListBox checkedListBoxMonitors;
		private System.Windows.Forms.Button buttonOK;

		public FormChooseMonitor()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelMonitors = new System.Windows.Forms.Label();
			this.checkedListBoxMonitors = new System.Windows.Forms.CheckedListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelMonitors
			// 
			this.labelMonitors.Location = new System.Drawing.Point(8, 8);
			this.labelMonitors.Name = "labelMonitors";
			this.labelMonitors.Size = new System.Drawing.Size(400, 20);
			this.labelMonitors.Text = "Check the monitors used for full screen:";
			// 
			// checkedListBoxMonitors
			// 
			this.checkedListBoxMonitors.CheckOnClick = true;
			this.checkedListBoxMonitors.Location = new System.Drawing.Point(8, 32);
			this.checkedListBoxMonitors.Name = "checkedListBoxMonitors";
			this.checkedListBoxMonitors.Size = new System.Drawing.Size(400, 80);
			this.checkedListBoxMonitors.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(324, 120);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(84, 28);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// FormChooseMonitor
			// 
			this.AcceptButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(416, 156);
			this.Controls.Add(this.labelMonitors);
			this.Controls.Add(this.checkedListBoxMonitors);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormChooseMonitor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Full screen monitors";
			this.Load += new System.EventHandler(this.FormChooseMonitor_Load);
			this.ResumeLayout(false);
		}

		void FormChooseMonitor_Load(object sender, EventArgs e)
		{
			// The first monitor is checked to begin with
			for (int i = 0; i < m_arrayFullScreens.Length; i++)
			{
				int nLeft = 0, nTop = 0, nWidth = 0, nHeight = 0;
				m_audioAPIInt.DisplayVideoPlayer.FullscreenMonitorPositionGet(i, ref nLeft, ref nTop, ref nWidth, ref nHeight);
				// A row reads like "name - 1920 x 1080 at 0, 0": width and height first, then left
				// and top.
				checkedListBoxMonitors.Items.Add(m_audioAPIInt.DisplayVideoPlayer.FullscreenMonitorNameGet(i) + " - " + nWidth + " x " + nHeight + " at " + nLeft + ", " + nTop, i == 0);
			}
		}

		void buttonOK_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < m_arrayFullScreens.Length; i++)
			{
				if (checkedListBoxMonitors.GetItemChecked(i))
					m_audioAPIInt.DisplayVideoPlayer.FullscreenMonitorPredispose(0, i, m_arrayFullScreens[i].Handle);
			}
			// There is no Cancel button, so closing by the title bar skips these calls.
			Close();
		}
	}
}
