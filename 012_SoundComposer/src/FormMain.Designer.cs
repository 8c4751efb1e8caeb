using System.ComponentModel;
using SoundComposer;

namespace SoundComposer
{
    partial class FormMain
    {
        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Code généré par le composant Concepteur Windows Form
        /// </summary>
        private void InitializeComponent()
      {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.MainMenu1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNewSesssion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileLoadSesssion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveSesssion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileCloseSession = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSep = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileAddSound = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileAddSoundRaw = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileAddSoundMemory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileAddSoundMemoryRaw = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileAddSpeech = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileAppendSound = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSessionEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSessionRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.ListItems = new System.Windows.Forms.ListBox();
            this.Frame5 = new System.Windows.Forms.GroupBox();
            this.buttonStop = new System.Windows.Forms.Button();
            this.buttonPlay = new System.Windows.Forms.Button();
            this.buttonPause = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.timerMenuEnabler = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxMonitor = new System.Windows.Forms.TextBox();
            this.timerMonitor = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.mnuFileAppendSpeech = new System.Windows.Forms.ToolStripMenuItem();
            MainMenu1.SuspendLayout();
            Frame5.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu1
            // 
            this.MainMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.editToolStripMenuItem,
            this.mnuHelp});
            this.MainMenu1.Location = new System.Drawing.Point(0, 0);
            this.MainMenu1.Name = "MainMenu1";
            this.MainMenu1.Size = new System.Drawing.Size(708, 24);
            this.MainMenu1.TabIndex = 37;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNewSesssion,
            this.mnuFileLoadSesssion,
            this.mnuFileSaveSesssion,
            this.mnuFileCloseSession,
            this.mnuFileSep,
            this.mnuFileAddSound,
            this.mnuFileAddSoundRaw,
            this.mnuFileAddSoundMemory,
            this.mnuFileAddSoundMemoryRaw,
            this.mnuFileAddSpeech,
            this.toolStripSeparator1,
            this.mnuFileAppendSound,
            this.mnuFileAppendSpeech,
            this.mnuFileSep1,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(37, 20);
            this.mnuFile.Text = "&File";
            // 
            // mnuFileNewSesssion
            // 
            this.mnuFileNewSesssion.Name = "mnuFileNewSesssion";
            this.mnuFileNewSesssion.Size = new System.Drawing.Size(331, 22);
            this.mnuFileNewSesssion.Text = "&New session...";
            this.mnuFileNewSesssion.Click += new System.EventHandler(this.mnuFileNewSesssion_Click);
            // 
            // mnuFileLoadSesssion
            // 
            this.mnuFileLoadSesssion.Name = "mnuFileLoadSesssion";
            this.mnuFileLoadSesssion.Size = new System.Drawing.Size(331, 22);
            this.mnuFileLoadSesssion.Text = "&Load session...";
            this.mnuFileLoadSesssion.Click += new System.EventHandler(this.mnuFileLoadSesssion_Click);
            // 
            // mnuFileSaveSesssion
            // 
            this.mnuFileSaveSesssion.Name = "mnuFileSaveSesssion";
            this.mnuFileSaveSesssion.Size = new System.Drawing.Size(331, 22);
            this.mnuFileSaveSesssion.Text = "&Save session...";
            this.mnuFileSaveSesssion.Click += new System.EventHandler(this.mnuFileSaveSesssion_Click);
            // 
            // mnuFileCloseSession
            // 
            this.mnuFileCloseSession.Name = "mnuFileCloseSession";
            this.mnuFileCloseSession.Size = new System.Drawing.Size(331, 22);
            this.mnuFileCloseSession.Text = "&Close session";
            this.mnuFileCloseSession.Click += new System.EventHandler(this.mnuFileCloseSession_Click);
            // 
            // mnuFileSep
            // 
            this.mnuFileSep.Name = "mnuFileSep";
            this.mnuFileSep.Size = new System.Drawing.Size(328, 6);
            // 
            // mnuFileAddSound
            // 
            this.mnuFileAddSound.Name = "mnuFileAddSound";
            this.mnuFileAddSound.Size = new System.Drawing.Size(331, 22);
            this.mnuFileAddSound.Text = "Add sound file...";
            this.mnuFileAddSound.Click += new System.EventHandler(this.mnuFileAddSound_Click);
            // 
            // mnuFileAddSoundRaw
            // 
            this.mnuFileAddSoundRaw.Name = "mnuFileAddSoundRaw";
            this.mnuFileAddSoundRaw.Size = new System.Drawing.Size(331, 22);
            this.mnuFileAddSoundRaw.Text = "Add RAW sound file...";
            this.mnuFileAddSoundRaw.Click += new System.EventHandler(this.mnuFileAddSoundRaw_Click);
            // 
            // mnuFileAddSoundMemory
            // 
            this.mnuFileAddSoundMemory.Name = "mnuFileAddSoundMemory";
            this.mnuFileAddSoundMemory.Size = new System.Drawing.Size(331, 22);
            this.mnuFileAddSoundMemory.Text = "Add sound file from memory buffer (test)...";
            this.mnuFileAddSoundMemory.Click += new System.EventHandler(this.mnuFileAddSoundMemory_Click);
            // 
            // mnuFileAddSoundMemoryRaw
            // 
            this.mnuFileAddSoundMemoryRaw.Name = "mnuFileAddSoundMemoryRaw";
            this.mnuFileAddSoundMemoryRaw.Size = new System.Drawing.Size(331, 22);
            this.mnuFileAddSoundMemoryRaw.Text = "Add RAW sound file from memory buffer (test)...";
            this.mnuFileAddSoundMemoryRaw.Click += new System.EventHandler(this.mnuFileAddSoundMemoryRaw_Click);
            // 
            // mnuFileAddSpeech
            // 
            this.mnuFileAddSpeech.Name = "mnuFileAddSpeech";
            this.mnuFileAddSpeech.Size = new System.Drawing.Size(331, 22);
            this.mnuFileAddSpeech.Text = "Add speech text...";
            this.mnuFileAddSpeech.Click += new System.EventHandler(this.mnuFileAddSpeech_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(328, 6);
            // 
            // mnuFileAppendSound
            // 
            this.mnuFileAppendSound.Name = "mnuFileAppendSound";
            this.mnuFileAppendSound.Size = new System.Drawing.Size(331, 22);
            this.mnuFileAppendSound.Text = "Append sound file to selected item...";
            this.mnuFileAppendSound.Click += new System.EventHandler(this.mnuFileAppendSound_Click);
            // 
            // mnuFileSep1
            // 
            this.mnuFileSep1.Name = "mnuFileSep1";
            this.mnuFileSep1.Size = new System.Drawing.Size(328, 6);
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            this.mnuFileExit.Size = new System.Drawing.Size(331, 22);
            this.mnuFileExit.Text = "&Exit";
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSessionEdit,
            this.mnuSessionRemove});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // mnuSessionEdit
            // 
            this.mnuSessionEdit.Name = "mnuSessionEdit";
            this.mnuSessionEdit.Size = new System.Drawing.Size(190, 22);
            this.mnuSessionEdit.Text = "Edit selected item...";
            this.mnuSessionEdit.Click += new System.EventHandler(this.mnuSessionEdit_Click);
            // 
            // mnuSessionRemove
            // 
            this.mnuSessionRemove.Name = "mnuSessionRemove";
            this.mnuSessionRemove.Size = new System.Drawing.Size(190, 22);
            this.mnuSessionRemove.Text = "Remove selected item";
            this.mnuSessionRemove.Click += new System.EventHandler(this.mnuSessionRemove_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(44, 20);
            this.mnuHelp.Text = "&Help";
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            this.mnuHelpAbout.Size = new System.Drawing.Size(270, 22);
            this.mnuHelpAbout.Text = "About Audio DJ Studio API for .NET...";
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // ListItems
            // 
            this.ListItems.BackColor = System.Drawing.SystemColors.Window;
            this.ListItems.Cursor = System.Windows.Forms.Cursors.Default;
            this.ListItems.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ListItems.Location = new System.Drawing.Point(12, 60);
            this.ListItems.Name = "ListItems";
            this.ListItems.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.ListItems.Size = new System.Drawing.Size(684, 147);
            this.ListItems.TabIndex = 40;
            // 
            // Frame5
            // 
            this.Frame5.BackColor = System.Drawing.SystemColors.Control;
            this.Frame5.Controls.Add(this.buttonStop);
            this.Frame5.Controls.Add(this.buttonPlay);
            this.Frame5.Controls.Add(this.buttonPause);
            this.Frame5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Frame5.Location = new System.Drawing.Point(134, 226);
            this.Frame5.Name = "Frame5";
            this.Frame5.Padding = new System.Windows.Forms.Padding(0);
            this.Frame5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Frame5.Size = new System.Drawing.Size(441, 45);
            this.Frame5.TabIndex = 39;
            this.Frame5.TabStop = false;
            this.Frame5.Text = "Playback";
            // 
            // buttonStop
            // 
            this.buttonStop.BackColor = System.Drawing.SystemColors.Control;
            this.buttonStop.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonStop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonStop.Location = new System.Drawing.Point(302, 16);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonStop.Size = new System.Drawing.Size(120, 21);
            this.buttonStop.TabIndex = 4;
            this.buttonStop.Text = "Stop";
            this.buttonStop.UseVisualStyleBackColor = false;
            this.buttonStop.Click += new System.EventHandler(this.buttonStop_Click);
            // 
            // buttonPlay
            // 
            this.buttonPlay.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPlay.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonPlay.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPlay.Location = new System.Drawing.Point(16, 16);
            this.buttonPlay.Name = "buttonPlay";
            this.buttonPlay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonPlay.Size = new System.Drawing.Size(120, 21);
            this.buttonPlay.TabIndex = 3;
            this.buttonPlay.Text = "Play";
            this.buttonPlay.UseVisualStyleBackColor = false;
            this.buttonPlay.Click += new System.EventHandler(this.buttonPlay_Click);
            // 
            // buttonPause
            // 
            this.buttonPause.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPause.Cursor = System.Windows.Forms.Cursors.Default;
            this.buttonPause.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonPause.Location = new System.Drawing.Point(159, 16);
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonPause.Size = new System.Drawing.Size(120, 21);
            this.buttonPause.TabIndex = 2;
            this.buttonPause.Text = "Pause";
            this.buttonPause.UseVisualStyleBackColor = false;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // Label1
            // 
            this.Label1.BackColor = System.Drawing.SystemColors.Control;
            this.Label1.Cursor = System.Windows.Forms.Cursors.Default;
            this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Label1.Location = new System.Drawing.Point(12, 42);
            this.Label1.Name = "Label1";
            this.Label1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label1.Size = new System.Drawing.Size(340, 13);
            this.Label1.TabIndex = 41;
            this.Label1.Text = "Items added to the session still waiting for playback";
            // 
            // timerMenuEnabler
            // 
            this.timerMenuEnabler.Enabled = true;
            this.timerMenuEnabler.Tick += new System.EventHandler(this.timerMenuEnabler_Tick);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.SystemColors.Control;
            this.label2.Cursor = System.Windows.Forms.Cursors.Default;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(12, 274);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label2.Size = new System.Drawing.Size(340, 13);
            this.label2.TabIndex = 42;
            this.label2.Text = "Status monitor";
            // 
            // textBoxMonitor
            // 
            this.textBoxMonitor.Location = new System.Drawing.Point(12, 295);
            this.textBoxMonitor.Multiline = true;
            this.textBoxMonitor.Name = "textBoxMonitor";
            this.textBoxMonitor.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxMonitor.Size = new System.Drawing.Size(683, 122);
            this.textBoxMonitor.TabIndex = 43;
            // 
            // timerMonitor
            // 
            this.timerMonitor.Enabled = true;
            this.timerMonitor.Interval = 40;
            this.timerMonitor.Tick += new System.EventHandler(this.timerMonitor_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // mnuFileAppendSpeech
            // 
            this.mnuFileAppendSpeech.Name = "mnuFileAppendSpeech";
            this.mnuFileAppendSpeech.Size = new System.Drawing.Size(331, 22);
            this.mnuFileAppendSpeech.Text = "Append speech text to selected item...";
            this.mnuFileAppendSpeech.Click += new System.EventHandler(this.mnuFileAppendSpeech_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 429);
            this.Controls.Add(this.textBoxMonitor);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ListItems);
            this.Controls.Add(this.Frame5);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.MainMenu1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Simple Sound Composer";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            MainMenu1.ResumeLayout(false);
            MainMenu1.PerformLayout();
            Frame5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

      }
        #endregion
    }
}
