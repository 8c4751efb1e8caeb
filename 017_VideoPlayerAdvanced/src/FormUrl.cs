/*
 * OK's Click copies the text into m_strUrl before ShowDialog returns. After Cancel, m_strUrl keeps
 * its earlier value, which is null on a new form, so callers should read it only after an OK
 * result.
 */
using System;
using System.Windows.Forms;

namespace VideoPlayerAdvanced
{
	/// <summary>
	/// Asks for the URL of a video. OK keeps the typed URL in m_strUrl and returns DialogResult.OK;
	/// Cancel or closing the window returns DialogResult.Cancel.
	/// </summary>
	public class FormUrl : System.Windows.Forms.Form
	{
		internal string m_strUrl;

		private System.Windows.Forms.Label labelUrl;
		private System.Windows.Forms.TextBox textBoxUrl;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		public FormUrl()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.labelUrl = new System.Windows.Forms.Label();
			this.textBoxUrl = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelUrl
			// 
			this.labelUrl.Location = new System.Drawing.Point(8, 12);
			this.labelUrl.Name = "labelUrl";
			this.labelUrl.Size = new System.Drawing.Size(40, 20);
			this.labelUrl.Text = "URL:";
			// 
			// textBoxUrl
			// 
			this.textBoxUrl.Location = new System.Drawing.Point(48, 8);
			this.textBoxUrl.Name = "textBoxUrl";
			this.textBoxUrl.Size = new System.Drawing.Size(400, 20);
			this.textBoxUrl.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(272, 40);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(84, 28);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(364, 40);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(84, 28);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			// 
			// FormUrl
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(456, 76);
			this.Controls.Add(this.labelUrl);
			this.Controls.Add(this.textBoxUrl);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormUrl";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Load video from URL";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		void buttonOK_Click(object sender, EventArgs e)
		{
			m_strUrl = textBoxUrl.Text;
		}
	}
}
