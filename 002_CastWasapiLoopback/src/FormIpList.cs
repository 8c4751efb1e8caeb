using System;
using System.Drawing;
using System.Windows.Forms;

namespace CastWasapiLoopback
{
	/// <summary>
	/// The addresses of the clients connected to FormMain's Windows Media network casting.
	/// FormMain refreshes it on each client event while m_bVisible is true.
	/// </summary>
	public class FormIpList : Form
	{
		public FormMain frmMain;
		public bool m_bVisible;
		private ListBox listIps;

		public FormIpList()
		{
			this.listIps = new ListBox();
			this.listIps.Location = new Point(12, 12);
			this.listIps.Size = new Size(260, 160);
			this.Controls.Add(this.listIps);
			this.ClientSize = new Size(284, 184);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Connected clients";
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			m_bVisible = this.Visible;
			if (m_bVisible)
			{
				UpdateIpList();
			}
		}

		public void UpdateIpList()
		{
			Int32 nClients = frmMain.m_audioAPI.CastingWmaConnectedIPGetCount(frmMain.m_nCastingWmaUniqueID);
			listIps.Items.Clear();
			for (Int32 i = 0; i < nClients; i++)
			{
				listIps.Items.Add(frmMain.m_audioAPI.CastingWmaConnectedIPGetDesc(frmMain.m_nCastingWmaUniqueID, i));
			}
		}
	}
}
