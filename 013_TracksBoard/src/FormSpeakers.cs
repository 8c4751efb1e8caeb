/*
 * Lets the user pick one enumSpeakers value. The list holds every value and opens on m_nSpeaker,
 * and only OK writes the choice back to m_nSpeaker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AudioDjStudioApi;
namespace TracksBoard
{
	/// <summary>
	/// Picks the speaker a speech item is assigned to. The caller sets m_nSpeaker before showing
	/// it and reads it back after OK.
	/// </summary>
	public class FormSpeakers: Form
	{
		private Button buttonCancel;
		private Button buttonOK;
		internal ComboBox comboBoxSpeakers;
		private Label label1;
		internal AudioDjStudioApiObj m_audioApi;
		internal enumSpeakers m_nSpeaker;

		public FormSpeakers()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.comboBoxSpeakers = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(188, 65);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 32);
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(92, 65);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 32);
			this.buttonOK.TabIndex = 12;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// comboBoxSpeakers
			// 
			this.comboBoxSpeakers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSpeakers.Location = new System.Drawing.Point(12, 25);
			this.comboBoxSpeakers.Name = "comboBoxSpeakers";
			this.comboBoxSpeakers.Size = new System.Drawing.Size(328, 21);
			this.comboBoxSpeakers.TabIndex = 11;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Select the speaker";
			// 
			// FormSpeakers
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(354, 110);
			this.ControlBox = false;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxSpeakers);
			this.Controls.Add(this.label1);
			this.Name = "FormSpeakers";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Speakers assignment";
			this.Load += new System.EventHandler(this.FormSpeakers_Load);
			this.ResumeLayout(false);
		}

		private void FormSpeakers_Load(object sender, EventArgs e)
		{
			foreach (enumSpeakers nSpeaker in Enum.GetValues(typeof(enumSpeakers)))
				comboBoxSpeakers.Items.Add(nSpeaker);
			// Boxed enum items compare by value, so this selects the entry equal to the caller's
			// speaker.
			comboBoxSpeakers.SelectedItem = m_nSpeaker;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			m_nSpeaker = (enumSpeakers)comboBoxSpeakers.SelectedItem;
		}
	}
}
