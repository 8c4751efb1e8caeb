/*
 * Lets the user compose speech items and volume points on a tracks board that the audio library
 * draws over the black labelBoard. On load it starts a single player, creates a 4-track, 10-second
 * board on stream 0, and starts a 200 ms timer that shows player 0's state and position. The items
 * list follows the board's item order, and the points list shows the selected item's volume
 * points. Every dialog gets the same library object, and the lists are rebuilt from the board
 * after the editing dialogs close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AudioDjStudioApi;
namespace TracksBoard
{
	/// <summary>
	/// Holds the tracks board and opens each dialog on it. The items and the selected item's
	/// volume points are listed beside the board, and the selection there says which item and
	/// point the dialogs edit.
	/// </summary>
	public class FormMain: Form
	{
		/// <summary>
		/// Passed both to the board's Create and to each speech dialog, so the dialog offers the
		/// tracks the board actually has.
		/// </summary>
		private const int BOARD_TRACKS = 4;
		private const int BOARD_DURATION_MS = 10000;
		internal AudioDjStudioApiObj m_audioApi = new AudioDjStudioApiObj();
		private System.ComponentModel.IContainer components;
		private Label labelBoard;
		private Label labelItems;
		private Label labelPoints;
		internal ListBox listItems;
		internal ListBox listPoints;
		internal Button buttonAddSpeech;
		internal Button buttonEditItem;
		internal Button buttonAddPoint;
		internal Button buttonEditPoint;
		internal Button buttonScrollbars;
		internal Button buttonOutputDevice;
		internal Button buttonExport;
		internal Button buttonPlay;
		internal Button buttonStop;
		internal Label labelStatus;
		internal Label labelPlayer;
		private Timer timerPlayer;

		public FormMain()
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

		/// <summary>
		/// Every button is 118x30, and the left positions used below step by 124 (8, 132, 256,
		/// ...), which leaves a 6-pixel gap between buttons.
		/// </summary>
		private static Button NewButton(string strText, int nLeft, int nTop, EventHandler click)
		{
			Button button = new Button();
			button.Location = new Point(nLeft, nTop);
			button.Size = new Size(118, 30);
			button.Text = strText;
			button.Click += click;
			return button;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelBoard = new Label();
			this.labelItems = new Label();
			this.labelPoints = new Label();
			this.listItems = new ListBox();
			this.listPoints = new ListBox();
			this.labelStatus = new Label();
			this.labelPlayer = new Label();
			this.timerPlayer = new Timer(this.components);
			this.buttonAddSpeech = NewButton("Add speech...", 8, 340, this.buttonAddSpeech_Click);
			this.buttonEditItem = NewButton("Edit item...", 132, 340, this.buttonEditItem_Click);
			this.buttonAddPoint = NewButton("Add volume point", 256, 340, this.buttonAddPoint_Click);
			this.buttonEditPoint = NewButton("Edit volume point...", 380, 340, this.buttonEditPoint_Click);
			this.buttonScrollbars = NewButton("Scrollbars...", 8, 376, this.buttonScrollbars_Click);
			this.buttonOutputDevice = NewButton("Output device...", 132, 376, this.buttonOutputDevice_Click);
			this.buttonExport = NewButton("Export...", 256, 376, this.buttonExport_Click);
			this.buttonPlay = NewButton("Play", 380, 376, this.buttonPlay_Click);
			this.buttonStop = NewButton("Stop", 504, 376, this.buttonStop_Click);
			this.SuspendLayout();
			// 
			// labelBoard: the place of the tracks board, which the engine draws over
			// 
			this.labelBoard.BackColor = System.Drawing.Color.Black;
			this.labelBoard.Location = new System.Drawing.Point(8, 8);
			this.labelBoard.Size = new System.Drawing.Size(614, 150);
			// 
			// labelItems / listItems
			// 
			this.labelItems.Location = new System.Drawing.Point(8, 166);
			this.labelItems.Size = new System.Drawing.Size(300, 16);
			this.labelItems.Text = "Items";
			this.listItems.Location = new System.Drawing.Point(8, 184);
			this.listItems.Size = new System.Drawing.Size(300, 147);
			this.listItems.SelectedIndexChanged += new System.EventHandler(this.listItems_SelectedIndexChanged);
			// 
			// labelPoints / listPoints
			// 
			this.labelPoints.Location = new System.Drawing.Point(322, 166);
			this.labelPoints.Size = new System.Drawing.Size(300, 16);
			this.labelPoints.Text = "Volume points of the selected item";
			this.listPoints.Location = new System.Drawing.Point(322, 184);
			this.listPoints.Size = new System.Drawing.Size(300, 147);
			// 
			// labelStatus / labelPlayer
			// 
			this.labelStatus.Location = new System.Drawing.Point(8, 416);
			this.labelStatus.Size = new System.Drawing.Size(614, 16);
			this.labelPlayer.Location = new System.Drawing.Point(8, 436);
			this.labelPlayer.Size = new System.Drawing.Size(614, 16);
			this.labelPlayer.Text = "Status: stopped";
			// 
			// timerPlayer
			// 
			this.timerPlayer.Interval = 200;
			this.timerPlayer.Tick += new System.EventHandler(this.timerPlayer_Tick);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(630, 460);
			this.Controls.AddRange(new Control[] { this.labelBoard, this.labelItems, this.listItems, this.labelPoints, this.listPoints,
				this.buttonAddSpeech, this.buttonEditItem, this.buttonAddPoint, this.buttonEditPoint, this.buttonScrollbars,
				this.buttonOutputDevice, this.buttonExport, this.buttonPlay, this.buttonStop, this.labelStatus, this.labelPlayer });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Tracks board";
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
			this.ResumeLayout(false);
		}

		private void FormMain_Load(object sender, EventArgs e)
		{
			// One player (stream 0), which plays what the board composes.
			m_audioApi.InitSoundSystem(1, 0, 0, 0, 0);
			// The board covers labelBoard's bounds inside this form's window and takes the form's
			// back color. It is created after InitSoundSystem and before the timer begins polling
			// player 0.
			m_audioApi.DisplayTracksBoard.Create(0, this.Handle, labelBoard.Left, labelBoard.Top, labelBoard.Width, labelBoard.Height,
				BOARD_DURATION_MS, BOARD_TRACKS, this.BackColor);
			timerPlayer.Start();
		}

		private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The timer stops first so that no tick polls player 0 after the library object is
			// disposed.
			timerPlayer.Stop();
			m_audioApi.Dispose();
		}

		/// <summary>
		/// Unique id of the selected item, or -1.
		/// </summary>
		private int SelectedItemId()
		{
			int nUniqueId = -1;
			// List positions match board indexes because RefreshItems adds items in board order.
			// That lets the selected index go straight to ItemUniqueIdGet, and nUniqueId stays -1
			// when nothing is selected.
			if (listItems.SelectedIndex >= 0)
				m_audioApi.DisplayTracksBoard.ItemUniqueIdGet(listItems.SelectedIndex, ref nUniqueId);
			return nUniqueId;
		}

		/// <summary>
		/// Lists the board's items, selecting the one with the given id.
		/// </summary>
		private void RefreshItems(int nSelectId)
		{
			int nItems = 0;
			m_audioApi.DisplayTracksBoard.ItemsCountGet(ref nItems);
			// Clearing drops the selection. It comes back only if an item with nSelectId is still
			// on the board, so passing -1 leaves nothing selected.
			listItems.Items.Clear();
			for (int i = 0; i < nItems; i++)
			{
				int nUniqueId = 0, nTrack = 0, nOffset = 0;
				m_audioApi.DisplayTracksBoard.ItemUniqueIdGet(i, ref nUniqueId);
				m_audioApi.DisplayTracksBoard.ItemTrackGet(nUniqueId, ref nTrack);
				m_audioApi.DisplayTracksBoard.ItemOffsetGet(nUniqueId, ref nOffset);
				listItems.Items.Add(m_audioApi.DisplayTracksBoard.ItemFriendlyNameGet(nUniqueId) + "  (track " + nTrack + ", at " + nOffset + " ms)");
				// Setting SelectedIndex raises SelectedIndexChanged, which already refills the
				// points list with no point selected.
				if (nUniqueId == nSelectId)
					listItems.SelectedIndex = i;
			}
			// Refills the points list for whichever item ended up selected, or empties it when
			// none is.
			RefreshPoints(listPoints.SelectedIndex);
		}

		/// <summary>
		/// Lists the selected item's volume points, selecting the given index.
		/// </summary>
		private void RefreshPoints(int nSelectIndex)
		{
			listPoints.Items.Clear();
			// With no item selected, nCount stays 0 and the list stays empty.
			int nUniqueId = SelectedItemId();
			int nCount = 0;
			if (nUniqueId != -1)
				m_audioApi.DisplayTracksBoard.ItemVolumePointCountGet(nUniqueId, ref nCount);
			for (int i = 0; i < nCount; i++)
			{
				int nPosition = 0;
				float fAmplitude = 0;
				enumVolumeCurves nCurve = enumVolumeCurves.enumVolumeCurves_Linear;
				short nLeftX = 0, nLeftY = 0, nRightX = 0, nRightY = 0;
				m_audioApi.DisplayTracksBoard.ItemVolumePointPositionGet(nUniqueId, i, ref nPosition);
				m_audioApi.DisplayTracksBoard.ItemVolumePointAmplitudeGet(nUniqueId, i, ref fAmplitude);
				m_audioApi.DisplayTracksBoard.ItemVolumePointCurveGet(nUniqueId, i, ref nCurve, ref nLeftX, ref nLeftY, ref nRightX, ref nRightY);
				// An amplitude of 0.75 shows as 75%, and the curve name loses its
				// enumVolumeCurves_ prefix, so enumVolumeCurves_Linear shows as Linear.
				listPoints.Items.Add(m_audioApi.DisplayTracksBoard.ItemVolumePointFriendlyNameGet(nUniqueId, i) + ": " + nPosition + " ms, "
					+ Math.Round(fAmplitude * 100) + "%, " + nCurve.ToString().Replace("enumVolumeCurves_", ""));
			}
			// Passing -1 clears the selection, since -1 is below any count. An index at or past
			// the count selects nothing.
			if (nSelectIndex < nCount)
				listPoints.SelectedIndex = nSelectIndex;
		}

		private void listItems_SelectedIndexChanged(object sender, EventArgs e)
		{
			RefreshPoints(-1);
		}

		private void buttonAddSpeech_Click(object sender, EventArgs e)
		{
			FormSpeech form = new FormSpeech();
			form.m_audioApi = m_audioApi;
			form.m_nSessionTracks = BOARD_TRACKS;
			// New speech items start at offset 0, and -1 tells the dialog that no item exists yet.
			// After OK, the id the dialog leaves in m_nUniqueId picks the item to select.
			form.m_nSessionOffsetMs = 0;
			form.m_nUniqueId = -1;
			if (form.ShowDialog(this) == DialogResult.OK)
				RefreshItems(form.m_nUniqueId);
		}

		private void buttonEditItem_Click(object sender, EventArgs e)
		{
			int nUniqueId = SelectedItemId();
			if (nUniqueId == -1)
			{
				MessageBox.Show("Please select an item");
				return;
			}
			FormSpeech form = new FormSpeech();
			form.m_audioApi = m_audioApi;
			form.m_nSessionTracks = BOARD_TRACKS;
			form.m_nUniqueId = nUniqueId;
			// The result is not checked, so the list is rebuilt even after Cancel, with the same
			// item kept selected.
			form.ShowDialog(this);
			RefreshItems(nUniqueId);
		}

		/// <summary>
		/// The first point goes at the item's start; each next one halfway between the last point
		/// and the item's end, at full amplitude.
		/// </summary>
		private void buttonAddPoint_Click(object sender, EventArgs e)
		{
			int nUniqueId = SelectedItemId();
			if (nUniqueId == -1)
			{
				MessageBox.Show("Please select an item");
				return;
			}
			int nCount = 0, nPosition = 0, nDuration = 0, nOriginal = 0;
			m_audioApi.DisplayTracksBoard.ItemVolumePointCountGet(nUniqueId, ref nCount);
			if (nCount > 0)
			{
				m_audioApi.DisplayTracksBoard.ItemDurationGet(nUniqueId, ref nDuration, ref nOriginal);
				m_audioApi.DisplayTracksBoard.ItemVolumePointPositionGet(nUniqueId, nCount - 1, ref nPosition);
				// Integer halfway point: with the last point at 2000 ms and a duration of 10000
				// ms, the new point goes at 6000 ms.
				nPosition = (nPosition + nDuration) / 2;
			}
			// Each new point gets amplitude 1.0 and a name from the count, so it becomes "Point 3"
			// when two already exist.
			enumErrorCodes nError = m_audioApi.DisplayTracksBoard.ItemVolumePointAdd(nUniqueId, nPosition, 1.0f, "Point " + (nCount + 1));
			labelStatus.Text = nError == enumErrorCodes.ERR_NOERROR ? "" : "Cannot add the volume point: error " + nError;
			// After a successful add, index nCount is the new point. After a failed add the count
			// is unchanged, so nothing is selected.
			RefreshPoints(nCount);
		}

		private void buttonEditPoint_Click(object sender, EventArgs e)
		{
			if (listPoints.SelectedIndex == -1)
			{
				MessageBox.Show("Please select a volume point");
				return;
			}
			int nIndex = listPoints.SelectedIndex;
			FormVolumePoint form = new FormVolumePoint();
			form.m_audioApi = m_audioApi;
			form.m_nUniqueId = SelectedItemId();
			form.m_nIndex = nIndex;
			// The dialog answers Cancel even after OK, so the list is refreshed either way.
			form.ShowDialog(this);
			RefreshPoints(nIndex);
		}

		private void buttonScrollbars_Click(object sender, EventArgs e)
		{
			FormScrollbarsSettings form = new FormScrollbarsSettings();
			form.m_audioApi = m_audioApi;
			form.ShowDialog(this);
		}

		private void buttonOutputDevice_Click(object sender, EventArgs e)
		{
			FormOutputDevice form = new FormOutputDevice();
			form.m_audioApi = m_audioApi;
			form.ShowDialog(this);
			// Shown whatever the dialog returned, and it describes the device that stream 0 now
			// uses.
			labelStatus.Text = "Output device: " + m_audioApi.GetOutputDeviceDesc(m_audioApi.StreamOutputDeviceGet(0));
		}

		private void buttonExport_Click(object sender, EventArgs e)
		{
			FormExport form = new FormExport();
			form.m_audioApi = m_audioApi;
			// Cancelling exports nothing and leaves the status line as it was.
			if (form.ShowDialog(this) != DialogResult.OK)
				return;
			enumErrorCodes nError = m_audioApi.DisplayTracksBoard.ExportToFile(form.m_nResampleFrequency, form.m_nResampleChannels, form.m_strExportPathname);
			labelStatus.Text = nError == enumErrorCodes.ERR_NOERROR ? "Exported to " + form.m_strExportPathname : "Export failed: error " + nError;
		}

		private void buttonPlay_Click(object sender, EventArgs e)
		{
			enumErrorCodes nError = m_audioApi.PlaySound(0);
			labelStatus.Text = nError == enumErrorCodes.ERR_NOERROR ? "" : "Cannot play: error " + nError;
		}

		private void buttonStop_Click(object sender, EventArgs e)
		{
			m_audioApi.StopSound(0);
		}

		private void timerPlayer_Tick(object sender, EventArgs e)
		{
			// Runs every 200 ms, and any status other than playing is reported as stopped.
			string strStatus = m_audioApi.GetPlayerStatus(0) == enumPlayerStatus.PLAYER_STATUS_PLAYING ? "playing" : "stopped";
			labelPlayer.Text = "Status: " + strStatus + ", position " + m_audioApi.GetCurrentPos(0) + " ms";
		}
	}
}
