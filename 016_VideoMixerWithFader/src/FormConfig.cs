/*
 * Edits the timing and curve settings of the fader held by the frmFader passed in as formFader,
 * through its m_audioAPI object. On load the form ties the fader display to labelFaderDisplay,
 * fills the controls from the fader's current values, and creates two curve designers drawn at the
 * places held by the hidden picture boxes. OK and "Apply changes" both go through ValidateValues,
 * which parses the text boxes, writes them and the chosen curves back to the fader, and refreshes
 * the total mixing time. OK and Cancel only hide the form, so the designer ids and the display
 * binding survive between showings. timer1 redraws the fader display once, shortly after each
 * activation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AudioDjStudioApi;

namespace VideoMixerWithFader
{
	/// <summary>
	/// Summary description for FormConfig.
	/// </summary>
	public class FormConfig : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelFaderDisplay;
		/// <summary>
		/// One-shot redraw trigger: enabled by Load and Activated, disabled again in its own
		/// Elapsed handler. Because its SynchronizingObject is this form, Elapsed runs on the UI
		/// thread.
		/// </summary>
		private System.Timers.Timer timer1;
		private System.Windows.Forms.Button buttonUpdateGraphics;
		private System.Windows.Forms.CheckBox checkBoxFadeInEnabled;
		private System.Windows.Forms.CheckBox checkBoxFadeOutEnabled;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxFadeStartFromEnd;
		private System.Windows.Forms.TextBox textBoxFadeOutDuration;
		private System.Windows.Forms.TextBox textBoxFadeInDuration;
		private System.Windows.Forms.TextBox textBoxFadeInDelay;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label labelTotalMixTime;
		private System.Windows.Forms.TextBox textBoxFadeInSeekPos;
		private System.Windows.Forms.TextBox textBoxFadeOutDelay;
		private System.Windows.Forms.Button buttonOK;
		#region Auto-fade designer in/out variables
		private System.Windows.Forms.GroupBox groupBoxControlPointsOut;
		private System.Windows.Forms.Label labelOutRightY;
		private System.Windows.Forms.Label labelOutRightX;
		private System.Windows.Forms.Label labelOutLeftY;
		private System.Windows.Forms.Label labelOutLeftX;
		private System.Windows.Forms.GroupBox groupBoxControlPointsIn;
		private System.Windows.Forms.Label labelInRightY;
		private System.Windows.Forms.Label labelInRightX;
		private System.Windows.Forms.Label labelInLeftY;
		private System.Windows.Forms.Label labelInLeftX;
		private System.Windows.Forms.PictureBox pictureBoxFadeOut;
		private System.Windows.Forms.PictureBox pictureBoxFadeIn;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioFadeOutCustom;
		private System.Windows.Forms.RadioButton radioFadeOutSmooth;
		private System.Windows.Forms.RadioButton radioFadeOutCosine;
		private System.Windows.Forms.RadioButton radioFadeOutExp;
		private System.Windows.Forms.RadioButton radioFadeOutLinear;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton radioFadeInCustom;
		private System.Windows.Forms.RadioButton radioFadeInSmooth;
		private System.Windows.Forms.RadioButton radioFadeInCosine;
		private System.Windows.Forms.RadioButton radioFadeInExp;
		private System.Windows.Forms.RadioButton radioFadeInLinear;
		#endregion
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Ids returned by CurveDesigner.Create in FormConfig_Load. They are passed back to the
		/// library to select a designer and are compared in UpdateCurvePoints to tell which group
		/// of labels to update.
		/// </summary>
		private int m_nScaleDesignerFadeInId,  m_nScaleDesignerFadeOutId;
		/// <summary>
		/// Owner of the shared audio API object. It must be assigned before the form is first
		/// shown, because FormConfig_Load and every handler reach the fader through it.
		/// </summary>
		internal frmFader formFader;
		/// <summary>
		/// Set only at the end of FormConfig_Load, after both designers exist. The Custom radio
		/// handlers test it so they do nothing until the designer ids are real.
		/// </summary>
		private bool m_bHandleValid;

		internal enum Players
		{
			A = 0,
			B
		}

		public FormConfig()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelFaderDisplay = new System.Windows.Forms.Label();
			this.timer1 = new System.Timers.Timer();
			this.buttonUpdateGraphics = new System.Windows.Forms.Button();
			this.checkBoxFadeInEnabled = new System.Windows.Forms.CheckBox();
			this.checkBoxFadeOutEnabled = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxFadeStartFromEnd = new System.Windows.Forms.TextBox();
			this.textBoxFadeOutDuration = new System.Windows.Forms.TextBox();
			this.textBoxFadeInDuration = new System.Windows.Forms.TextBox();
			this.textBoxFadeInSeekPos = new System.Windows.Forms.TextBox();
			this.textBoxFadeOutDelay = new System.Windows.Forms.TextBox();
			this.textBoxFadeInDelay = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.labelTotalMixTime = new System.Windows.Forms.Label();
			this.groupBoxControlPointsOut = new System.Windows.Forms.GroupBox();
			this.labelOutRightY = new System.Windows.Forms.Label();
			this.labelOutRightX = new System.Windows.Forms.Label();
			this.labelOutLeftY = new System.Windows.Forms.Label();
			this.labelOutLeftX = new System.Windows.Forms.Label();
			this.groupBoxControlPointsIn = new System.Windows.Forms.GroupBox();
			this.labelInRightY = new System.Windows.Forms.Label();
			this.labelInRightX = new System.Windows.Forms.Label();
			this.labelInLeftY = new System.Windows.Forms.Label();
			this.labelInLeftX = new System.Windows.Forms.Label();
			this.pictureBoxFadeOut = new System.Windows.Forms.PictureBox();
			this.pictureBoxFadeIn = new System.Windows.Forms.PictureBox();
			this.label12 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.radioFadeOutCustom = new System.Windows.Forms.RadioButton();
			this.radioFadeOutSmooth = new System.Windows.Forms.RadioButton();
			this.radioFadeOutCosine = new System.Windows.Forms.RadioButton();
			this.radioFadeOutExp = new System.Windows.Forms.RadioButton();
			this.radioFadeOutLinear = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioFadeInCustom = new System.Windows.Forms.RadioButton();
			this.radioFadeInSmooth = new System.Windows.Forms.RadioButton();
			this.radioFadeInCosine = new System.Windows.Forms.RadioButton();
			this.radioFadeInExp = new System.Windows.Forms.RadioButton();
			this.radioFadeInLinear = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.groupBoxControlPointsOut.SuspendLayout();
			this.groupBoxControlPointsIn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFadeOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFadeIn)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.buttonOK.ForeColor = System.Drawing.Color.Black;
			this.buttonOK.Location = new System.Drawing.Point(317, 460);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(112, 40);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.buttonCancel.ForeColor = System.Drawing.Color.Black;
			this.buttonCancel.Location = new System.Drawing.Point(453, 460);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(112, 40);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// labelFaderDisplay
			// 
			this.labelFaderDisplay.BackColor = System.Drawing.Color.Black;
			this.labelFaderDisplay.Location = new System.Drawing.Point(35, 72);
			this.labelFaderDisplay.Name = "labelFaderDisplay";
			this.labelFaderDisplay.Size = new System.Drawing.Size(208, 202);
			this.labelFaderDisplay.TabIndex = 2;
			// 
			// timer1
			// 
			this.timer1.SynchronizingObject = this;
			this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
			// 
			// buttonUpdateGraphics
			// 
			this.buttonUpdateGraphics.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.buttonUpdateGraphics.ForeColor = System.Drawing.Color.Black;
			this.buttonUpdateGraphics.Location = new System.Drawing.Point(35, 320);
			this.buttonUpdateGraphics.Name = "buttonUpdateGraphics";
			this.buttonUpdateGraphics.Size = new System.Drawing.Size(200, 44);
			this.buttonUpdateGraphics.TabIndex = 3;
			this.buttonUpdateGraphics.Text = "Apply changes and update graphics";
			this.buttonUpdateGraphics.UseVisualStyleBackColor = false;
			this.buttonUpdateGraphics.Click += new System.EventHandler(this.buttonUpdateGraphics_Click);
			// 
			// checkBoxFadeInEnabled
			// 
			this.checkBoxFadeInEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxFadeInEnabled.ForeColor = System.Drawing.Color.Cyan;
			this.checkBoxFadeInEnabled.Location = new System.Drawing.Point(288, 24);
			this.checkBoxFadeInEnabled.Name = "checkBoxFadeInEnabled";
			this.checkBoxFadeInEnabled.Size = new System.Drawing.Size(208, 16);
			this.checkBoxFadeInEnabled.TabIndex = 4;
			this.checkBoxFadeInEnabled.Text = "Fade-In enabled";
			// 
			// checkBoxFadeOutEnabled
			// 
			this.checkBoxFadeOutEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxFadeOutEnabled.ForeColor = System.Drawing.Color.Cyan;
			this.checkBoxFadeOutEnabled.Location = new System.Drawing.Point(288, 53);
			this.checkBoxFadeOutEnabled.Name = "checkBoxFadeOutEnabled";
			this.checkBoxFadeOutEnabled.Size = new System.Drawing.Size(208, 16);
			this.checkBoxFadeOutEnabled.TabIndex = 5;
			this.checkBoxFadeOutEnabled.Text = "Fade-Out enabled";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Cyan;
			this.label1.Location = new System.Drawing.Point(288, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 24);
			this.label1.TabIndex = 6;
			this.label1.Text = "Mix start from end";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Cyan;
			this.label2.Location = new System.Drawing.Point(288, 113);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(160, 24);
			this.label2.TabIndex = 7;
			this.label2.Text = "Fade-Out duration";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Cyan;
			this.label3.Location = new System.Drawing.Point(288, 146);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(160, 24);
			this.label3.TabIndex = 8;
			this.label3.Text = "Fade-In duration";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.Cyan;
			this.label4.Location = new System.Drawing.Point(288, 179);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(160, 24);
			this.label4.TabIndex = 9;
			this.label4.Text = "Fade-In seek position";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.Cyan;
			this.label5.Location = new System.Drawing.Point(288, 212);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(160, 24);
			this.label5.TabIndex = 10;
			this.label5.Text = "Fade-Out delay from mix start";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.Cyan;
			this.label6.Location = new System.Drawing.Point(288, 245);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(160, 24);
			this.label6.TabIndex = 11;
			this.label6.Text = "Fade-In delay from mix start";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxFadeStartFromEnd
			// 
			this.textBoxFadeStartFromEnd.Location = new System.Drawing.Point(448, 82);
			this.textBoxFadeStartFromEnd.Name = "textBoxFadeStartFromEnd";
			this.textBoxFadeStartFromEnd.Size = new System.Drawing.Size(48, 20);
			this.textBoxFadeStartFromEnd.TabIndex = 12;
			this.textBoxFadeStartFromEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// textBoxFadeOutDuration
			// 
			this.textBoxFadeOutDuration.Location = new System.Drawing.Point(448, 115);
			this.textBoxFadeOutDuration.Name = "textBoxFadeOutDuration";
			this.textBoxFadeOutDuration.Size = new System.Drawing.Size(48, 20);
			this.textBoxFadeOutDuration.TabIndex = 13;
			this.textBoxFadeOutDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// textBoxFadeInDuration
			// 
			this.textBoxFadeInDuration.Location = new System.Drawing.Point(448, 148);
			this.textBoxFadeInDuration.Name = "textBoxFadeInDuration";
			this.textBoxFadeInDuration.Size = new System.Drawing.Size(48, 20);
			this.textBoxFadeInDuration.TabIndex = 14;
			this.textBoxFadeInDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// textBoxFadeInSeekPos
			// 
			this.textBoxFadeInSeekPos.Location = new System.Drawing.Point(448, 181);
			this.textBoxFadeInSeekPos.Name = "textBoxFadeInSeekPos";
			this.textBoxFadeInSeekPos.Size = new System.Drawing.Size(48, 20);
			this.textBoxFadeInSeekPos.TabIndex = 15;
			this.textBoxFadeInSeekPos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// textBoxFadeOutDelay
			// 
			this.textBoxFadeOutDelay.Location = new System.Drawing.Point(448, 214);
			this.textBoxFadeOutDelay.Name = "textBoxFadeOutDelay";
			this.textBoxFadeOutDelay.Size = new System.Drawing.Size(48, 20);
			this.textBoxFadeOutDelay.TabIndex = 16;
			this.textBoxFadeOutDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// textBoxFadeInDelay
			// 
			this.textBoxFadeInDelay.Location = new System.Drawing.Point(448, 247);
			this.textBoxFadeInDelay.Name = "textBoxFadeInDelay";
			this.textBoxFadeInDelay.Size = new System.Drawing.Size(48, 20);
			this.textBoxFadeInDelay.TabIndex = 17;
			this.textBoxFadeInDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label7
			// 
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(56, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(160, 16);
			this.label7.TabIndex = 18;
			this.label7.Text = "LINE COLORS LEGENDA";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(57)), ((System.Byte)(57)), ((System.Byte)(82)));
			this.label8.ForeColor = System.Drawing.Color.Red;
			this.label8.Location = new System.Drawing.Point(56, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(160, 16);
			this.label8.TabIndex = 19;
			this.label8.Text = "Song fading out";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(57)), ((System.Byte)(57)), ((System.Byte)(82)));
			this.label9.ForeColor = System.Drawing.Color.Lime;
			this.label9.Location = new System.Drawing.Point(56, 40);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(160, 16);
			this.label9.TabIndex = 20;
			this.label9.Text = "Song fading in";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(57)), ((System.Byte)(57)), ((System.Byte)(82)));
			this.label10.ForeColor = System.Drawing.Color.Yellow;
			this.label10.Location = new System.Drawing.Point(8, 56);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(88, 16);
			this.label10.TabIndex = 21;
			this.label10.Text = "Mix start line";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(57)), ((System.Byte)(57)), ((System.Byte)(82)));
			this.label11.ForeColor = System.Drawing.Color.Magenta;
			this.label11.Location = new System.Drawing.Point(160, 56);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(120, 16);
			this.label11.TabIndex = 22;
			this.label11.Text = "Mix completed line";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(57)), ((System.Byte)(57)), ((System.Byte)(82)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(2, 120);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 154);
			this.pictureBox1.TabIndex = 23;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(31, 277);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(208, 24);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox2.TabIndex = 24;
			this.pictureBox2.TabStop = false;
			// 
			// labelTotalMixTime
			// 
			this.labelTotalMixTime.ForeColor = System.Drawing.Color.Cyan;
			this.labelTotalMixTime.Location = new System.Drawing.Point(288, 285);
			this.labelTotalMixTime.Name = "labelTotalMixTime";
			this.labelTotalMixTime.Size = new System.Drawing.Size(208, 16);
			this.labelTotalMixTime.TabIndex = 25;
			this.labelTotalMixTime.Text = "Total mixing time: -";
			this.labelTotalMixTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBoxControlPointsOut
			// 
			this.groupBoxControlPointsOut.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                   this.labelOutRightY,
                                                                                                   this.labelOutRightX,
                                                                                                   this.labelOutLeftY,
                                                                                                   this.labelOutLeftX});
			this.groupBoxControlPointsOut.ForeColor = System.Drawing.Color.Cyan;
			this.groupBoxControlPointsOut.Location = new System.Drawing.Point(696, 327);
			this.groupBoxControlPointsOut.Name = "groupBoxControlPointsOut";
			this.groupBoxControlPointsOut.Size = new System.Drawing.Size(168, 100);
			this.groupBoxControlPointsOut.TabIndex = 32;
			this.groupBoxControlPointsOut.TabStop = false;
			this.groupBoxControlPointsOut.Text = "Fade-out curve control points";
			// 
			// labelOutRightY
			// 
			this.labelOutRightY.Location = new System.Drawing.Point(32, 78);
			this.labelOutRightY.Name = "labelOutRightY";
			this.labelOutRightY.Size = new System.Drawing.Size(64, 16);
			this.labelOutRightY.TabIndex = 3;
			this.labelOutRightY.Text = "Right Y: -";
			// 
			// labelOutRightX
			// 
			this.labelOutRightX.Location = new System.Drawing.Point(32, 59);
			this.labelOutRightX.Name = "labelOutRightX";
			this.labelOutRightX.Size = new System.Drawing.Size(64, 16);
			this.labelOutRightX.TabIndex = 2;
			this.labelOutRightX.Text = "Right X: -";
			// 
			// labelOutLeftY
			// 
			this.labelOutLeftY.Location = new System.Drawing.Point(32, 40);
			this.labelOutLeftY.Name = "labelOutLeftY";
			this.labelOutLeftY.Size = new System.Drawing.Size(64, 16);
			this.labelOutLeftY.TabIndex = 1;
			this.labelOutLeftY.Text = "Left Y: -";
			// 
			// labelOutLeftX
			// 
			this.labelOutLeftX.Location = new System.Drawing.Point(32, 21);
			this.labelOutLeftX.Name = "labelOutLeftX";
			this.labelOutLeftX.Size = new System.Drawing.Size(64, 16);
			this.labelOutLeftX.TabIndex = 0;
			this.labelOutLeftX.Text = "Left X: -";
			// 
			// groupBoxControlPointsIn
			// 
			this.groupBoxControlPointsIn.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                  this.labelInRightY,
                                                                                                  this.labelInRightX,
                                                                                                  this.labelInLeftY,
                                                                                                  this.labelInLeftX});
			this.groupBoxControlPointsIn.ForeColor = System.Drawing.Color.Cyan;
			this.groupBoxControlPointsIn.Location = new System.Drawing.Point(520, 327);
			this.groupBoxControlPointsIn.Name = "groupBoxControlPointsIn";
			this.groupBoxControlPointsIn.Size = new System.Drawing.Size(168, 100);
			this.groupBoxControlPointsIn.TabIndex = 31;
			this.groupBoxControlPointsIn.TabStop = false;
			this.groupBoxControlPointsIn.Text = "Fade-in curve control points";
			// 
			// labelInRightY
			// 
			this.labelInRightY.Location = new System.Drawing.Point(32, 78);
			this.labelInRightY.Name = "labelInRightY";
			this.labelInRightY.Size = new System.Drawing.Size(64, 16);
			this.labelInRightY.TabIndex = 3;
			this.labelInRightY.Text = "Right Y: -";
			// 
			// labelInRightX
			// 
			this.labelInRightX.Location = new System.Drawing.Point(32, 59);
			this.labelInRightX.Name = "labelInRightX";
			this.labelInRightX.Size = new System.Drawing.Size(64, 16);
			this.labelInRightX.TabIndex = 2;
			this.labelInRightX.Text = "Right X: -";
			// 
			// labelInLeftY
			// 
			this.labelInLeftY.Location = new System.Drawing.Point(32, 40);
			this.labelInLeftY.Name = "labelInLeftY";
			this.labelInLeftY.Size = new System.Drawing.Size(64, 16);
			this.labelInLeftY.TabIndex = 1;
			this.labelInLeftY.Text = "Left Y: -";
			// 
			// labelInLeftX
			// 
			this.labelInLeftX.Location = new System.Drawing.Point(32, 21);
			this.labelInLeftX.Name = "labelInLeftX";
			this.labelInLeftX.Size = new System.Drawing.Size(64, 16);
			this.labelInLeftX.TabIndex = 0;
			this.labelInLeftX.Text = "Left X: -";
			// 
			// pictureBoxFadeOut
			// 
			this.pictureBoxFadeOut.BackColor = System.Drawing.Color.Black;
			this.pictureBoxFadeOut.Location = new System.Drawing.Point(720, 208);
			this.pictureBoxFadeOut.Name = "pictureBoxFadeOut";
			this.pictureBoxFadeOut.Size = new System.Drawing.Size(112, 112);
			this.pictureBoxFadeOut.TabIndex = 30;
			this.pictureBoxFadeOut.TabStop = false;
			this.pictureBoxFadeOut.Visible = false;
			// 
			// pictureBoxFadeIn
			// 
			this.pictureBoxFadeIn.BackColor = System.Drawing.Color.Black;
			this.pictureBoxFadeIn.Location = new System.Drawing.Point(552, 208);
			this.pictureBoxFadeIn.Name = "pictureBoxFadeIn";
			this.pictureBoxFadeIn.Size = new System.Drawing.Size(112, 112);
			this.pictureBoxFadeIn.TabIndex = 29;
			this.pictureBoxFadeIn.TabStop = false;
			this.pictureBoxFadeIn.Visible = false;
			// 
			// label12
			// 
			this.label12.ForeColor = System.Drawing.Color.Cyan;
			this.label12.Location = new System.Drawing.Point(544, 168);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(272, 40);
			this.label12.TabIndex = 28;
			this.label12.Text = "Curve designers: for Custom curves only, drag cyan handles in order to modify the curve\'s shape";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.radioFadeOutCustom,
                                                                                    this.radioFadeOutSmooth,
                                                                                    this.radioFadeOutCosine,
                                                                                    this.radioFadeOutExp,
                                                                                    this.radioFadeOutLinear});
			this.groupBox2.ForeColor = System.Drawing.Color.Cyan;
			this.groupBox2.Location = new System.Drawing.Point(696, 24);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(168, 140);
			this.groupBox2.TabIndex = 27;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Fade-out curve";
			// 
			// radioFadeOutCustom
			// 
			this.radioFadeOutCustom.Checked = true;
			this.radioFadeOutCustom.Location = new System.Drawing.Point(16, 114);
			this.radioFadeOutCustom.Name = "radioFadeOutCustom";
			this.radioFadeOutCustom.Size = new System.Drawing.Size(120, 16);
			this.radioFadeOutCustom.TabIndex = 5;
			this.radioFadeOutCustom.TabStop = true;
			this.radioFadeOutCustom.Text = "Custom";
			this.radioFadeOutCustom.CheckedChanged += new System.EventHandler(this.radioFadeOutCustom_CheckedChanged);
			// 
			// radioFadeOutSmooth
			// 
			this.radioFadeOutSmooth.Location = new System.Drawing.Point(16, 90);
			this.radioFadeOutSmooth.Name = "radioFadeOutSmooth";
			this.radioFadeOutSmooth.Size = new System.Drawing.Size(120, 16);
			this.radioFadeOutSmooth.TabIndex = 4;
			this.radioFadeOutSmooth.Text = "Smooth";
			this.radioFadeOutSmooth.CheckedChanged += new System.EventHandler(this.radioFadeOutSmooth_CheckedChanged);
			// 
			// radioFadeOutCosine
			// 
			this.radioFadeOutCosine.Location = new System.Drawing.Point(16, 66);
			this.radioFadeOutCosine.Name = "radioFadeOutCosine";
			this.radioFadeOutCosine.Size = new System.Drawing.Size(120, 16);
			this.radioFadeOutCosine.TabIndex = 3;
			this.radioFadeOutCosine.Text = "Cosine";
			this.radioFadeOutCosine.CheckedChanged += new System.EventHandler(this.radioFadeOutCosine_CheckedChanged);
			// 
			// radioFadeOutExp
			// 
			this.radioFadeOutExp.Location = new System.Drawing.Point(16, 42);
			this.radioFadeOutExp.Name = "radioFadeOutExp";
			this.radioFadeOutExp.Size = new System.Drawing.Size(120, 16);
			this.radioFadeOutExp.TabIndex = 2;
			this.radioFadeOutExp.Text = "Exponential";
			this.radioFadeOutExp.CheckedChanged += new System.EventHandler(this.radioFadeOutExp_CheckedChanged);
			// 
			// radioFadeOutLinear
			// 
			this.radioFadeOutLinear.Location = new System.Drawing.Point(16, 18);
			this.radioFadeOutLinear.Name = "radioFadeOutLinear";
			this.radioFadeOutLinear.Size = new System.Drawing.Size(120, 16);
			this.radioFadeOutLinear.TabIndex = 1;
			this.radioFadeOutLinear.Text = "Linear";
			this.radioFadeOutLinear.CheckedChanged += new System.EventHandler(this.radioFadeOutLinear_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.radioFadeInCustom,
                                                                                    this.radioFadeInSmooth,
                                                                                    this.radioFadeInCosine,
                                                                                    this.radioFadeInExp,
                                                                                    this.radioFadeInLinear});
			this.groupBox1.ForeColor = System.Drawing.Color.Cyan;
			this.groupBox1.Location = new System.Drawing.Point(520, 24);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(168, 140);
			this.groupBox1.TabIndex = 26;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Fade-in curve";
			// 
			// radioFadeInCustom
			// 
			this.radioFadeInCustom.Checked = true;
			this.radioFadeInCustom.Location = new System.Drawing.Point(16, 114);
			this.radioFadeInCustom.Name = "radioFadeInCustom";
			this.radioFadeInCustom.Size = new System.Drawing.Size(120, 16);
			this.radioFadeInCustom.TabIndex = 5;
			this.radioFadeInCustom.TabStop = true;
			this.radioFadeInCustom.Text = "Custom";
			this.radioFadeInCustom.CheckedChanged += new System.EventHandler(this.radioFadeInCustom_CheckedChanged);
			// 
			// radioFadeInSmooth
			// 
			this.radioFadeInSmooth.Location = new System.Drawing.Point(16, 90);
			this.radioFadeInSmooth.Name = "radioFadeInSmooth";
			this.radioFadeInSmooth.Size = new System.Drawing.Size(120, 16);
			this.radioFadeInSmooth.TabIndex = 4;
			this.radioFadeInSmooth.Text = "Smooth";
			this.radioFadeInSmooth.CheckedChanged += new System.EventHandler(this.radioFadeInSmooth_CheckedChanged);
			// 
			// radioFadeInCosine
			// 
			this.radioFadeInCosine.Location = new System.Drawing.Point(16, 66);
			this.radioFadeInCosine.Name = "radioFadeInCosine";
			this.radioFadeInCosine.Size = new System.Drawing.Size(120, 16);
			this.radioFadeInCosine.TabIndex = 3;
			this.radioFadeInCosine.Text = "Cosine";
			this.radioFadeInCosine.CheckedChanged += new System.EventHandler(this.radioFadeInCosine_CheckedChanged);
			// 
			// radioFadeInExp
			// 
			this.radioFadeInExp.Location = new System.Drawing.Point(16, 42);
			this.radioFadeInExp.Name = "radioFadeInExp";
			this.radioFadeInExp.Size = new System.Drawing.Size(120, 16);
			this.radioFadeInExp.TabIndex = 2;
			this.radioFadeInExp.Text = "Exponential";
			this.radioFadeInExp.CheckedChanged += new System.EventHandler(this.radioFadeInExp_CheckedChanged);
			// 
			// radioFadeInLinear
			// 
			this.radioFadeInLinear.Location = new System.Drawing.Point(16, 18);
			this.radioFadeInLinear.Name = "radioFadeInLinear";
			this.radioFadeInLinear.Size = new System.Drawing.Size(120, 16);
			this.radioFadeInLinear.TabIndex = 1;
			this.radioFadeInLinear.Text = "Linear";
			this.radioFadeInLinear.CheckedChanged += new System.EventHandler(this.radioFadeInLinear_CheckedChanged);
			// 
			// FormConfig
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(57)), ((System.Byte)(57)), ((System.Byte)(82)));
			this.ClientSize = new System.Drawing.Size(883, 520);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.groupBoxControlPointsOut,
                                                                          this.groupBoxControlPointsIn,
                                                                          this.pictureBoxFadeOut,
                                                                          this.pictureBoxFadeIn,
                                                                          this.label12,
                                                                          this.groupBox2,
                                                                          this.groupBox1,
                                                                          this.labelTotalMixTime,
                                                                          this.pictureBox2,
                                                                          this.pictureBox1,
                                                                          this.label11,
                                                                          this.label10,
                                                                          this.label9,
                                                                          this.label8,
                                                                          this.label7,
                                                                          this.textBoxFadeInDelay,
                                                                          this.textBoxFadeOutDelay,
                                                                          this.textBoxFadeInSeekPos,
                                                                          this.textBoxFadeInDuration,
                                                                          this.textBoxFadeOutDuration,
                                                                          this.textBoxFadeStartFromEnd,
                                                                          this.label6,
                                                                          this.label5,
                                                                          this.label4,
                                                                          this.label3,
                                                                          this.label2,
                                                                          this.label1,
                                                                          this.checkBoxFadeOutEnabled,
                                                                          this.checkBoxFadeInEnabled,
                                                                          this.buttonUpdateGraphics,
                                                                          this.labelFaderDisplay,
                                                                          this.buttonCancel,
                                                                          this.buttonOK});
			this.Name = "FormConfig";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Configure Fader";
			this.Load += new System.EventHandler(this.FormConfig_Load);
			this.Activated += new System.EventHandler(this.FormConfig_Activated);
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.groupBoxControlPointsOut.ResumeLayout(false);
			this.groupBoxControlPointsIn.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFadeOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxFadeIn)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Shows the four control-point values of a designer in the matching label group. Only the
		/// fade-in id goes to the "In" labels; every other id, including one this form did not
		/// create, updates the "Out" labels.
		/// </summary>
		internal void UpdateCurvePoints(int nDesignerUniqueId, int nLeftX, int nLeftY, int nRightX, int nRightY)
		{
			if(nDesignerUniqueId == m_nScaleDesignerFadeInId)
			{
				labelInLeftX.Text ="Left X: " + nLeftX.ToString();
				labelInLeftY.Text ="Left Y: " + nLeftY.ToString();
				labelInRightX.Text ="Right X: " + nRightX.ToString();
				labelInRightY.Text ="Right Y: " + nRightY.ToString();
			}
			else
			{
				labelOutLeftX.Text ="Left X: " + nLeftX.ToString();
				labelOutLeftY.Text ="Left Y: " + nLeftY.ToString();
				labelOutRightX.Text ="Right X: " + nRightX.ToString();
				labelOutRightY.Text ="Right Y: " + nRightY.ToString();
			}

		}

		/// <summary>
		/// Copies the dialog into the fader. Text that is not a whole number or is out of Int32
		/// range in any timing box leaves the fader as it was and returns false.
		/// </summary>
		private bool ValidateValues()
		{
			// All six values are parsed before anything is written, so a bad entry cannot leave
			// the fader half updated.
			int nFadeStartFromEnd, nFadeOutLength, nFadeInLength, nFadeInSeekPos, nFadeOutDelay, nFadeInDelay;
			// The || chain stops at the first box that fails. For example, "12.5" or "" in the
			// seek box shows the message and returns false before any fader property is touched.
			if(!int.TryParse(textBoxFadeStartFromEnd.Text, out nFadeStartFromEnd) || !int.TryParse(textBoxFadeOutDuration.Text, out nFadeOutLength) ||
				!int.TryParse(textBoxFadeInDuration.Text, out nFadeInLength) || !int.TryParse(textBoxFadeInSeekPos.Text, out nFadeInSeekPos) ||
				!int.TryParse(textBoxFadeOutDelay.Text, out nFadeOutDelay) || !int.TryParse(textBoxFadeInDelay.Text, out nFadeInDelay))
			{
				MessageBox.Show("The chosen timings are invalid.");
				return false;
			}

			formFader.m_audioAPI.Fader.FadeInEnabled = checkBoxFadeInEnabled.Checked;
			formFader.m_audioAPI.Fader.FadeOutEnabled = checkBoxFadeOutEnabled.Checked;
			formFader.m_audioAPI.Fader.FadeStartFromEnd = nFadeStartFromEnd;
			formFader.m_audioAPI.Fader.FadeOutLength = nFadeOutLength;
			formFader.m_audioAPI.Fader.FadeInLength = nFadeInLength;
			formFader.m_audioAPI.Fader.FadeInSeekPos = nFadeInSeekPos;
			formFader.m_audioAPI.Fader.FadeOutDelayFromMixStart = nFadeOutDelay;
			formFader.m_audioAPI.Fader.FadeInDelayFromMixStart = nFadeInDelay;

			// Read after the six assignments so the label shows the mix time computed from the new
			// values.
			labelTotalMixTime.Text = "Total mixing time: " + formFader.m_audioAPI.Fader.TotalMixingTime.ToString() + " ms";

			enumVolumeCurves fadeInCurve, fadeOutCurve;

			// Custom is the fallback whenever none of the other four radios is checked. The same
			// order is used for the fade-out group below.
			if(radioFadeInLinear.Checked == true)
				fadeInCurve = enumVolumeCurves.enumVolumeCurves_Linear;
			else if(radioFadeInExp.Checked == true)
				fadeInCurve = enumVolumeCurves.enumVolumeCurves_Exponential;
			else if(radioFadeInCosine.Checked == true)
				fadeInCurve = enumVolumeCurves.enumVolumeCurves_Cosine;
			else if(radioFadeInSmooth.Checked == true)
				fadeInCurve = enumVolumeCurves.enumVolumeCurves_Smooth;
			else
				fadeInCurve = enumVolumeCurves.enumVolumeCurves_Custom;

			if(radioFadeOutLinear.Checked == true)
				fadeOutCurve = enumVolumeCurves.enumVolumeCurves_Linear;
			else if(radioFadeOutExp.Checked == true)
				fadeOutCurve = enumVolumeCurves.enumVolumeCurves_Exponential;
			else if(radioFadeOutCosine.Checked == true)
				fadeOutCurve = enumVolumeCurves.enumVolumeCurves_Cosine;
			else if(radioFadeOutSmooth.Checked == true)
				fadeOutCurve = enumVolumeCurves.enumVolumeCurves_Smooth;
			else
				fadeOutCurve = enumVolumeCurves.enumVolumeCurves_Custom;

			// The designer id goes with the curve type, so for Custom the shape the user dragged
			// in that designer is what the fader takes.
			formFader.m_audioAPI.Fader.FadeInVolumeCurveSet(fadeInCurve, m_nScaleDesignerFadeInId);
			formFader.m_audioAPI.Fader.FadeOutVolumeCurveSet(fadeOutCurve, m_nScaleDesignerFadeOutId);
			return true;

		}

		/// <summary>
		/// WinForms raises Load only on the first showing. After Hide and a later Show, the boxes
		/// keep whatever text they last held rather than being reloaded from the fader.
		/// </summary>
		private void FormConfig_Load(object sender, System.EventArgs e)
		{
			// Update the input text-boxes with current information
			formFader.m_audioAPI.Fader.Display.Create(labelFaderDisplay.Handle);
			// The display is bound to the label's window handle; reading Handle creates that
			// window if it does not exist yet.
			formFader.m_audioAPI.Fader.Display.ColorBackground = System.Drawing.Color.Black;

			checkBoxFadeInEnabled.Checked = formFader.m_audioAPI.Fader.FadeInEnabled;
			checkBoxFadeOutEnabled.Checked = formFader.m_audioAPI.Fader.FadeOutEnabled;
			textBoxFadeStartFromEnd.Text = formFader.m_audioAPI.Fader.FadeStartFromEnd.ToString();
			textBoxFadeOutDuration.Text = formFader.m_audioAPI.Fader.FadeOutLength.ToString();
			textBoxFadeInDuration.Text = formFader.m_audioAPI.Fader.FadeInLength.ToString();
			textBoxFadeInSeekPos.Text = formFader.m_audioAPI.Fader.FadeInSeekPos.ToString();
			textBoxFadeOutDelay.Text = formFader.m_audioAPI.Fader.FadeOutDelayFromMixStart.ToString();
			textBoxFadeInDelay.Text = formFader.m_audioAPI.Fader.FadeInDelayFromMixStart.ToString();
			
			labelTotalMixTime.Text = "Total mixing time: " + formFader.m_audioAPI.Fader.TotalMixingTime.ToString() + " ms";

			// Create curve designers
			CURVE_DESIGNER_SETTINGS designerSettings_Fade_In = new CURVE_DESIGNER_SETTINGS();
			// The designer is a child of the form's own window, placed over the invisible
			// pictureBoxFadeIn rectangle. The picture box only supplies coordinates and size.
			m_nScaleDesignerFadeInId = formFader.m_audioAPI.VolumeAutomation.CurveDesigner.Create(this.Handle, pictureBoxFadeIn.Left, pictureBoxFadeIn.Top, pictureBoxFadeIn.Width, pictureBoxFadeIn.Height, this.BackColor);
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.GetGraphicalSettings(m_nScaleDesignerFadeInId, ref designerSettings_Fade_In);
			designerSettings_Fade_In.colorBackground = System.Drawing.Color.FromArgb(255, 0, 0, 0);
			designerSettings_Fade_In.colorCurveLine = System.Drawing.Color.FromArgb(255, 0, 255, 0);
			designerSettings_Fade_In.colorHandleLines = System.Drawing.Color.FromArgb(255, 255, 255, 255);
			// It's important to set the colors after a call to GetGraphicalSettings because
			// it assigns its values to the structure
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.SetGraphicalSettings(m_nScaleDesignerFadeInId, designerSettings_Fade_In);

			// Starting from the fade-in struct only gives the variable a value;
			// GetGraphicalSettings then fills it with the new designer's own settings through ref.
			CURVE_DESIGNER_SETTINGS designerSettings_Fade_Out = designerSettings_Fade_In;
			m_nScaleDesignerFadeOutId = formFader.m_audioAPI.VolumeAutomation.CurveDesigner.Create(this.Handle, pictureBoxFadeOut.Left, pictureBoxFadeOut.Top, pictureBoxFadeOut.Width, pictureBoxFadeOut.Height, this.BackColor);
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.GetGraphicalSettings(m_nScaleDesignerFadeOutId, ref designerSettings_Fade_Out);
			// Marks this designer as a fade-out curve; every other setting matches the fade-in
			// designer except the red curve line.
			designerSettings_Fade_Out.bFadeIn = false;
			designerSettings_Fade_Out.colorBackground = System.Drawing.Color.FromArgb(255, 0, 0, 0);
			designerSettings_Fade_Out.colorCurveLine = System.Drawing.Color.FromArgb(255, 255, 0, 0);
			designerSettings_Fade_Out.colorHandleLines = System.Drawing.Color.FromArgb(255, 255, 255, 255);
			// It's important to set the colors after a call to GetGraphicalSettings because
			// it assigns its values to the structure
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.SetGraphicalSettings(m_nScaleDesignerFadeOutId, designerSettings_Fade_Out);

			// Both designers start on Custom, matching the Custom radios that the designer code
			// checks by default.
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeInId, enumVolumeCurves.enumVolumeCurves_Custom);
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeOutId, enumVolumeCurves.enumVolumeCurves_Custom);

			// From here on the Custom radio handlers may call the library with the stored ids.
			m_bHandleValid = true;

			// Starts the one-shot timer so the fader display is drawn after the form has finished
			// loading.
			timer1.Enabled = true;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The form stays open on invalid input, so the user can correct the value and press OK
			// again.
			if(!ValidateValues()) return;
			this.Hide();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is written to the fader. Whatever was last applied with "Apply changes"
			// stays in effect.
			this.Hide();
		}

		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Disabled first so the display is shown once per enable, not on every interval.
			timer1.Enabled = false;
			formFader.m_audioAPI.Fader.Display.Show(true);

		}

		private void buttonUpdateGraphics_Click(object sender, System.EventArgs e)
		{
			// Unlike OK, this keeps the form open and redraws the display right away with the
			// values just written.
			if(!ValidateValues()) return;

			formFader.m_audioAPI.Fader.Display.Show(true);		
		}

		private void radioFadeInLinear_CheckedChanged(object sender, System.EventArgs e)
		{
			// The designer is switched to the built-in curve and the control-point labels are
			// hidden; the fader itself is not changed until ValidateValues runs. The other preset
			// handlers below follow the same pattern.
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeInId, enumVolumeCurves.enumVolumeCurves_Linear);
			groupBoxControlPointsIn.Visible = false;
		}

		private void radioFadeInExp_CheckedChanged(object sender, System.EventArgs e)
		{
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeInId, enumVolumeCurves.enumVolumeCurves_Exponential);
			groupBoxControlPointsIn.Visible = false;
		}

		private void radioFadeInCosine_CheckedChanged(object sender, System.EventArgs e)
		{
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeInId, enumVolumeCurves.enumVolumeCurves_Cosine);
			groupBoxControlPointsIn.Visible = false;
		}

		private void radioFadeInSmooth_CheckedChanged(object sender, System.EventArgs e)
		{
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeInId, enumVolumeCurves.enumVolumeCurves_Smooth);
			groupBoxControlPointsIn.Visible = false;
		}

		private void radioFadeInCustom_CheckedChanged(object sender, System.EventArgs e)
		{
			// Returns early until Load has created the designers, so no unassigned id reaches
			// DisplayCurveType.
			if(m_bHandleValid == false)
				return;

			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeInId, enumVolumeCurves.enumVolumeCurves_Custom);
			// Control points are shown only for Custom, the one curve whose handles can be
			// dragged.
			groupBoxControlPointsIn.Visible = true;
		}

		private void radioFadeOutLinear_CheckedChanged(object sender, System.EventArgs e)
		{
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeOutId, enumVolumeCurves.enumVolumeCurves_Linear);
			groupBoxControlPointsOut.Visible = false;
		}

		private void radioFadeOutExp_CheckedChanged(object sender, System.EventArgs e)
		{
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeOutId, enumVolumeCurves.enumVolumeCurves_Exponential);
			groupBoxControlPointsOut.Visible = false;
		}

		private void radioFadeOutCosine_CheckedChanged(object sender, System.EventArgs e)
		{
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeOutId, enumVolumeCurves.enumVolumeCurves_Cosine);
			groupBoxControlPointsOut.Visible = false;
		}

		private void radioFadeOutSmooth_CheckedChanged(object sender, System.EventArgs e)
		{
			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeOutId, enumVolumeCurves.enumVolumeCurves_Smooth);
			groupBoxControlPointsOut.Visible = false;
		}

		private void radioFadeOutCustom_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same guard as the fade-in Custom handler, for the fade-out designer.
			if(m_bHandleValid == false)
				return;

			formFader.m_audioAPI.VolumeAutomation.CurveDesigner.DisplayCurveType(m_nScaleDesignerFadeOutId, enumVolumeCurves.enumVolumeCurves_Custom);
			groupBoxControlPointsOut.Visible = true;
		}

		private void FormConfig_Activated(object sender, System.EventArgs e)
		{
			// Re-arms the one-shot timer so the display is redrawn whenever the form becomes
			// active again, for example when it is shown after being hidden.
			timer1.Enabled = true;
		}

	} // end of class FormConfig
} // end of namespace VideoMixerWithFader
