/*
 * Builds a fixed about dialog in code, with the assembly name as the title and the file version
 * read from the assembly's file.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace AudioDjStudioApi
{
    /// <summary>
    /// The dialog AudioDjStudioApiObj.AboutBox shows: the library's name and file version, read
    /// from this assembly, and an OK button.
    /// </summary>
    internal class AboutBoxForm : Form
    {
        private Label labelTitle;
        private Label labelVersion;
        private Button buttonOK;

        public AboutBoxForm()
        {
            // GetExecutingAssembly is the assembly holding this code, the library itself, not the
            // application that calls it.
            Assembly assembly = Assembly.GetExecutingAssembly();
            string strTitle = assembly.GetName().Name;
            // Reads the Win32 file version from the file at Location, which can differ from the
            // assembly version; it needs the assembly loaded from a file, since Location is empty
            // otherwise.
            string strVersion = FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;

            this.labelTitle = new Label();
            // AutoSize lets a long name or version widen the label instead of being clipped.
            this.labelTitle.AutoSize = true;
            this.labelTitle.Location = new Point(16, 16);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = strTitle;

            this.labelVersion = new Label();
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new Point(16, 40);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Text = "Version " + strVersion;

            this.buttonOK = new Button();
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(200, 72);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.Text = "OK";

            this.AcceptButton = this.buttonOK;
            // OK is both the accept and the cancel button, so Enter, Esc and the button all close
            // the dialog with DialogResult.OK.
            this.CancelButton = this.buttonOK;
            this.ClientSize = new Size(292, 110);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About " + strTitle;
        }
    }
}
