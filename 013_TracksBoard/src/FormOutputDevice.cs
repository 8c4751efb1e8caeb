/*
 * Lets the user move stream 0 of m_audioApi to another output device. m_audioApi must be set
 * before the form loads, and the change is applied only on OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AudioDjStudioApi;
namespace TracksBoard
{
	public class FormOutputDevice: Form
	{
		private System.ComponentModel.IContainer components;
		private Button buttonCancel;
		private Button buttonOK;
		private ComboBox comboBoxDevices;
		private Label label1;
		internal AudioDjStudioApiObj m_audioApi;

		public FormOutputDevice()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.comboBoxDevices = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(188, 65);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 32);
			this.buttonCancel.TabIndex = 13;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(92, 65);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 32);
			this.buttonOK.TabIndex = 12;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// comboBoxDevices
			// 
			this.comboBoxDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDevices.Location = new System.Drawing.Point(12, 25);
			this.comboBoxDevices.Name = "comboBoxDevices";
			this.comboBoxDevices.Size = new System.Drawing.Size(328, 21);
			this.comboBoxDevices.TabIndex = 11;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 16);
			this.label1.TabIndex = 10;
			this.label1.Text = "Select new output device";
			// 
			// FormOutputDevice
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(354, 110);
			this.ControlBox = false;
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxDevices);
			this.Controls.Add(this.label1);
			this.Name = "FormOutputDevice";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Change output device";
			this.Load += new System.EventHandler(this.FormOutputDevice_Load);
			this.ResumeLayout(false);
		}

		private void FormOutputDevice_Load(object sender, EventArgs e)
		{
			// Get output devices list
			int nDevices = m_audioApi.GetOutputDevicesCount();
			// Devices are added in index order, so a combo index equals the device index that
			// StreamOutputDeviceGet and StreamOutputDeviceSet use.
			for (short i=0; i<nDevices;i++)
				comboBoxDevices.Items.Add(m_audioApi.GetOutputDeviceDesc(i));
			comboBoxDevices.SelectedIndex = m_audioApi.StreamOutputDeviceGet(0);
		}
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Only OK writes the new device. Cancel just closes, leaving stream 0 on its previous
			// device.
			m_audioApi.StreamOutputDeviceSet(0,(short)comboBoxDevices.SelectedIndex);
			Close();
		}
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
