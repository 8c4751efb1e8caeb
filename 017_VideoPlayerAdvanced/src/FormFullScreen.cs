using System;
using System.Windows.Forms;

using AudioDjStudioApi;

namespace VideoPlayerAdvanced
{
	/// <summary>
	/// The full screen window of one monitor, handed to player 0 by FormChooseMonitor. It covers its
	/// monitor while the player's full screen is activated there; a double click or Escape leaves
	/// full screen on every monitor.
	/// </summary>
	public class FormFullScreen : System.Windows.Forms.Form
	{
		internal AudioDjStudioApiObj m_audioAPIInt;
		internal FormFullScreen[] m_arrayFullScreens;
		internal FormMain m_formMain;

		private System.Windows.Forms.Timer timerActivation;

		public FormFullScreen()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.timerActivation = new System.Windows.Forms.Timer();
			this.SuspendLayout();
			// 
			// timerActivation
			// 
			this.timerActivation.Enabled = true;
			this.timerActivation.Tick += new System.EventHandler(this.timerActivation_Tick);
			// 
			// FormFullScreen
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "FormFullScreen";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Full screen";
			this.DoubleClick += new System.EventHandler(this.FormFullScreen_DoubleClick);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormFullScreen_KeyDown);
			this.ResumeLayout(false);
		}

		// Follows the player's full screen on this window's monitor: its place in the main form's
		// current windows (windows from an earlier enumeration have none)
		void timerActivation_Tick(object sender, EventArgs e)
		{
			if (m_formMain == null)
				return;
			if (m_formMain.IsDisposed)
			{
				Close();
				return;
			}
			int nMonitor = Array.IndexOf(m_formMain.m_arrayFullScreens, this);
			bool bActivated = nMonitor >= 0 && m_audioAPIInt.DisplayVideoPlayer.FullscreenMonitorIsActivated(0, nMonitor);
			if (bActivated && !Visible)
			{
				int nLeft = 0, nTop = 0, nWidth = 0, nHeight = 0;
				m_audioAPIInt.DisplayVideoPlayer.FullscreenMonitorPositionGet(nMonitor, ref nLeft, ref nTop, ref nWidth, ref nHeight);
				Show();
				Bounds = new System.Drawing.Rectangle(nLeft, nTop, nWidth, nHeight);
			}
			else if (!bActivated && Visible)
				Hide();
		}

		void LeaveFullScreen()
		{
			for (int i = 0; i < m_arrayFullScreens.Length; i++)
			{
				if (m_audioAPIInt.DisplayVideoPlayer.FullscreenMonitorIsActivated(0, i))
					m_audioAPIInt.DisplayVideoPlayer.FullscreenMonitorActivate(0, i, false);
			}
			Hide();
			m_formMain.Focus();
		}

		void FormFullScreen_DoubleClick(object sender, EventArgs e)
		{
			LeaveFullScreen();
		}

		void FormFullScreen_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				LeaveFullScreen();
		}
	}
}
