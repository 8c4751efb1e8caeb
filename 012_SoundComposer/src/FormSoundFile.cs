/*
 * Dialog that edits, appends after, or adds a sound file item in the composer held by m_audioAPI,
 * passing 0 as the first argument of every SoundComposer call. The mode comes from the caller-set
 * fields: a non-negative m_nUniqueId means edit, otherwise m_nUniqueIdAppendTo means append,
 * otherwise a new item is added. Load copies the item's current state into the controls, and
 * FillChannels rebuilds the channel list whenever the downmix choice changes. OK either writes the
 * values back to the existing item or creates a new item and then sets its amplitude. On any
 * error, DialogResult is set to None so the dialog stays open.
 */
using System;
using System.IO;
using System.Windows.Forms;

using AudioDjStudioApi;

namespace SoundComposer
{
	public partial class FormSoundFile : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be assigned by the caller before the form loads.
        /// </summary>
        internal AudioDjStudioApi.AudioDjStudioApiObj m_audioAPI;
        /// <summary>
        /// FillChannels builds the channel list from this value, so it must be set before the form
        /// loads. For example, 6 gives the pairs 0-1, 2-3 and 4-5, or the mono channels 0 to 5.
        /// </summary>
        public int m_nSessionChannels;
        /// <summary>
        /// -1 means no item is being edited. When set, this takes precedence over
        /// m_nUniqueIdAppendTo.
        /// </summary>
        public int m_nUniqueId = -1;
        /// <summary>
        /// -1 means not appending; otherwise this is the id of the item the new one follows.
        /// </summary>
        public int m_nUniqueIdAppendTo = -1;
        /// <summary>
        /// A new item is read from a memory buffer filled from the file, and/or as RAW samples.
        /// </summary>
        public bool m_bMemoryFile = false;
        /// <summary>
        /// Selects the RAW add calls, the RAW browse filter and the RAW window title.
        /// </summary>
        public bool m_bRawFile = false;

        public FormSoundFile()
        {
            InitializeComponent();
        }

        private void FormSoundFile_Load(object sender, System.EventArgs e)
        {
            // The channel settings are read from whichever item is involved, so append mode
            // inherits the target's channel and downmix.
            int nItem = m_nUniqueId != -1 ? m_nUniqueId : m_nUniqueIdAppendTo;
            int nChannel = 0;
            bool bDownmix = false;
            // A brand-new item keeps the defaults: index 0 and no downmix.
            if (nItem != -1)
            {
                m_audioAPI.SoundComposer.ItemChannelGet(0, nItem, ref nChannel, ref bDownmix);
            }
            // The downmix state must be set before FillChannels, because it decides whether
            // nChannel indexes a stereo pair or a mono channel.
            CheckDownmix.Checked = bDownmix;
            FillChannels();
            ComboChannel.SelectedIndex = nChannel;

            if (m_nUniqueId != -1)
            {
                this.Text = "Edit a sound file item of the sound composer session";
                TextFriendlyName.Text = m_audioAPI.SoundComposer.ItemFriendlyNameGet(0, m_nUniqueId);
                // The source of an existing item cannot be changed.
                TextPathname.Text = m_audioAPI.SoundComposer.ItemContentGet(0, m_nUniqueId);
                TextPathname.Enabled = false;
                CommandBrowse.Enabled = false;
                float fAmplitude = 0;
                m_audioAPI.SoundComposer.ItemAmplitudeGet(0, m_nUniqueId, ref fAmplitude);
                // The amplitude is stored as a factor and shown as a percentage: 0.75 displays as
                // "75".
                TextAmplitude.Text = Convert.ToString(fAmplitude * 100.0F);
                int nOffset = 0;
                m_audioAPI.SoundComposer.ItemOffsetGet(0, m_nUniqueId, ref nOffset);
                textBoxOffset.Text = Convert.ToString(nOffset);
            }
            else if (m_nUniqueIdAppendTo != -1)
            {
                this.Text = "Append a sound file item to an existing one inside the sound composer session";
                // The new item starts where the target item ends, on the target's channel.
                int nOffset = 0;
                int nDuration = 0;
                int nChannelsSource = 0;
                m_audioAPI.SoundComposer.ItemOffsetGet(0, m_nUniqueIdAppendTo, ref nOffset);
                m_audioAPI.SoundComposer.ItemInfoGet(0, m_nUniqueIdAppendTo, ref nDuration, ref nChannelsSource);
                // For example, an offset of 2000 plus a duration of 3500 pre-fills 5500.
                textBoxOffset.Text = (nOffset + nDuration).ToString();
                // Offset and channel are fixed by the target item, so the user cannot change them.
                textBoxOffset.Enabled = false;
                CheckDownmix.Enabled = false;
                ComboChannel.Enabled = false;
            }
            else if (m_bRawFile)
            {
                // Only the title changes here; RAW mode also affects the browse filter and the add
                // call.
                this.Text = "Add a RAW sound file item to sound composer session";
            }
        }

        /// <summary>
        /// Lists stereo pairs, or mono channels when downmixing: a selected index is a pair or a
        /// channel accordingly.
        /// </summary>
        private void FillChannels()
        {
            ComboChannel.Items.Clear();
            if (CheckDownmix.Checked == false)
            {
                LabelDestChannel.Text = "Destination stereo channels pair";
                // Integer division drops an odd channel: with 5 channels only the pairs 0-1 and
                // 2-3 are listed.
                for (int i = 0; i < m_nSessionChannels / 2; i++)
                {
                    ComboChannel.Items.Add((i * 2).ToString() + " - " + (i * 2 + 1).ToString());
                }
            }
            else
            {
                LabelDestChannel.Text = "Destination mono channel";
                for (int j = 0; j < m_nSessionChannels; j++)
                {
                    ComboChannel.Items.Add(j.ToString());
                }
            }
        }

        private void CheckDownmix_Click(object sender, System.EventArgs e)
        {
            FillChannels();
            // After the list is rebuilt, the old index no longer means the same thing (pair versus
            // mono channel), so the selection resets to the first entry.
            ComboChannel.SelectedIndex = 0;
        }

        private void CommandBrowse_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Filter = m_bRawFile ? "RAW files (*.raw;*.pcm)|*.raw;*.pcm|All files (*.*)|*.*" : "WAV files (*.wav)|*.wav|All files (*.*)|*.*";
            openFileDialog1.Title = "Load a sound file";
            // Cancelling the file dialog leaves the current pathname as it was.
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
                return;
            TextPathname.Text = openFileDialog1.FileName;
        }

        private void CommandOK_Click(object sender, System.EventArgs e)
        {
            // "150" becomes 1.5.
            float fAmplitude;
            int nOffset;
            // Both values are validated before anything in the session changes. Setting
            // DialogResult to None cancels the OK button's automatic close, so the user can
            // correct the input.
            if (!float.TryParse(TextAmplitude.Text, out fAmplitude) || !int.TryParse(textBoxOffset.Text, out nOffset))
            {
                MessageBox.Show("The chosen amplitude or offset is invalid.");
                this.DialogResult = DialogResult.None;
                return;
            }
            fAmplitude = fAmplitude / 100.0F;
            string strFriendlyName = TextFriendlyName.Text;
            string strPathname = TextPathname.Text;

            // Edit mode skips the pathname check, because the source field is read-only for
            // existing items.
            if (m_nUniqueId != -1)
            {
                m_audioAPI.SoundComposer.ItemFriendlyNameSet(0, m_nUniqueId, strFriendlyName);
                m_audioAPI.SoundComposer.ItemChannelSet(0, m_nUniqueId, ComboChannel.SelectedIndex, CheckDownmix.Checked);
                m_audioAPI.SoundComposer.ItemAmplitudeSet(0, m_nUniqueId, fAmplitude);
                m_audioAPI.SoundComposer.ItemOffsetSet(0, m_nUniqueId, nOffset);
                this.Close();
                return;
            }

            // The empty-path check applies only to new items.
            if (strPathname.Length == 0)
            {
                MessageBox.Show("Please enter a pathname");
                this.DialogResult = DialogResult.None;
                return;
            }

            if (m_nUniqueIdAppendTo != -1)
            {
                // This runs before the new item is created, so it has already taken effect even if
                // the add call below fails.
                m_audioAPI.SoundComposer.ItemAppendNext(0, m_nUniqueIdAppendTo, 0);
            }

            int nUniqueId = 0;
            enumErrorCodes nStatus;
            int nChannel = ComboChannel.SelectedIndex;
            bool bDownmix = CheckDownmix.Checked;
            // RAW samples are 16-bit little-endian; a frequency and channel count of 0 read them in the
            // session's format.
            if (m_bMemoryFile)
            {
                // A missing file yields an empty buffer, which leaves the add call to report the
                // error.
                byte[] buffer = File.Exists(strPathname) ? File.ReadAllBytes(strPathname) : new byte[0];
                if (m_bRawFile)
                    nStatus = m_audioAPI.SoundComposer.ItemSoundFileMemoryRawAdd(0, strFriendlyName, nChannel, buffer, buffer.Length, enumRAWEncodeModes.RAW_ENCODE_PCM_S16, false, 0, 0, bDownmix, nOffset, 0, 0, ref nUniqueId);
                else
                    nStatus = m_audioAPI.SoundComposer.ItemSoundFileMemoryAdd(0, strFriendlyName, nChannel, buffer, buffer.Length, bDownmix, nOffset, 0, 0, ref nUniqueId);
            }
            else if (m_bRawFile)
                nStatus = m_audioAPI.SoundComposer.ItemSoundFileRawAdd(0, strFriendlyName, nChannel, strPathname, enumRAWEncodeModes.RAW_ENCODE_PCM_S16, false, 0, 0, bDownmix, nOffset, 0, 0, ref nUniqueId);
            else
                nStatus = m_audioAPI.SoundComposer.ItemSoundFileAdd(0, strFriendlyName, nChannel, strPathname, bDownmix, nOffset, 0, 0, ref nUniqueId);

            // The dialog stays open on failure; in append mode, ItemAppendNext has already run.
            if (nStatus != enumErrorCodes.ERR_NOERROR)
            {
                MessageBox.Show("Cannot create the stream due to error " + nStatus.ToString());
                this.DialogResult = DialogResult.None;
                return;
            }

            // Amplitude is applied in a separate call once the new item's id is known.
            m_audioAPI.SoundComposer.ItemAmplitudeSet(0, nUniqueId, fAmplitude);
            this.Close();
        }

        private void CommandCancel_Click(object sender, System.EventArgs e)
        {
            // The Cancel button's DialogResult closes the dialog as Cancel without touching the
            // session.
            this.Close();
        }
    }
}
