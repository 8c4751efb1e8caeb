/*
 * Builds a dialog that sets up the on-screen display of a video mixer that belongs to formMain,
 * through formMain.m_audioAPI.DisplayVideoMixer calls keyed by formMain.m_nMixerUniqueID. On Load
 * it creates three OSD items: a picture from embedded resources, an outlined text and a rectangle.
 * It keeps the ids the mixer returns in fields, and every later handler changes an item by its id.
 * The picture item can come from memory or from a file: switching source removes the item and adds
 * it again, while reloading from the same source changes it in place, and the chosen alignment is
 * applied again after each load. A preview of the picture is fetched from the mixer as a bitmap
 * handle and painted into pictureBox1. formMain must be assigned before the form is first shown,
 * because Load and most handlers use it without a null check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AudioDjStudioApi;

namespace VideoMixer
{
	/// <summary>
	/// Summary description for FormOSD.
	/// </summary>
	/// 
	public class FormOSD : System.Windows.Forms.Form
	{
        /// <summary>
        /// Managed mirror of the Win32 LOGFONT, laid out sequentially so Font.ToLogFont can fill it
        /// by position; reordering or retyping fields would misplace every value after the change.
        /// It is used only in buttonChangeFont_Click, where its values are copied into the
        /// ADJ_LOGFONT that the mixer calls take.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
            public class LOGFONT
        {
            public int lfHeight = 0;
            public int lfWidth = 0;
            public int lfEscapement = 0;
            public int lfOrientation = 0;
            public int lfWeight = 0;
            public byte lfItalic = 0;
            public byte lfUnderline = 0;
            public byte lfStrikeOut = 0;
            public byte lfCharSet = 0;
            public byte lfOutPrecision = 0;
            public byte lfClipPrecision = 0;
            public byte lfQuality = 0;
            public byte lfPitchAndFamily = 0;
            /// <summary>
            /// Marshals the face name as a fixed 32-character inline buffer, terminator included,
            /// in the character set chosen by CharSet.Auto.
            /// </summary>
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
            public string lfFaceName = null;
        }

        /// <summary>
        /// Builds the controls only; no mixer item exists until FormOSD_Load runs, which needs
        /// formMain already set.
        /// </summary>
        public FormOSD()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonLoadPicture = new System.Windows.Forms.Button();
            this.buttonUpdateText = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxScrollText = new System.Windows.Forms.CheckBox();
            this.radioButtonRight = new System.Windows.Forms.RadioButton();
            this.radioButtonCenter = new System.Windows.Forms.RadioButton();
            this.radioButtonLeft = new System.Windows.Forms.RadioButton();
            this.trackBarTextTransparency = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonChangeColor = new System.Windows.Forms.Button();
            this.buttonChangeFont = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.trackBarBottom1 = new System.Windows.Forms.TrackBar();
            this.label7 = new System.Windows.Forms.Label();
            this.trackBarRight1 = new System.Windows.Forms.TrackBar();
            this.label6 = new System.Windows.Forms.Label();
            this.trackBarTop1 = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.trackBarLeft1 = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.buttonKeyColor = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.trackBarRectTransparency = new System.Windows.Forms.TrackBar();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonChangeRectColor = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButtonRB = new System.Windows.Forms.RadioButton();
            this.radioButtonCB = new System.Windows.Forms.RadioButton();
            this.radioButtonLB = new System.Windows.Forms.RadioButton();
            this.radioButtonRM = new System.Windows.Forms.RadioButton();
            this.radioButtonCM = new System.Windows.Forms.RadioButton();
            this.radioButtonLM = new System.Windows.Forms.RadioButton();
            this.radioButtonRT = new System.Windows.Forms.RadioButton();
            this.radioButtonCT = new System.Windows.Forms.RadioButton();
            this.radioButtonLT = new System.Windows.Forms.RadioButton();
            this.trackBarBitmapTransparency = new System.Windows.Forms.TrackBar();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonNextPicture = new System.Windows.Forms.Button();
            this.buttonPrevPicture = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTextTransparency)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBottom1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRight1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTop1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLeft1)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRectTransparency)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBitmapTransparency)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.Location = new System.Drawing.Point(16, 8);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(160, 24);
            this.checkBoxEnable.TabIndex = 0;
            this.checkBoxEnable.Text = "Enable On-Screen-Display";
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(45, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Picture to display on the OSD";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonLoadPicture
            // 
            this.buttonLoadPicture.Location = new System.Drawing.Point(147, 198);
            this.buttonLoadPicture.Name = "buttonLoadPicture";
            this.buttonLoadPicture.Size = new System.Drawing.Size(117, 42);
            this.buttonLoadPicture.TabIndex = 2;
            this.buttonLoadPicture.Text = "Load another picture from file ...";
            this.buttonLoadPicture.Click += new System.EventHandler(this.buttonLoadPicture_Click);
            // 
            // buttonUpdateText
            // 
            this.buttonUpdateText.Location = new System.Drawing.Point(440, 40);
            this.buttonUpdateText.Name = "buttonUpdateText";
            this.buttonUpdateText.Size = new System.Drawing.Size(88, 24);
            this.buttonUpdateText.TabIndex = 4;
            this.buttonUpdateText.Text = "Update text";
            this.buttonUpdateText.Click += new System.EventHandler(this.buttonUpdateText_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(272, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Text to display on the OSD";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.Location = new System.Drawing.Point(56, 72);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 120);
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(272, 72);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(256, 112);
            this.textBox1.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxScrollText);
            this.groupBox1.Controls.Add(this.radioButtonRight);
            this.groupBox1.Controls.Add(this.radioButtonCenter);
            this.groupBox1.Controls.Add(this.radioButtonLeft);
            this.groupBox1.Controls.Add(this.trackBarTextTransparency);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.buttonChangeColor);
            this.groupBox1.Controls.Add(this.buttonChangeFont);
            this.groupBox1.Location = new System.Drawing.Point(272, 192);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(256, 136);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Text settings";
            // 
            // checkBoxScrollText
            // 
            this.checkBoxScrollText.Location = new System.Drawing.Point(16, 112);
            this.checkBoxScrollText.Name = "checkBoxScrollText";
            this.checkBoxScrollText.Size = new System.Drawing.Size(104, 16);
            this.checkBoxScrollText.TabIndex = 180;
            this.checkBoxScrollText.Text = "Scrolling text";
            this.checkBoxScrollText.CheckedChanged += new System.EventHandler(this.checkBoxScrollText_CheckedChanged);
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.Location = new System.Drawing.Point(144, 112);
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new System.Drawing.Size(96, 16);
            this.radioButtonRight.TabIndex = 179;
            this.radioButtonRight.Text = "Align right";
            this.radioButtonRight.CheckedChanged += new System.EventHandler(this.radioButtonRight_CheckedChanged);
            // 
            // radioButtonCenter
            // 
            this.radioButtonCenter.Location = new System.Drawing.Point(144, 88);
            this.radioButtonCenter.Name = "radioButtonCenter";
            this.radioButtonCenter.Size = new System.Drawing.Size(96, 16);
            this.radioButtonCenter.TabIndex = 178;
            this.radioButtonCenter.Text = "Align center";
            this.radioButtonCenter.CheckedChanged += new System.EventHandler(this.radioButtonCenter_CheckedChanged);
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.Checked = true;
            this.radioButtonLeft.Location = new System.Drawing.Point(144, 64);
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new System.Drawing.Size(96, 16);
            this.radioButtonLeft.TabIndex = 177;
            this.radioButtonLeft.TabStop = true;
            this.radioButtonLeft.Text = "Align left";
            this.radioButtonLeft.CheckedChanged += new System.EventHandler(this.radioButtonLeft_CheckedChanged);
            // 
            // trackBarTextTransparency
            // 
            this.trackBarTextTransparency.AutoSize = false;
            this.trackBarTextTransparency.Location = new System.Drawing.Point(8, 72);
            this.trackBarTextTransparency.Maximum=100;
            this.trackBarTextTransparency.Name = "trackBarTextTransparency";
            this.trackBarTextTransparency.Size = new System.Drawing.Size(120, 32);
            this.trackBarTextTransparency.TabIndex = 176;
            this.trackBarTextTransparency.TickFrequency = 5;
            this.trackBarTextTransparency.Scroll += new System.EventHandler(this.trackBarTextTransparency_Scroll);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 16);
            this.label3.TabIndex = 175;
            this.label3.Text = "Transparency";
            // 
            // buttonChangeColor
            // 
            this.buttonChangeColor.Location = new System.Drawing.Point(136, 24);
            this.buttonChangeColor.Name = "buttonChangeColor";
            this.buttonChangeColor.Size = new System.Drawing.Size(104, 24);
            this.buttonChangeColor.TabIndex = 1;
            this.buttonChangeColor.Text = "Change color...";
            this.buttonChangeColor.Click += new System.EventHandler(this.buttonChangeColor_Click);
            // 
            // buttonChangeFont
            // 
            this.buttonChangeFont.Location = new System.Drawing.Point(16, 24);
            this.buttonChangeFont.Name = "buttonChangeFont";
            this.buttonChangeFont.Size = new System.Drawing.Size(104, 24);
            this.buttonChangeFont.TabIndex = 0;
            this.buttonChangeFont.Text = "Change font...";
            this.buttonChangeFont.Click += new System.EventHandler(this.buttonChangeFont_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.trackBarBottom1);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.trackBarRight1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.trackBarTop1);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.trackBarLeft1);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(96, 432);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(344, 136);
            this.groupBox2.TabIndex = 172;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "OSD normalized positioning inside the video mixer";
            // 
            // trackBarBottom1
            // 
            this.trackBarBottom1.AutoSize = false;
            this.trackBarBottom1.Location = new System.Drawing.Point(184, 96);
            this.trackBarBottom1.Maximum=100;
            this.trackBarBottom1.Name = "trackBarBottom1";
            this.trackBarBottom1.Size = new System.Drawing.Size(128, 32);
            this.trackBarBottom1.TabIndex = 180;
            this.trackBarBottom1.TickFrequency = 5;
            this.trackBarBottom1.Scroll += new System.EventHandler(this.trackBarBottom1_Scroll);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(192, 80);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(120, 16);
            this.label7.TabIndex = 179;
            this.label7.Text = "Bottom";
            // 
            // trackBarRight1
            // 
            this.trackBarRight1.AutoSize = false;
            this.trackBarRight1.Location = new System.Drawing.Point(16, 96);
            this.trackBarRight1.Maximum=100;
            this.trackBarRight1.Name = "trackBarRight1";
            this.trackBarRight1.Size = new System.Drawing.Size(128, 32);
            this.trackBarRight1.TabIndex = 178;
            this.trackBarRight1.TickFrequency = 5;
            this.trackBarRight1.Scroll += new System.EventHandler(this.trackBarRight1_Scroll);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(24, 80);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 16);
            this.label6.TabIndex = 177;
            this.label6.Text = "Right";
            // 
            // trackBarTop1
            // 
            this.trackBarTop1.AutoSize = false;
            this.trackBarTop1.Location = new System.Drawing.Point(184, 40);
            this.trackBarTop1.Maximum=100;
            this.trackBarTop1.Name = "trackBarTop1";
            this.trackBarTop1.Size = new System.Drawing.Size(128, 32);
            this.trackBarTop1.TabIndex = 176;
            this.trackBarTop1.TickFrequency = 5;
            this.trackBarTop1.Scroll += new System.EventHandler(this.trackBarTop1_Scroll);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(192, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 16);
            this.label5.TabIndex = 175;
            this.label5.Text = "Top";
            // 
            // trackBarLeft1
            // 
            this.trackBarLeft1.AutoSize = false;
            this.trackBarLeft1.Location = new System.Drawing.Point(16, 40);
            this.trackBarLeft1.Maximum=100;
            this.trackBarLeft1.Name = "trackBarLeft1";
            this.trackBarLeft1.Size = new System.Drawing.Size(128, 32);
            this.trackBarLeft1.TabIndex = 174;
            this.trackBarLeft1.TickFrequency = 5;
            this.trackBarLeft1.Scroll += new System.EventHandler(this.trackBarLeft1_Scroll);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(24, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 16);
            this.label4.TabIndex = 173;
            this.label4.Text = "Left";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(216, 576);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(112, 32);
            this.buttonClose.TabIndex = 173;
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonKeyColor
            // 
            this.buttonKeyColor.Location = new System.Drawing.Point(168, 8);
            this.buttonKeyColor.Name = "buttonKeyColor";
            this.buttonKeyColor.Size = new System.Drawing.Size(224, 24);
            this.buttonKeyColor.TabIndex = 174;
            this.buttonKeyColor.Text = "Set key color to render as transparent...";
            this.buttonKeyColor.Click += new System.EventHandler(this.buttonKeyColor_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.trackBarRectTransparency);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.buttonChangeRectColor);
            this.groupBox3.Location = new System.Drawing.Point(272, 336);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(256, 88);
            this.groupBox3.TabIndex = 175;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Rectangle settings";
            // 
            // trackBarRectTransparency
            // 
            this.trackBarRectTransparency.AutoSize = false;
            this.trackBarRectTransparency.Location = new System.Drawing.Point(8, 40);
            this.trackBarRectTransparency.Maximum = 100;
            this.trackBarRectTransparency.Name = "trackBarRectTransparency";
            this.trackBarRectTransparency.Size = new System.Drawing.Size(120, 32);
            this.trackBarRectTransparency.TabIndex = 179;
            this.trackBarRectTransparency.TickFrequency = 5;
            this.trackBarRectTransparency.Scroll += new System.EventHandler(this.trackBarRectTransparency_Scroll);
            //
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(16, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 16);
            this.label8.TabIndex = 178;
            this.label8.Text = "Transparency";
            // 
            // buttonChangeRectColor
            // 
            this.buttonChangeRectColor.Location = new System.Drawing.Point(136, 32);
            this.buttonChangeRectColor.Name = "buttonChangeRectColor";
            this.buttonChangeRectColor.Size = new System.Drawing.Size(104, 24);
            this.buttonChangeRectColor.TabIndex = 177;
            this.buttonChangeRectColor.Text = "Change color...";
            this.buttonChangeRectColor.Click += new System.EventHandler(this.buttonChangeRectColor_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButtonRB);
            this.groupBox4.Controls.Add(this.radioButtonCB);
            this.groupBox4.Controls.Add(this.radioButtonLB);
            this.groupBox4.Controls.Add(this.radioButtonRM);
            this.groupBox4.Controls.Add(this.radioButtonCM);
            this.groupBox4.Controls.Add(this.radioButtonLM);
            this.groupBox4.Controls.Add(this.radioButtonRT);
            this.groupBox4.Controls.Add(this.radioButtonCT);
            this.groupBox4.Controls.Add(this.radioButtonLT);
            this.groupBox4.Location = new System.Drawing.Point(18, 304);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(248, 120);
            this.groupBox4.TabIndex = 176;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Change picture alignment on the video mixer";
            // 
            // radioButtonRB
            // 
            this.radioButtonRB.Location = new System.Drawing.Point(166, 72);
            this.radioButtonRB.Name = "radioButtonRB";
            this.radioButtonRB.Size = new System.Drawing.Size(16, 16);
            this.radioButtonRB.TabIndex = 8;
            this.radioButtonRB.CheckedChanged += new System.EventHandler(this.radioButtonRB_CheckedChanged);
            // 
            // radioButtonCB
            // 
            this.radioButtonCB.Location = new System.Drawing.Point(110, 72);
            this.radioButtonCB.Name = "radioButtonCB";
            this.radioButtonCB.Size = new System.Drawing.Size(16, 16);
            this.radioButtonCB.TabIndex = 7;
            this.radioButtonCB.CheckedChanged += new System.EventHandler(this.radioButtonCB_CheckedChanged);
            // 
            // radioButtonLB
            // 
            this.radioButtonLB.Location = new System.Drawing.Point(54, 72);
            this.radioButtonLB.Name = "radioButtonLB";
            this.radioButtonLB.Size = new System.Drawing.Size(16, 16);
            this.radioButtonLB.TabIndex = 6;
            this.radioButtonLB.CheckedChanged += new System.EventHandler(this.radioButtonLB_CheckedChanged);
            // 
            // radioButtonRM
            // 
            this.radioButtonRM.Location = new System.Drawing.Point(166, 52);
            this.radioButtonRM.Name = "radioButtonRM";
            this.radioButtonRM.Size = new System.Drawing.Size(16, 16);
            this.radioButtonRM.TabIndex = 5;
            this.radioButtonRM.CheckedChanged += new System.EventHandler(this.radioButtonRM_CheckedChanged);
            // 
            // radioButtonCM
            // 
            this.radioButtonCM.Location = new System.Drawing.Point(110, 52);
            this.radioButtonCM.Name = "radioButtonCM";
            this.radioButtonCM.Size = new System.Drawing.Size(16, 16);
            this.radioButtonCM.TabIndex = 4;
            this.radioButtonCM.CheckedChanged += new System.EventHandler(this.radioButtonCM_CheckedChanged);
            // 
            // radioButtonLM
            // 
            this.radioButtonLM.Location = new System.Drawing.Point(54, 52);
            this.radioButtonLM.Name = "radioButtonLM";
            this.radioButtonLM.Size = new System.Drawing.Size(16, 16);
            this.radioButtonLM.TabIndex = 3;
            this.radioButtonLM.CheckedChanged += new System.EventHandler(this.radioButtonLM_CheckedChanged);
            // 
            // radioButtonRT
            // 
            this.radioButtonRT.Location = new System.Drawing.Point(166, 32);
            this.radioButtonRT.Name = "radioButtonRT";
            this.radioButtonRT.Size = new System.Drawing.Size(16, 16);
            this.radioButtonRT.TabIndex = 2;
            this.radioButtonRT.CheckedChanged += new System.EventHandler(this.radioButtonRT_CheckedChanged);
            // 
            // radioButtonCT
            // 
            this.radioButtonCT.Location = new System.Drawing.Point(110, 32);
            this.radioButtonCT.Name = "radioButtonCT";
            this.radioButtonCT.Size = new System.Drawing.Size(16, 16);
            this.radioButtonCT.TabIndex = 1;
            this.radioButtonCT.CheckedChanged += new System.EventHandler(this.radioButtonCT_CheckedChanged);
            // 
            // radioButtonLT
            // 
            this.radioButtonLT.Location = new System.Drawing.Point(54, 32);
            this.radioButtonLT.Name = "radioButtonLT";
            this.radioButtonLT.Size = new System.Drawing.Size(16, 16);
            this.radioButtonLT.TabIndex = 0;
            this.radioButtonLT.CheckedChanged += new System.EventHandler(this.radioButtonLT_CheckedChanged);
            // 
            // trackBarBitmapTransparency
            // 
            this.trackBarBitmapTransparency.AutoSize = false;
            this.trackBarBitmapTransparency.Location = new System.Drawing.Point(12, 264);
            this.trackBarBitmapTransparency.Maximum = 100;
            this.trackBarBitmapTransparency.Name = "trackBarBitmapTransparency";
            this.trackBarBitmapTransparency.Size = new System.Drawing.Size(129, 32);
            this.trackBarBitmapTransparency.TabIndex = 197;
            this.trackBarBitmapTransparency.TickFrequency = 5;
            this.trackBarBitmapTransparency.Scroll += new System.EventHandler(this.trackBarBitmapTransparency_Scroll);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(13, 248);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(120, 16);
            this.label9.TabIndex = 196;
            this.label9.Text = "Transparency";
            // 
            // buttonNextPicture
            // 
            this.buttonNextPicture.Location = new System.Drawing.Point(72, 210);
            this.buttonNextPicture.Name = "buttonNextPicture";
            this.buttonNextPicture.Size = new System.Drawing.Size(31, 30);
            this.buttonNextPicture.TabIndex = 195;
            this.buttonNextPicture.Text = ">";
            this.buttonNextPicture.UseVisualStyleBackColor = true;
            this.buttonNextPicture.Click +=new System.EventHandler(this.buttonNextPicture_Click);
            // 
            // buttonPrevPicture
            // 
            this.buttonPrevPicture.Location = new System.Drawing.Point(35, 210);
            this.buttonPrevPicture.Name = "buttonPrevPicture";
            this.buttonPrevPicture.Size = new System.Drawing.Size(31, 30);
            this.buttonPrevPicture.TabIndex = 194;
            this.buttonPrevPicture.Text = "<";
            this.buttonPrevPicture.UseVisualStyleBackColor = true;
            this.buttonPrevPicture.Click +=new System.EventHandler(this.buttonPrevPicture_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 194);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(117, 13);
            this.label10.TabIndex = 193;
            this.label10.Text = "Pictures from resources";
            // 
            // FormOSD
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(544, 614);
            this.ControlBox = false;
            this.Controls.Add(this.trackBarBitmapTransparency);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.buttonNextPicture);
            this.Controls.Add(this.buttonPrevPicture);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.buttonKeyColor);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonUpdateText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonLoadPicture);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxEnable);
            this.Name = "FormOSD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "On-Screen-Display (OSD) configuration";
            this.Load += new System.EventHandler(this.FormOSD_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTextTransparency)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBottom1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRight1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTop1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarLeft1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRectTransparency)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBitmapTransparency)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TrackBar trackBarBottom1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TrackBar trackBarRight1;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TrackBar trackBarTop1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TrackBar trackBarLeft1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox checkBoxEnable;
		private System.Windows.Forms.Button buttonLoadPicture;
		private System.Windows.Forms.Button buttonUpdateText;
		private System.Windows.Forms.Button buttonChangeFont;
		private System.Windows.Forms.Button buttonChangeColor;
		private System.Windows.Forms.TrackBar trackBarTextTransparency;
		private System.Windows.Forms.RadioButton radioButtonLeft;
		private System.Windows.Forms.RadioButton radioButtonCenter;
		private System.Windows.Forms.RadioButton radioButtonRight;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.FontDialog fontDialog1;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.CheckBox checkBoxScrollText;
		private System.Windows.Forms.Button buttonKeyColor;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TrackBar trackBarRectTransparency;
		private System.Windows.Forms.Button buttonChangeRectColor;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton radioButtonLT;
		private System.Windows.Forms.RadioButton radioButtonCT;
		private System.Windows.Forms.RadioButton radioButtonRT;
		private System.Windows.Forms.RadioButton radioButtonRM;
		private System.Windows.Forms.RadioButton radioButtonCM;
		private System.Windows.Forms.RadioButton radioButtonLM;
		private System.Windows.Forms.RadioButton radioButtonRB;
		private System.Windows.Forms.RadioButton radioButtonCB;
		private System.Windows.Forms.RadioButton radioButtonLB;
		private System.Windows.Forms.TrackBar trackBarBitmapTransparency;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button buttonNextPicture;
		private System.Windows.Forms.Button buttonPrevPicture;
		private System.Windows.Forms.Label label10;
		 
		/// <summary>
		/// Owning form that supplies both the audio API object and the mixer id used by every OSD
		/// call here.
		/// </summary>
		internal Form1 formMain;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Read from the mixer on Load, and used as the starting colour when the key-colour dialog
		/// opens.
		/// </summary>
		private Color				 m_colorKey = Color.Black;
		private Color				 m_colorRect = Color.Black;
		private Color				 m_colorText = Color.Black;
		private Font				 m_fontText = null;
		/// <summary>
		/// Font description sent with every outline-text change. Load sets height 24 and weight 700
		/// (bold in LOGFONT terms); the font dialog later updates only height, weight, italic,
		/// underline and strike-out.
		/// </summary>
		private ADJ_LOGFONT			 m_logfontText = new ADJ_LOGFONT();
		/// <summary>
		/// Face name, sent to the mixer beside the logfont rather than inside it.
		/// </summary>
		private string				 m_strFacename = null;
		/// <summary>
		/// Bitmap handle filled by OSDItemBitmapGet; while it is IntPtr.Zero, DrawPicture paints
		/// nothing.
		/// </summary>
		private IntPtr				 m_hBitmapPicture = IntPtr.Zero;
		/// <summary>
		/// Mixer id of the picture item. Zero means no picture item exists yet, which tells both
		/// loaders to add instead of change.
		/// </summary>
		private int					 m_BitmapUniqueId = 0;
		/// <summary>
		/// Mixer id of the text item, set once in Load and used by every text handler.
		/// </summary>
		private int					 m_TextUniqueId = 0;
		/// <summary>
		/// Mixer id of the rectangle item, set once in Load.
		/// </summary>
		private int					 m_RectUniqueId = 0;
		private enumTextAlignment	 m_nTextAlignment = enumTextAlignment.TEXTALIGN_LEFT;
		/// <summary>
		/// Records which kind of source created the current picture item. The loaders compare it
		/// with their own kind to decide whether the item must be removed and added again.
		/// </summary>
		private bool				 m_bPictureFromFile = false;
		private int					 m_nBitmapWidth = 0;
		private int					 m_nBitmapHeight = 0;
		/// <summary>
		/// Index of the embedded picture, 0 to 2, moved by the previous and next buttons.
		/// </summary>
		private int					 m_nResourceId = 0;
		/// <summary>
		/// The value -1 marks that no alignment has been chosen yet, so the loaders skip applying
		/// one.
		/// </summary>
		private enumRectAlignment	 m_nPictureAlignment = (enumRectAlignment)(-1);

        /// <summary>
        /// Builds a GDI+ image from the mixer's bitmap handle, rescales it to the picture box size,
        /// then draws it at the origin.
        /// </summary>
        private void DrawPicture(Graphics graphics)
		{
			if (m_hBitmapPicture == IntPtr.Zero)
				return;

			Bitmap  bitmapToPaint = new Bitmap(Image.FromHbitmap(m_hBitmapPicture),pictureBox1.Width,pictureBox1.Height);
			graphics.DrawImage(bitmapToPaint,0,0,pictureBox1.Width,pictureBox1.Height);
		}

		/// <summary>
		/// Asks the mixer to render the picture item at the preview box size and return a bitmap
		/// handle. The returned source position is not used. Refresh then raises Paint, which
		/// reaches DrawPicture.
		/// </summary>
		private void DisplayPicture()
		{
			int nSrcPosX = 0, nSrcPosY = 0;

			// Stored in fields so the requested render size always matches the box DrawPicture
			// scales into.
			m_nBitmapWidth  = pictureBox1.Width;
			m_nBitmapHeight = pictureBox1.Height;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemBitmapGet(formMain.m_nMixerUniqueID,
                m_BitmapUniqueId, ref m_hBitmapPicture, ref nSrcPosX, ref nSrcPosY, m_nBitmapWidth, m_nBitmapHeight);
			if (m_hBitmapPicture != IntPtr.Zero)
				pictureBox1.Refresh();
		}

		/// <summary>
		/// Loads the embedded image chosen by m_nResourceId into the picture item as encoded bytes.
		/// </summary>
		private void LoadPictureFromResources()
		{
			// A file-based item cannot be changed to memory content in place here, so it is
			// removed and the id reset to 0 to force the add path below.
			if (m_bPictureFromFile == true && m_BitmapUniqueId != 0)
			{
				formMain.m_audioAPI.DisplayVideoMixer.OSDItemRemove(formMain.m_nMixerUniqueID,m_BitmapUniqueId);
				m_BitmapUniqueId = 0;
			}

			byte[]					bufPicture = null;
            // ImageConverter turns each resource Image into a byte array, which is then handed to
            // the mixer together with its length.
            System.Drawing.ImageConverter converterPicture = new System.Drawing.ImageConverter();

			switch (m_nResourceId)
			{
                case 0:
                    bufPicture = (byte[])converterPicture.ConvertTo(VideoMixer.Properties.Resources.image1, typeof(byte[]));
                    break;
                case 1:
                    bufPicture = (byte[])converterPicture.ConvertTo(VideoMixer.Properties.Resources.image2, typeof(byte[]));
                    break;
                case 2:
                    bufPicture = (byte[])converterPicture.ConvertTo(VideoMixer.Properties.Resources.image3, typeof(byte[]));
                    break;
                // An out-of-range index returns before anything is added, so if a file item was
                // just removed the mixer is left with no picture item and m_BitmapUniqueId stays
                // 0.
                default:
                    return;
			}
			// Adding stores the new id; changing keeps the old id, so the alignment and
			// transparency handlers still address the same item.
			if (m_BitmapUniqueId == 0)
				m_BitmapUniqueId = formMain.m_audioAPI.DisplayVideoMixer.OSDItemPictureMemoryAdd(formMain.m_nMixerUniqueID,
                    bufPicture,bufPicture.Length,25,35,0,10,true);
			else
				formMain.m_audioAPI.DisplayVideoMixer.OSDItemPictureMemoryChange(formMain.m_nMixerUniqueID,
                    m_BitmapUniqueId,bufPicture,bufPicture.Length);
			m_bPictureFromFile = false;

			// A fresh item would otherwise lose the alignment the user picked before the reload.
			if (m_nPictureAlignment != (enumRectAlignment)(-1))
				formMain.m_audioAPI.DisplayVideoMixer.OSDItemChangeAlignment(formMain.m_nMixerUniqueID,m_BitmapUniqueId,m_nPictureAlignment);
			DisplayPicture();
		}

		/// <summary>
		/// Mirror of LoadPictureFromResources for a file path: a memory-based item is removed
		/// first, then the file item is added or changed, the flag set, the alignment applied again
		/// and the preview refreshed.
		/// </summary>
		private void LoadPictureFromFile(string strPathname)
		{
			if (m_bPictureFromFile == false && m_BitmapUniqueId != 0)
			{
				formMain.m_audioAPI.DisplayVideoMixer.OSDItemRemove(formMain.m_nMixerUniqueID,m_BitmapUniqueId);
				m_BitmapUniqueId = 0;
			}

			if (m_BitmapUniqueId == 0)
				m_BitmapUniqueId = formMain.m_audioAPI.DisplayVideoMixer.OSDItemPictureFileAdd(formMain.m_nMixerUniqueID,
                    strPathname,25,35,0,10,true);
			else
				formMain.m_audioAPI.DisplayVideoMixer.OSDItemPictureFileChange(formMain.m_nMixerUniqueID,
                    m_BitmapUniqueId,strPathname);
			m_bPictureFromFile = true;

			if (m_nPictureAlignment != (enumRectAlignment)(-1))
				formMain.m_audioAPI.DisplayVideoMixer.OSDItemChangeAlignment(formMain.m_nMixerUniqueID,
                    m_BitmapUniqueId,m_nPictureAlignment);
			DisplayPicture();
		}

        /// <summary>
        /// Syncs one edge of the OSD's normalized rectangle with a trackbar; the rectangle is read
        /// from the mixer first. With bDirection false the matching trackbar takes the mixer value.
        /// With true the trackbar value replaces one coordinate and all four are written back, so
        /// the other three edges stay as they were.
        /// </summary>
        void UpdatePosTrackbarControl(TrackBar ctrlTrackBar, bool bDirection)
        {
            float   fX1 = 0.0f, fY1 = 0.0f, fX2 = 0.0f, fY2 = 0.0f;
            float   fNewPos;

            formMain.m_audioAPI.DisplayVideoMixer.OSDNormalizedRectGet(formMain.m_nMixerUniqueID, ref fX1, ref fY1, ref fX2, ref fY2);
            if (bDirection == false)
            {
                // Matches on the control's Name string, so renaming a trackbar in the designer
                // makes it fall through to default and change nothing.
                switch (ctrlTrackBar.Name)
                {
                    case "trackBarLeft1":
                        // Convert.ToInt32 rounds to the nearest integer, ties to even, and
                        // TrackBar.Value throws if the result lies outside 0 to 100.
                        trackBarLeft1.Value = Convert.ToInt32(fX1); 
                        break;
                    case "trackBarTop1":
                        trackBarTop1.Value = Convert.ToInt32(fY1);
                        break;
                    case "trackBarRight1":
                        trackBarRight1.Value = Convert.ToInt32(fX2);
                        break;
                    case "trackBarBottom1":
                        trackBarBottom1.Value = Convert.ToInt32(fY2);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Example: Left trackbar at 30 with the mixer rectangle at 0,0,100,100 gives
                // OSDNormalizedRectSet(30,0,100,100).
                fNewPos = ctrlTrackBar.Value;
                switch (ctrlTrackBar.Name)
                {
                    case "trackBarLeft1":
                        fX1 = fNewPos;
                        break;
                    case "trackBarTop1":
                        fY1 = fNewPos;
                        break;
                    case "trackBarRight1":
                        fX2 = fNewPos;
                        break;
                    case "trackBarBottom1":
                        fY2 = fNewPos;
                        break;
                    default:
                        break;
                }
                formMain.m_audioAPI.DisplayVideoMixer.OSDNormalizedRectSet(formMain.m_nMixerUniqueID, fX1, fY1, fX2, fY2);
            }
        }

		/// <summary>
		/// Sets up the initial OSD state once, on first show. The order matters only in that every
		/// item is created before any handler can use its id.
		/// </summary>
		private void FormOSD_Load(object sender, System.EventArgs e)
		{
			m_colorKey = formMain.m_audioAPI.DisplayVideoMixer.OSDKeyColorGet(formMain.m_nMixerUniqueID);

			// Setting Value in code does not raise Scroll, so these only show a full 0 to 100
			// extent and send nothing to the mixer.
			trackBarLeft1.Value = 0; 
			trackBarTop1.Value = 0;
			trackBarRight1.Value = 100; 
			trackBarBottom1.Value = 100;

			// m_nResourceId is still 0 and no item exists yet, so this adds the first embedded
			// picture.
			LoadPictureFromResources();

			textBox1.Text = "This is a simple text";
			m_logfontText.lfHeight = 24;
			m_logfontText.lfWeight = 700;
			m_strFacename = "Arial";
			m_colorText =  Color.Red;
			m_nTextAlignment = enumTextAlignment.TEXTALIGN_LEFT;
			// The trailing Color.Black and 2 are passed again in every OutlineTextChange call
			// below; keep them matching or a later change will alter the look.
			m_TextUniqueId = formMain.m_audioAPI.DisplayVideoMixer.OSDItemOutlineTextAdd(formMain.m_nMixerUniqueID,
                textBox1.Text,0,10,0,0,true,m_logfontText,m_strFacename,m_colorText,Color.Black,m_nTextAlignment,2);

			m_colorRect = Color.Green;
			// Set before the add so the slider and the item's starting transparency agree.
			trackBarRectTransparency.Value = 60;
			// The geometry 0,80,100,15 is repeated in buttonChangeRectColor_Click; change both
			// together.
			m_RectUniqueId= formMain.m_audioAPI.DisplayVideoMixer.OSDItemRectangleAdd(formMain.m_nMixerUniqueID,
                0, 80, 100, 15, (short)trackBarRectTransparency.Value, 40, true, m_colorRect);
		}

		private void checkBoxEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both branches pass false as the third argument; only the enable flag follows the
			// checkbox.
			if (checkBoxEnable.Checked == true)
				formMain.m_audioAPI.DisplayVideoMixer.OSDEnable(formMain.m_nMixerUniqueID,true,false);
			else
				formMain.m_audioAPI.DisplayVideoMixer.OSDEnable(formMain.m_nMixerUniqueID,false,false);
		}

		private void buttonLoadPicture_Click(object sender, System.EventArgs e)
		{
			openFileDialog1.Filter = "Graphic files (*.bmp;*.jpg;*.dib;*.gif;*.png)|*.bmp;*.jpg;*.dib;*.gif;*.png|All files (*.*)|*.*";
			// Cancel leaves the current picture item untouched.
			DialogResult dialogResult = openFileDialog1.ShowDialog();
			if (dialogResult == System.Windows.Forms.DialogResult.OK)
				LoadPictureFromFile(openFileDialog1.FileName);
		}

		private void buttonUpdateText_Click(object sender, System.EventArgs e)
		{
			// The change call takes the full text definition, so all current settings are sent
			// along with the new text.
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemOutlineTextChange(formMain.m_nMixerUniqueID,
                m_TextUniqueId,textBox1.Text,m_logfontText,m_strFacename,m_colorText,Color.Black,m_nTextAlignment,2);
		}

		private void trackBarTextTransparency_Scroll(object sender, System.EventArgs e)
		{
            // The slider's 0 to 100 value is cast to short and sent as the item's alpha.
            formMain.m_audioAPI.DisplayVideoMixer.OSDItemAlphaSet(formMain.m_nMixerUniqueID, 
                m_TextUniqueId, (short)trackBarTextTransparency.Value);
        }

		/// <summary>
		/// Checked is not tested, so this runs when the button is checked and when it is unchecked;
		/// each text-alignment handler writes its own alignment unconditionally.
		/// </summary>
		private void radioButtonLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nTextAlignment = enumTextAlignment.TEXTALIGN_LEFT;
			// The only text-alignment handler that returns early when formMain is null; its field
			// update above still happens.
			if (formMain == null)
				return;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemOutlineTextChange(formMain.m_nMixerUniqueID,
                m_TextUniqueId,textBox1.Text,m_logfontText,m_strFacename,m_colorText,Color.Black,m_nTextAlignment,2);
		}

		private void radioButtonCenter_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nTextAlignment = enumTextAlignment.TEXTALIGN_CENTER;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemOutlineTextChange(formMain.m_nMixerUniqueID,
                m_TextUniqueId,textBox1.Text,m_logfontText,m_strFacename,m_colorText,Color.Black,m_nTextAlignment,2);
		}

		private void radioButtonRight_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nTextAlignment = enumTextAlignment.TEXTALIGN_RIGHT;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemOutlineTextChange(formMain.m_nMixerUniqueID,
                m_TextUniqueId,textBox1.Text,m_logfontText,m_strFacename,m_colorText,Color.Black,m_nTextAlignment,2);
		}

		/// <summary>
		/// Each edge trackbar writes its value to the mixer through the shared helper with
		/// bDirection true.
		/// </summary>
		private void trackBarLeft1_Scroll(object sender, System.EventArgs e)
		{
            UpdatePosTrackbarControl(trackBarLeft1, true);
		}

		private void trackBarTop1_Scroll(object sender, System.EventArgs e)
		{
            UpdatePosTrackbarControl(trackBarTop1, true);
		}

		private void trackBarRight1_Scroll(object sender, System.EventArgs e)
		{
            UpdatePosTrackbarControl(trackBarRight1, true);
		}

		private void trackBarBottom1_Scroll(object sender, System.EventArgs e)
		{
            UpdatePosTrackbarControl(trackBarBottom1, true);
		}

		private void checkBoxScrollText_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked starts horizontal movement of the text item; unchecking sets no movement
			// with 0 as the second value.
			if (checkBoxScrollText.Checked == true)
				formMain.m_audioAPI.DisplayVideoMixer.OSDItemMovementSet(formMain.m_nMixerUniqueID,m_TextUniqueId,enumOSDAutoMoveDirection.OSD_AUTOMOVE_RIGHT,100);
			else
				formMain.m_audioAPI.DisplayVideoMixer.OSDItemMovementSet(formMain.m_nMixerUniqueID,m_TextUniqueId,enumOSDAutoMoveDirection.OSD_AUTOMOVE_NONE,0);
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// Hiding rather than closing keeps the form and its item ids alive for the next show;
			// Load does not run again on a later show.
			Hide();
		}

		/// <summary>
		/// Copies the chosen font's face name and style values into the mixer's font description
		/// and resends the text.
		/// </summary>
		private void buttonChangeFont_Click(object sender, System.EventArgs e)
		{
			DialogResult dialogResult = fontDialog1.ShowDialog(this);
			if (dialogResult == System.Windows.Forms.DialogResult.OK)
			{
				m_fontText = fontDialog1.Font;
				LOGFONT logFont = new LOGFONT();
				// ToLogFont fills the sequential LOGFONT defined above; width, charset and the
				// other fields are not copied over.
				m_fontText.ToLogFont(logFont);
				m_strFacename = logFont.lfFaceName;
				m_logfontText.lfHeight    = logFont.lfHeight;
				m_logfontText.lfWeight    = logFont.lfWeight;
				m_logfontText.lfItalic    = logFont.lfItalic;
				m_logfontText.lfUnderline = logFont.lfUnderline;
				m_logfontText.lfStrikeOut = logFont.lfStrikeOut;
				enumErrorCodes nRetval = formMain.m_audioAPI.DisplayVideoMixer.OSDItemOutlineTextChange(formMain.m_nMixerUniqueID,
                    m_TextUniqueId,textBox1.Text,m_logfontText,m_strFacename,m_colorText,Color.Black,m_nTextAlignment,2);
				// The fields above are already updated even when the mixer call fails, so later
				// text changes resend the rejected font.
				if (nRetval != enumErrorCodes.ERR_NOERROR)
					MessageBox.Show("Cannot change font due to error " + nRetval.ToString());
			}
		}

		private void buttonChangeColor_Click(object sender, System.EventArgs e)
		{
			// Preset so the dialog opens on the current colour.
			colorDialog1.Color = m_colorText;
			DialogResult dialogResult =  colorDialog1.ShowDialog(this);
			if (dialogResult == System.Windows.Forms.DialogResult.OK)
			{
				m_colorText = colorDialog1.Color;
				formMain.m_audioAPI.DisplayVideoMixer.OSDItemOutlineTextChange(formMain.m_nMixerUniqueID,
                    m_TextUniqueId,textBox1.Text,m_logfontText,m_strFacename,m_colorText,Color.Black,m_nTextAlignment,2);
			}
		}

		private void buttonKeyColor_Click(object sender, System.EventArgs e)
		{
			colorDialog1.Color = m_colorKey;
			DialogResult dialogResult = colorDialog1.ShowDialog(this);
			if (dialogResult == System.Windows.Forms.DialogResult.OK)
			{
				m_colorKey = colorDialog1.Color;
				// The key colour is set for the whole mixer, since the call takes no item id.
				formMain.m_audioAPI.DisplayVideoMixer.OSDKeyColorSet(formMain.m_nMixerUniqueID,m_colorKey);
			}
		}

		private void trackBarRectTransparency_Scroll(object sender, System.EventArgs e)
		{
			// Same alpha path as the text slider, aimed at the rectangle item.
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemAlphaSet(formMain.m_nMixerUniqueID,m_RectUniqueId,(short)trackBarRectTransparency.Value);
		}

		private void buttonChangeRectColor_Click(object sender, System.EventArgs e)
		{
			colorDialog1.Color = m_colorRect;
			DialogResult dialogResult = colorDialog1.ShowDialog(this);
			if (dialogResult == System.Windows.Forms.DialogResult.OK)
			{
				m_colorRect = colorDialog1.Color;
				// Position and size must match the values given in FormOSD_Load, or a colour
				// change also moves the rectangle.
				formMain.m_audioAPI.DisplayVideoMixer.OSDItemRectangleChange(formMain.m_nMixerUniqueID,
                    m_RectUniqueId,0,80,100,15,m_colorRect);
			}
		}

		/// <summary>
		/// Remembers the alignment so the loaders apply it again, then applies it to the current
		/// picture item at once; the other eight grid buttons follow the same pattern, and none
		/// tests Checked.
		/// </summary>
		private void radioButtonLT_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nPictureAlignment = enumRectAlignment.RECTALIGN_LEFT_TOP;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemChangeAlignment(formMain.m_nMixerUniqueID,
                m_BitmapUniqueId,enumRectAlignment.RECTALIGN_LEFT_TOP);
		}

		private void radioButtonCT_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nPictureAlignment = enumRectAlignment.RECTALIGN_CENTER_TOP;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemChangeAlignment(formMain.m_nMixerUniqueID,
                m_BitmapUniqueId,enumRectAlignment.RECTALIGN_CENTER_TOP);
		}

		private void radioButtonRT_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nPictureAlignment = enumRectAlignment.RECTALIGN_RIGHT_TOP;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemChangeAlignment(formMain.m_nMixerUniqueID,
                m_BitmapUniqueId,enumRectAlignment.RECTALIGN_RIGHT_TOP);
		}

		private void radioButtonLM_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nPictureAlignment = enumRectAlignment.RECTALIGN_LEFT_MIDDLE;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemChangeAlignment(formMain.m_nMixerUniqueID,
                m_BitmapUniqueId,enumRectAlignment.RECTALIGN_LEFT_MIDDLE);
		}

		private void radioButtonCM_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nPictureAlignment = enumRectAlignment.RECTALIGN_CENTER_MIDDLE;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemChangeAlignment(formMain.m_nMixerUniqueID,
                m_BitmapUniqueId,enumRectAlignment.RECTALIGN_CENTER_MIDDLE);
		}

		private void radioButtonRM_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nPictureAlignment = enumRectAlignment.RECTALIGN_RIGHT_MIDDLE;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemChangeAlignment(formMain.m_nMixerUniqueID,
                m_BitmapUniqueId,enumRectAlignment.RECTALIGN_RIGHT_MIDDLE);
		}

		private void radioButtonLB_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nPictureAlignment = enumRectAlignment.RECTALIGN_LEFT_BOTTOM;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemChangeAlignment(formMain.m_nMixerUniqueID,
                m_BitmapUniqueId,enumRectAlignment.RECTALIGN_LEFT_BOTTOM);
		}

		private void radioButtonCB_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nPictureAlignment = enumRectAlignment.RECTALIGN_CENTER_BOTTOM;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemChangeAlignment(formMain.m_nMixerUniqueID,
                m_BitmapUniqueId,enumRectAlignment.RECTALIGN_CENTER_BOTTOM);
		}

		private void radioButtonRB_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nPictureAlignment = enumRectAlignment.RECTALIGN_RIGHT_BOTTOM;
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemChangeAlignment(formMain.m_nMixerUniqueID,
                m_BitmapUniqueId,enumRectAlignment.RECTALIGN_RIGHT_BOTTOM);
		}

		private void buttonPrevPicture_Click(object sender, System.EventArgs e)
		{
			// This wraps within 0 to 2 to match the switch in LoadPictureFromResources. For
			// example, stepping back from 0 gives -1, which becomes 2. Adding a picture means
			// changing these bounds and that switch together.
			m_nResourceId--;
			if (m_nResourceId < 0)
				m_nResourceId = 2;
			LoadPictureFromResources();
		}

		private void buttonNextPicture_Click(object sender, System.EventArgs e)
		{
			// Example: 2 steps to 3, which wraps to 0.
			m_nResourceId++;
			if (m_nResourceId > 2)
				m_nResourceId = 0;
			LoadPictureFromResources();
		}

		/// <summary>
		/// Raised by the Refresh in DisplayPicture and by any normal repaint of the box.
		/// </summary>
		private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			DrawPicture(e.Graphics);
		}

		private void trackBarBitmapTransparency_Scroll(object sender, System.EventArgs e)
		{
			// The value is sent only when the user moves the slider, to whatever id the picture
			// item has at that moment.
			formMain.m_audioAPI.DisplayVideoMixer.OSDItemAlphaSet(formMain.m_nMixerUniqueID,m_BitmapUniqueId,(short)trackBarBitmapTransparency.Value);
		}
	}
}
