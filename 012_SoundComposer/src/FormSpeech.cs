/*
 * Runs a dialog that either adds a new text-to-speech item to the sound composer, optionally
 * appended after an existing item, or edits an existing one, chosen by m_nUniqueId and
 * m_nUniqueIdAppendTo, which the caller sets before showing it. Load fills the voice and channel
 * lists and reads the item's state from the API. OK validates amplitude and offset, then creates
 * or updates the item. CheckDownmix_CheckedChanged rebuilds the channel list as mono channels or
 * stereo pairs, and m_bResetChannel decides whether m_nChannel survives that rebuild. Every
 * SoundComposer call passes 0 as its first argument.
 */
using System;
using System.Windows.Forms;

using AudioDjStudioApi;

namespace SoundComposer
{
	public partial class FormSpeech : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be assigned before the form loads, because Load uses it at once.
        /// </summary>
        internal AudioDjStudioApi.AudioDjStudioApiObj m_audioAPI;
        /// <summary>
        /// The mono list gets this many entries and the stereo list half of it by integer division,
        /// so 6 channels give three pairs.
        /// </summary>
        public int m_nSessionChannels;
        /// <summary>
        /// Read from the edited item only in edit mode; OK uses it to decide whether the file or
        /// the string is written back.
        /// </summary>
        private AudioDjStudioApi.enumPlayerSoundComposerTypes m_nType;
        /// <summary>
        /// Channel index reselected after each list rebuild; it is zeroed there when
        /// m_bResetChannel is true.
        /// </summary>
        private int m_nChannel;
        /// <summary>
        /// -1 means add a new item; any other value is the ID of the item to edit.
        /// </summary>
        public int m_nUniqueId = -1;
        /// <summary>
        /// When adding, a value other than -1 names the item the new one is appended after.
        /// </summary>
        public int m_nUniqueIdAppendTo = -1;
        /// <summary>
        /// Set false around the form's own calls to the downmix handler, so that a channel read
        /// from the API is not zeroed.
        /// </summary>
        private bool m_bResetChannel = true;

        public FormSpeech()
        {
            InitializeComponent();
        }

		private void FormSpeech_Load(System.Object sender, System.EventArgs e)
		{
            int nVoices=0; 
            m_audioAPI.SoundGenerator.SpeechVoicesNumGet (ref nVoices); 
            if (nVoices > 0)
            {
                int i; 
                for (i = 0; i < nVoices; i++) 
                {
                    // Combo position i equals voice index i, so SelectedIndex can be passed
                    // straight to the API later.
                    ComboVoice.Items.Add(m_audioAPI.SoundGenerator.SpeechVoiceAttributeGet(i, enumSapiVoiceAttributes.SAPI_VA_Description));
                }
                ComboVoice.SelectedIndex=0; 
                CommandOK.Enabled=true; 
            }
            else
            {
                // With no voices, OK is disabled and no item can be saved with voice index -1.
                MessageBox.Show("No Speech API voice is installed inside the system");
                CommandOK.Enabled=false;
            }
            int j;
            for (j = 0; j < m_nSessionChannels; j++)
            {
                ComboChannel.Items.Add (j.ToString());
            }
            // m_nSessionChannels must be at least 1, because selecting index 0 in an empty list
            // throws ArgumentOutOfRangeException.
            ComboChannel.SelectedIndex = 0;

            int nPlayerStart = 0;
            int nPlayerEnd = 0;
            int nOffset = 0;
            bool bDownmix = false;
            System.EventArgs Generic_eventArgs = new System.EventArgs ();

            if (m_nUniqueId == -1)
            {
                if (m_nUniqueIdAppendTo != -1)
                {
                    this.Text = "Append a sound file item to an existing one inside the sound composer session";

                    m_audioAPI.SoundComposer.ItemOffsetGet (0, m_nUniqueIdAppendTo, ref nOffset);
                    m_audioAPI.SoundComposer.ItemInfoGet(0, m_nUniqueIdAppendTo, ref nPlayerStart, ref nPlayerEnd);
                    textBoxOffset.Enabled = false;
                    // Shows the target's offset plus the start reported by ItemInfoGet, and locks
                    // the field; for example, offset 1000 with start 250 shows 1250.
                    textBoxOffset.Text = (nOffset + nPlayerStart).ToString();

                    int nChannel = 0;
                    bool bIsDownmix = false;
                    m_audioAPI.SoundComposer.ItemChannelGet(0, m_nUniqueIdAppendTo, ref nChannel, ref bIsDownmix);
                    m_nChannel = nChannel;

                    // The handler is called directly because assigning Checked its current value
                    // raises no CheckedChanged event; the cleared flag keeps the target's channel
                    // selected.
                    m_bResetChannel = false;
                    CheckDownmix.Checked = bIsDownmix;
                    CheckDownmix_CheckedChanged(this, Generic_eventArgs);
                    m_bResetChannel = true;
                    ComboChannel.SelectedIndex = nChannel;
                    CheckDownmix.Enabled = false;
                    ComboChannel.Enabled = false;
                }
                else
                {
                    textBoxOffset.Text = "0";
                }

                // Runs for both add paths and rebuilds the list for the current downmix state,
                // keeping m_nChannel, which is 0 on a plain add or the target's channel when
                // appending.
                m_bResetChannel = false;
                CheckDownmix_CheckedChanged(this, Generic_eventArgs);
                m_bResetChannel = true;
            }
            else
            {
                TextFriendlyName.Text = m_audioAPI.SoundComposer.ItemFriendlyNameGet(0, m_nUniqueId);

                string strContent;
                strContent = m_audioAPI.SoundComposer.ItemContentGet(0, m_nUniqueId);
                m_audioAPI.SoundComposer.ItemTypeGet(0, m_nUniqueId, ref m_nType);
                // A SPEECH-type item is edited through its pathname and any other type through its
                // string; the other input is cleared and disabled, and OK keeps the same split.
                if (m_nType == enumPlayerSoundComposerTypes.PLAYER_SOUND_COMPOSER_ITEM_TYPE_SPEECH)
                {
                    TextPathname.Text = strContent;
                    
                    CommandBrowse.Enabled = true;

                    TextSpeechString.Text = "";
                    TextSpeechString.Enabled = false;
                }
                else
                {
                    TextPathname.Text = "";
                    TextPathname.Enabled = false;
                    CommandBrowse.Enabled = false;

                    TextSpeechString.Text = strContent;
                    TextSpeechString.Enabled = true;
                }

                int nVoice = 0;
                m_audioAPI.SoundComposer.ItemSpeechVoiceGet(0, m_nUniqueId, ref nVoice);
                ComboVoice.SelectedIndex = nVoice;

                float fAmplitude = 0;
                m_audioAPI.SoundComposer.ItemAmplitudeGet(0, m_nUniqueId, ref fAmplitude);
                // Stored as a factor, so 1.5 is shown as "150".
                TextAmplitude.Text = Convert.ToString(fAmplitude * 100.0F);

                nOffset = 0;
                m_audioAPI.SoundComposer.ItemOffsetGet(0, m_nUniqueId, ref nOffset);
                textBoxOffset.Text = Convert.ToString(nOffset);

                CheckDownmix.Enabled = true;
                // m_nChannel is selected in the mono list built earlier, then the list is rebuilt
                // for the item's downmix state with the reset flag off, so the index survives.
                m_audioAPI.SoundComposer.ItemChannelGet(0, m_nUniqueId, ref m_nChannel, ref bDownmix);

                ComboChannel.SelectedIndex = m_nChannel;

                m_bResetChannel = false;
                CheckDownmix.Checked = bDownmix;
                CheckDownmix_CheckedChanged(this, Generic_eventArgs);
                m_bResetChannel = true;
            }
		}

        private void CommandBrowse_Click(object sender, System.EventArgs e)
        {
            openFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
            openFileDialog1.Title = "Load a text file to speech";
            System.Windows.Forms.DialogResult result = openFileDialog1.ShowDialog();

            if (result == DialogResult.Cancel)
                return;

            TextPathname.Text = openFileDialog1.FileName;

            // Clearing the string makes OK use the file, since a non-empty string wins when
            // adding.
            TextSpeechString.Text = "";
        }

        private void CommandOK_Click(object sender, System.EventArgs e)
        {
            // "150" becomes 1.5.
            float fAmplitude;
            int nOffset;
            // Parsing uses the current culture; on failure, DialogResult None keeps the dialog
            // open although the button's DialogResult is OK.
            if (!float.TryParse(TextAmplitude.Text, out fAmplitude) || !int.TryParse(textBoxOffset.Text, out nOffset))
            {
                MessageBox.Show("The chosen amplitude or offset is invalid.");
                this.DialogResult = DialogResult.None;
                return;
            }
            fAmplitude = fAmplitude / 100.0F;
            int nUniqueId = 0;

            string strFriendlyName = TextFriendlyName.Text;
            string strSpeechString = TextSpeechString.Text;
            string strPathname = TextPathname.Text;

            if (m_nUniqueId == -1)
            {
                if (m_nUniqueIdAppendTo != -1)
                {
                    // Issued before the add call below.
                    m_audioAPI.SoundComposer.ItemAppendNext(0, m_nUniqueIdAppendTo, 0);
                }

                enumErrorCodes nStatus = enumErrorCodes.ERR_NOERROR;

                // If both string and pathname are filled, the string is used.
                if (strSpeechString.Length > 0)
                {
                    nStatus = m_audioAPI.SoundComposer.ItemSpeechFromStringAdd(0, strFriendlyName, ComboChannel.SelectedIndex, strSpeechString, ComboVoice.SelectedIndex, true, CheckDownmix.Checked, nOffset, ref nUniqueId);
                }
                else if (strPathname.Length > 0)
                {
                    nStatus = m_audioAPI.SoundComposer.ItemSpeechFromFileAdd(0, strFriendlyName, ComboChannel.SelectedIndex, strPathname, ComboVoice.SelectedIndex, true, CheckDownmix.Checked, nOffset, ref nUniqueId);
                }
                else
                {
                    MessageBox.Show("Please enter a string of text to speech or a pathname");
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // On an API error the dialog stays open with the inputs unchanged.
                if (nStatus != enumErrorCodes.ERR_NOERROR)
                {
                    MessageBox.Show("Cannot create the stream due to error " + nStatus.ToString ());
                    this.DialogResult = DialogResult.None;
                    return; 
                }

                // Applied after creation through the returned ID, because the add calls take no
                // amplitude.
                m_audioAPI.SoundComposer.ItemAmplitudeSet(0, nUniqueId, fAmplitude);

                this.Close();
                // Returning here keeps the edit code below from running on a new item.
                return;
            }

            m_audioAPI.SoundComposer.ItemFriendlyNameSet(0, m_nUniqueId, strFriendlyName);

            // Follows Load: a SPEECH-type item requires a pathname, any other type a string; an
            // empty value keeps the dialog open before anything but the friendly name is written.
            if (m_nType == enumPlayerSoundComposerTypes.PLAYER_SOUND_COMPOSER_ITEM_TYPE_SPEECH)
            {
                if (strPathname.Length > 0)
                {
                    m_audioAPI.SoundComposer.ItemSpeechFileSet(0, m_nUniqueId, strPathname);
                }
                else
                {
                    MessageBox.Show("Please enter a pathname");
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            else
            {
                if (strSpeechString.Length > 0)
                {
                    m_audioAPI.SoundComposer.ItemSpeechStringSet(0, m_nUniqueId, strSpeechString);
                }
                else
                {
                    MessageBox.Show("Please enter a string of text to speech");
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }

            // The index is a stereo pair index when downmix is unchecked and a mono channel index
            // when checked.
            m_audioAPI.SoundComposer.ItemChannelSet(0, m_nUniqueId, ComboChannel.SelectedIndex, CheckDownmix.Checked);
            m_audioAPI.SoundComposer.ItemSpeechVoiceSet(0, m_nUniqueId, ComboVoice.SelectedIndex);
            m_audioAPI.SoundComposer.ItemAmplitudeSet(0, m_nUniqueId, fAmplitude);
            m_audioAPI.SoundComposer.ItemOffsetSet(0, m_nUniqueId, nOffset);

            this.Close();
        }

        private void CommandCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void CheckDownmix_CheckedChanged(object sender, System.EventArgs e)
        {
            // Clearing the items drops the selection, which is restored from m_nChannel at the
            // end.
            ComboChannel.Items.Clear();
            if (m_bResetChannel == true)
            {
                m_nChannel = 0;
            }

            if (CheckDownmix.Checked == false)
            {
                LabelDestChannel.Text = "Destination stereo channels pair";

                int i;
                // Odd counts round down, so 5 channels give 2 pairs.
                int nChannelsPair = m_nSessionChannels / 2;
                string strPairs;

                for (i = 0; i < nChannelsPair; i++)
                {
                    if (i == 0)
                    {
                        strPairs = "0" + " - " + "1";
                    }
                    else if (i == 1)
                    {
                        strPairs = "2" + " - " + "3";
                    }
                    else if (i == 2)
                    {
                        strPairs = "4" + " - " + "5";
                    }
                    else
                    {
                        // Every index from 3 upward gets this same label, so 10 channels list "6 -
                        // 7" twice.
                        strPairs = "6" + " - " + "7";
                    }

                    ComboChannel.Items.Add(strPairs);
                }
            }
            else
            {
                LabelDestChannel.Text = "Destination mono channel";
                int j;
                for (j = 0; j < m_nSessionChannels; j++)
                {
                    ComboChannel.Items.Add(j.ToString());
                }
            }

            // m_nChannel must be within the new list; when the reset flag is true it is 0.
            ComboChannel.SelectedIndex = m_nChannel;
        }
    }
}
