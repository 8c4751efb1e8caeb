/*
 * Wraps the native DJ engine functions as methods on the main API object. Most methods offset a
 * caller's zero-based player index into the engine's numbering, call one native function, store
 * the result as an enumErrorCodes in m_errorLast and return it, so m_errorLast always reflects the
 * most recent such call. The tracks-board callback setters all target one board id derived from
 * DisplayTracksBoard.m_nPlayer. The two event-enable methods register the class's own handlers
 * through those setters. The open and save dialog methods cache the chosen file's parts in shared
 * fields that the matching GetInfoFromLast methods read back later.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AudioDjStudioApi
{
	public partial class AudioDjStudioApiObj : IAudioDjStudioApiObj
	{
		#region exported method
		/// <summary>
		/// Registers a managed delegate for range notifications on the tracks board. The board id
		/// is m_nPlayer plus 2000, narrowed to short; for example, m_nPlayer 3 gives id 2003. Every
		/// tracks-board setter below uses the same id, so all of them target the same board.
		/// </summary>
		public enumErrorCodes CallbackTracksboardRangeSet(
			CallbackTracksboardRange function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardRangeSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		/// <summary>
		/// Same registration as the delegate overload, but it takes a raw function address as a
		/// long and forwards it unchanged to the native Ptr entry point. Each tracks-board setter
		/// has this pair of delegate and pointer forms.
		/// </summary>
		public enumErrorCodes CallbackTracksboardRangeSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardRangeSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardWidthSet(
					CallbackTracksboardWidth function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardWidthSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardWidthSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardWidthSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardMouseNotifSet(
					CallbackTracksboardMouseNotif function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardMouseNotifSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardMouseNotifSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardMouseNotifSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardItemMovedSet(
					CallbackTracksboardItemMoved function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemMovedSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardItemMovedSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemMovedSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardItemSelectedSet(
					CallbackTracksboardItemSelected function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemSelectedSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardItemSelectedSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemSelectedSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardItemVolumeChangedSet(
					CallbackTracksboardItemVolumeChanged function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemVolumeChangedSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardItemVolumeChangedSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemVolumeChangedSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardItemClickedSet(
					CallbackTracksboardItemClicked function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemClickedSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardItemClickedSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemClickedSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardItemDblClickedSet(
					CallbackTracksboardItemDblClicked function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemDblClickedSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardItemDblClickedSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemDblClickedSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardPaintDoneSet(
					CallbackTracksboardPaintDone function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardPaintDoneSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardPaintDoneSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardPaintDoneSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardDropFileSet(
					CallbackTracksboardDropFile function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardDropFileSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardDropFileSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardDropFileSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardControlSet(
					CallbackTracksboardControl function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardControlSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardControlSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardControlSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardLineMovedSet(
					CallbackTracksboardLineMoved function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardLineMovedSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardLineMovedSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardLineMovedSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardLineReachedSet(
					CallbackTracksboardLineReached function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardLineReachedSet(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackTracksboardLineReachedSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardLineReachedSetPtr(
										(short)(DisplayTracksBoard.m_nPlayer + 2000),
										function);
			return m_errorLast;
		}

		/// <summary>
		/// Unlike the tracks-board setters, this one scopes the callback by the object's window
		/// Handle rather than by a board id.
		/// </summary>
		public enumErrorCodes CallbackForYoutubeEventsSet(CallbackForYoutubeEvents function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackForYoutubeEventsSet(Handle, function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackForYoutubeEventsSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackForYoutubeEventsSetPtr(Handle, function);
			return m_errorLast;
		}

		public enumErrorCodes CallbackForSoundRecognizerEventsSet(CallbackForSoundRecognizerEvents function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackForSoundRecognizerEventsSet(Handle, function);
			return m_errorLast;
		}
		public enumErrorCodes CallbackForSoundRecognizerEventsSetPtr(long function)
		{
			m_errorLast = (enumErrorCodes)DJ.CallbackForSoundRecognizerEventsSetPtr(Handle, function);
			return m_errorLast;
		}

		/// <summary>
		/// Registers every built-in handler of this class with the engine in one pass. Each
		/// setter's error code is discarded, and each call overwrites m_errorLast, so afterwards
		/// m_errorLast only reflects the last registration, which is the tracks-board line-reached
		/// one. The attribute hides the method from editor completion lists.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void COMEventsEnable()
		{
			CallbackForPlayersEventsSet(OnPlayersEvents);
			CallbackForCdDrivesEventsSet(OnCdDrivesEvents);
			CallbackForCoreAudioEventsSet(OnCoreAudioEvents);
			CallbackForMidiMarkerEventsSet(OnMidiMarkerEvents);
			CallbackForMidiStreamEventsSet(OnMidiStreamEvents);
			CallbackForMidiKeyboardEventsSet(OnMidiKeyboardEvents);
			CallbackForDownloaderEventsSet(OnDownloaderEvents);
			CallbackForWaveformScrollerMouseNotifSet(OnWaveformScrollerMouseNotif);
			CallbackWaveformScrollerManualScrollSet(OnWaveformScrollerManualScroll);
			CallbackCurveDesignerPointsChangeSet(OnCurveDesignerPointsChange);
			CallbackForCastingEventsSet(OnCastingEvents);
			CallbackDeviceChangeSet(OnDeviceChange);
			CallbackDisplayConfigChangedSet(OnDisplayConfigChanged);
			CallbackZipOperationPercSet(OnZipOperationPerc);
			
			//TracksBoard events enable
			CallbackTracksboardPlayHeadPosSet(OnTracksBoardPlayHeadPositionChange);
			CallbackTracksboardRangeSet(OnTracksBoardDisplayRangeChange);
			CallbackTracksboardWidthSet(OnTracksBoardDisplayWidthChange);
			CallbackTracksboardMouseNotifSet(OnTracksBoardMouseNotification);
			CallbackTracksboardItemMovedSet(OnTracksBoardItemMoving);
			CallbackTracksboardItemSelectedSet(OnTracksboardItemSelected);
			CallbackTracksboardItemVolumeChangedSet(OnTracksBoardItemVolumeChanged);
			CallbackTracksboardItemClickedSet(OnTracksBoardItemClick);
			CallbackTracksboardItemDblClickedSet(OnTracksBoardItemDblClick);
			CallbackTracksboardPaintDoneSet(OnTracksBoardPaintDone);
			CallbackForYoutubeEventsSet(OnYoutubeEvents);
			CallbackForSoundRecognizerEventsSet(OnSoundRecognizerEvents);
			CallbackTracksboardDropFileSet(OnTracksBoardDropFile);
			CallbackTracksboardControlSet(OnTracksBoardControl);
			CallbackTracksboardLineMovedSet(OnTracksBoardLineMoved);
			CallbackTracksboardLineReachedSet(OnTracksBoardLineReached);
		}

		/// <summary>
		/// Registers the single built-in handler that matches nEventType. An unrecognised value
		/// falls to the default branch and registers nothing. It also leaves m_errorLast unchanged.
		/// The setter's return code is discarded here as well.
		/// </summary>
		public void COMEventEnable(enumEventTypes nEventType)
		{
			switch (nEventType)
			{
				case enumEventTypes.EVENT_TYPE_PLAYER:
					CallbackForPlayersEventsSet(OnPlayersEvents);
					break;
				case enumEventTypes.EVENT_TYPE_CD_DRIVE:
					CallbackForCdDrivesEventsSet(OnCdDrivesEvents);
					break;
				case enumEventTypes.EVENT_TYPE_COREAUDIO:
					CallbackForCoreAudioEventsSet(OnCoreAudioEvents);
					break;
				case enumEventTypes.EVENT_TYPE_MIDI_MARKER:
					CallbackForMidiMarkerEventsSet(OnMidiMarkerEvents);
					break;
				case enumEventTypes.EVENT_TYPE_MIDI_STREAM:
					CallbackForMidiStreamEventsSet(OnMidiStreamEvents);
					break;
				case enumEventTypes.EVENT_TYPE_MIDI_KEYBOARD:
					CallbackForMidiKeyboardEventsSet(OnMidiKeyboardEvents);
					break;
				case enumEventTypes.EVENT_TYPE_DOWNLOADER:
					CallbackForDownloaderEventsSet(OnDownloaderEvents);
					break;
				case enumEventTypes.EVENT_TYPE_WAVE_SCROLL_MOUSE:
					CallbackForWaveformScrollerMouseNotifSet(OnWaveformScrollerMouseNotif);
					break;
				case enumEventTypes.EVENT_TYPE_WAVE_SCROLL_MANUAL:
					CallbackWaveformScrollerManualScrollSet(OnWaveformScrollerManualScroll);
					break;
				case enumEventTypes.EVENT_TYPE_CURVE_DESIGNER:
					CallbackCurveDesignerPointsChangeSet(OnCurveDesignerPointsChange);
					break;
				case enumEventTypes.EVENT_TYPE_CASTING:
					CallbackForCastingEventsSet(OnCastingEvents);
					break;
				case enumEventTypes.EVENT_TYPE_DEVICE_CHANGE:
					CallbackDeviceChangeSet(OnDeviceChange);
					break;
				case enumEventTypes.EVENT_TYPE_DISPLAY_CONFIG_CHANGE:
					CallbackDisplayConfigChangedSet(OnDisplayConfigChanged);
					break;
				case enumEventTypes.EVENT_TYPE_ZIP_PERC:
					CallbackZipOperationPercSet(OnZipOperationPerc);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_PLAY_HEAD:
					CallbackTracksboardPlayHeadPosSet(OnTracksBoardPlayHeadPositionChange);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_RANGE:
					CallbackTracksboardRangeSet(OnTracksBoardDisplayRangeChange);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_WIDTH:
					CallbackTracksboardWidthSet(OnTracksBoardDisplayWidthChange);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_MOUSE:
					CallbackTracksboardMouseNotifSet(OnTracksBoardMouseNotification);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_ITEM_MOVED:
					CallbackTracksboardItemMovedSet(OnTracksBoardItemMoving);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_ITEM_SELECTED:
					CallbackTracksboardItemSelectedSet(OnTracksboardItemSelected);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_ITEM_VOLUME:
					CallbackTracksboardItemVolumeChangedSet(OnTracksBoardItemVolumeChanged);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_ITEM_CLICK:
					CallbackTracksboardItemClickedSet(OnTracksBoardItemClick);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_ITEM_DBL_CLICK:
					CallbackTracksboardItemDblClickedSet(OnTracksBoardItemDblClick);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_PAINT_DONE:
					CallbackTracksboardPaintDoneSet(OnTracksBoardPaintDone);
					break;
				case enumEventTypes.EVENT_TYPE_YOUTUBE:
					CallbackForYoutubeEventsSet(OnYoutubeEvents);
					break;
				case enumEventTypes.EVENT_TYPE_SOUND_RECOGNIZER:
					CallbackForSoundRecognizerEventsSet(OnSoundRecognizerEvents);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_DROP_FILE:
					CallbackTracksboardDropFileSet(OnTracksBoardDropFile);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_CONTROL:
					CallbackTracksboardControlSet(OnTracksBoardControl);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_VERT_LINE_REACHED:
					CallbackTracksboardLineReachedSet(OnTracksBoardLineReached);
					break;
				case enumEventTypes.EVENT_TYPE_TRACKSB_VERT_LINE_MOVED:
					CallbackTracksboardLineMovedSet(OnTracksBoardLineMoved);
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Shows an open-file dialog and returns the full path of the chosen file, or an empty
		/// string on Cancel. On Cancel, nFilterIndex and every cached Open field keep their
		/// previous values.
		/// </summary>
		public string CommonDialogShowOpen(string strDialogTitle,
											string strInitialDirectory,
											string strFilter,
											ref int nFilterIndex)
		{
			string strFilesPathname = "";
			string strTitle = strDialogTitle;
			string strPath = strInitialDirectory;
			string strFilterOpen = strFilter;
			// Removes one trailing pipe from the filter string. For example, "Audio|*.mp3|"
			// becomes "Audio|*.mp3". Only the final character is checked, so any pipes inside the
			// filter are left alone.
			int nLastOpenindex = strFilterOpen.LastIndexOf("|");
			if (nLastOpenindex >= 0 && nLastOpenindex == strFilterOpen.Length - 1)
			{
				strFilterOpen = strFilterOpen.Substring(0, strFilterOpen.Length - 1);
			}
			// An empty initial directory falls back to the folder cached by the previous
			// successful Open dialog.
			if (strPath.Equals(""))
			{
				strPath = g_strCommonDialogOpenPath;
			}
			OpenFileDialog fileDialog = new OpenFileDialog
			{
				Title = strTitle,
				Filter = strFilterOpen,
				InitialDirectory = strPath
			};
			DialogResult nResultFromDialog = fileDialog.ShowDialog();
			if (nResultFromDialog == DialogResult.Cancel)
			{
				return strFilesPathname;
			}
			g_strCommonDialogOpenFullPathname = fileDialog.FileName;
			g_strCommonDialogOpenFilename = fileDialog.SafeFileName;
			// Splits the chosen path using the last backslash and the last dot. For example,
			// "C:\Music\song.mp3" has its backslash at index 8 and its dot at 13. That gives the
			// path "C:\Music", the name "song" (Substring(9, 13-1-8=4)) and the extension "mp3".
			int nLastBackslashIndex = g_strCommonDialogOpenFullPathname.LastIndexOf("\\");
			int nLastPointIndex = g_strCommonDialogOpenFullPathname.LastIndexOf(".");
			g_strCommonDialogOpenPath = g_strCommonDialogOpenFullPathname.Substring(0, nLastBackslashIndex);
			// A dot counts as an extension separator only when it comes after the last backslash.
			// In "C:\My.Dir\song", the dot belongs to a folder name, so the name is "song" and the
			// extension is empty.
			if (nLastPointIndex > nLastBackslashIndex)
			{
				g_strCommonDialogOpenFilenameNoExt = g_strCommonDialogOpenFullPathname.Substring(nLastBackslashIndex + 1, nLastPointIndex - 1 - nLastBackslashIndex);
				g_strCommonDialogOpenExt = g_strCommonDialogOpenFullPathname.Substring(nLastPointIndex + 1);
			}
			else
			{
				g_strCommonDialogOpenFilenameNoExt = g_strCommonDialogOpenFullPathname.Substring(nLastBackslashIndex + 1);
				g_strCommonDialogOpenExt = "";
			}
			// FilterIndex is the dialog's one-based index of the selected filter. It is returned
			// through the ref parameter and also cached as a string for
			// CommonDialogGetInfoFromLastOpen.
			nFilterIndex = fileDialog.FilterIndex;
			g_strCommonDialogOpenFilterIndex = nFilterIndex.ToString();
			return g_strCommonDialogOpenFullPathname;
		}
		/// <summary>
		/// Returns one cached part of the last successful Open dialog. If no dialog has completed
		/// yet, or nInfo matches no case, it returns whatever the field holds or an empty string.
		/// </summary>
		public string CommonDialogGetInfoFromLastOpen(enumCommonDialogInfo nInfo)
		{
			string strInfo = "";
			switch (nInfo)
			{
				case enumCommonDialogInfo.COMMON_DLG_FULLPATHNAME:
					strInfo = g_strCommonDialogOpenFullPathname;
					break;
				case enumCommonDialogInfo.COMMON_DLG_PATH:
					strInfo = g_strCommonDialogOpenPath;
					break;
				case enumCommonDialogInfo.COMMON_DLG_FILENAME:
					strInfo = g_strCommonDialogOpenFilename;
					break;
				case enumCommonDialogInfo.COMMON_DLG_FILENAME_NOEXT:
					strInfo = g_strCommonDialogOpenFilenameNoExt;
					break;
				case enumCommonDialogInfo.COMMON_DLG_EXT:
					strInfo = g_strCommonDialogOpenExt;
					break;
				case enumCommonDialogInfo.COMMON_DLG_FILTER_INDEX:
					strInfo = g_strCommonDialogOpenFilterIndex;
					break;
			}
			return strInfo;
		}
		/// <summary>
		/// Works like CommonDialogShowOpen but with a save dialog and a separate set of cached Save
		/// fields. The two dialogs therefore remember different folders and results. Cancel returns
		/// an empty string and leaves nFilterIndex and the cached fields untouched.
		/// </summary>
		public string CommonDialogShowSave(string strDialogTitle,
											string strInitialDirectory,
											string strFilter,
											ref int nFilterIndex)
		{
			string strFilesPathname = "";
			string strTitle = strDialogTitle;
			string strPath = strInitialDirectory;
			string strFilterSave = strFilter;
			int nLastSaveindex = strFilterSave.LastIndexOf("|");
			if (nLastSaveindex >= 0 && nLastSaveindex == strFilterSave.Length - 1)
			{
				strFilterSave = strFilterSave.Substring(0, strFilterSave.Length - 1);
			}
			if (strPath.Equals(""))
			{
				strPath = g_strCommonDialogSavePath;
			}
			SaveFileDialog fileDialog = new SaveFileDialog
			{
				Title = strTitle,
				Filter = strFilterSave,
				InitialDirectory = strPath
			};
			DialogResult nResultFromDialog = fileDialog.ShowDialog();
			if (nResultFromDialog == DialogResult.Cancel)
			{
				return strFilesPathname;
			}
			g_strCommonDialogSaveFullPathname = fileDialog.FileName;
			// The file name comes from FileInfo.Name rather than from the dialog. The name without
			// extension and the extension are still cut from the full path string below.
			System.IO.FileInfo fileinfo = new System.IO.FileInfo(fileDialog.FileName);
			g_strCommonDialogSaveFilename = fileinfo.Name;
			int nLastBackslashIndex = g_strCommonDialogSaveFullPathname.LastIndexOf("\\");
			g_strCommonDialogSavePath = g_strCommonDialogSaveFullPathname.Substring(0, nLastBackslashIndex);
			int nLastPointIndex = g_strCommonDialogSaveFullPathname.LastIndexOf(".");
			if (nLastPointIndex > nLastBackslashIndex)
			{
				g_strCommonDialogSaveFilenameNoExt = g_strCommonDialogSaveFullPathname.Substring(nLastBackslashIndex + 1, nLastPointIndex - 1 - nLastBackslashIndex);
				g_strCommonDialogSaveExt = g_strCommonDialogSaveFullPathname.Substring(nLastPointIndex + 1);
			}
			else
			{
				// The length passed is the number of characters after the last backslash. For
				// example, with "C:\Out\mix" (length 10, backslash at 6), Substring(7, 3) gives
				// "mix". This matches the Open dialog's no-extension result.
				int nFilenameLen = g_strCommonDialogSaveFullPathname.Length;
				g_strCommonDialogSaveFilenameNoExt = g_strCommonDialogSaveFullPathname.Substring(nLastBackslashIndex + 1, nFilenameLen - 1 - nLastBackslashIndex);
				g_strCommonDialogSaveExt = "";
			}
			nFilterIndex = fileDialog.FilterIndex;
			g_strCommonDialogSaveFilterIndex = nFilterIndex.ToString();
			return g_strCommonDialogSaveFullPathname;
		}
		/// <summary>
		/// Reads back one cached part of the last successful Save dialog. It returns an empty
		/// string for an nInfo that matches no case.
		/// </summary>
		public string CommonDialogGetInfoFromLastSave(enumCommonDialogInfo nInfo)
		{
			string strInfo = "";
			switch (nInfo)
			{
				case enumCommonDialogInfo.COMMON_DLG_FULLPATHNAME:
					strInfo = g_strCommonDialogSaveFullPathname;
					break;
				case enumCommonDialogInfo.COMMON_DLG_PATH:
					strInfo = g_strCommonDialogSavePath;
					break;
				case enumCommonDialogInfo.COMMON_DLG_FILENAME:
					strInfo = g_strCommonDialogSaveFilename;
					break;
				case enumCommonDialogInfo.COMMON_DLG_FILENAME_NOEXT:
					strInfo = g_strCommonDialogSaveFilenameNoExt;
					break;
				case enumCommonDialogInfo.COMMON_DLG_EXT:
					strInfo = g_strCommonDialogSaveExt;
					break;
				case enumCommonDialogInfo.COMMON_DLG_FILTER_INDEX:
					strInfo = g_strCommonDialogSaveFilterIndex;
					break;
			}
			return strInfo;
		}
		/// <summary>
		/// Passes the wait time straight to the engine. No error code is recorded.
		/// </summary>
		public void ConsoleWait(int nWaitTimeMs)
		{
			DJ.ConsoleWait(nWaitTimeMs);
		}
		public void ContainerIsWindowsService()
		{
			DJ.ContainerIsWinService();
		}
		/// <summary>
		/// Offsets the caller's index by m_nFirstPlayerID to get the engine player id. For example,
		/// m_nFirstPlayerID 10 and nPlayerIndex 2 give id 12. The sum is cast to short.
		/// </summary>
		public enumErrorCodes DirectShowAutoLoadEnable(short nPlayerIndex, bool bEnable)
		{
			m_errorLast = (enumErrorCodes)DJ.VideoAutoLoadEnable((short)(m_nFirstPlayerID + nPlayerIndex),
														bEnable);
			return m_errorLast;
		}
		/// <summary>
		/// Any nonzero native result counts as true; only 0 gives false.
		/// </summary>
		public bool IsDirectShowLoadedFile(short nPlayerIndex)
		{
			short nRet = DJ.IsDirectShowLoadedFile((short)(m_nFirstPlayerID + nPlayerIndex));
			return nRet == 0 ? false : true;
		}
		/// <summary>
		/// The zip path is first passed through CheckUnicodePathname; the password and entry name
		/// are passed unchanged. The current m_bEnableMixingFeatures setting is forwarded with the
		/// load request.
		/// </summary>
		public enumErrorCodes LoadSoundFromZip(short nPlayerIndex,
												string strZipPathname,
												string szPassword,
												string szEntryName,
												bool bFailOnLowMemory)
		{
			strZipPathname = CheckUnicodePathname(strZipPathname, false);
			m_errorLast = (enumErrorCodes)DJ.LoadSoundFromZipW((short)(m_nFirstPlayerID + nPlayerIndex),
													strZipPathname,
													szPassword,
													szEntryName,
													m_bEnableMixingFeatures,
													bFailOnLowMemory);
			return m_errorLast;
		}
		/// <summary>
		/// This has the same argument handling as LoadSoundFromZip. It differs only in the native
		/// entry point called.
		/// </summary>
		public enumErrorCodes LoadSoundFastFromZip(short nPlayerIndex,
												string strZipPathname,
												string szPassword,
												string szEntryName,
												bool bFailOnLowMemory)
		{
			strZipPathname = CheckUnicodePathname(strZipPathname, false);
			m_errorLast = (enumErrorCodes)DJ.LoadSoundFastFromZipW((short)(m_nFirstPlayerID + nPlayerIndex),
													strZipPathname,
													szPassword,
													szEntryName,
													m_bEnableMixingFeatures,
													bFailOnLowMemory);
			return m_errorLast;
		}
		/// <summary>
		/// This also has the same argument handling as LoadSoundFromZip, but calls the native
		/// sync-named zip loader.
		/// </summary>
		public enumErrorCodes LoadSoundSyncFromZip(short nPlayerIndex,
												string strZipPathname,
												string szPassword,
												string szEntryName,
												bool bFailOnLowMemory)
		{
			strZipPathname = CheckUnicodePathname(strZipPathname, false);
			m_errorLast = (enumErrorCodes)DJ.LoadSoundFromZipSyncW((short)(m_nFirstPlayerID + nPlayerIndex),
													strZipPathname,
													szPassword,
													szEntryName,
													m_bEnableMixingFeatures,
													bFailOnLowMemory);
			return m_errorLast;
		}

		/// <summary>
		/// Pins the managed array so the engine can write peak values straight to its address. The
		/// handle is freed in the finally block, even if the native call throws. Only the pointer
		/// crosses to the engine, not the array length, so the caller must supply an array large
		/// enough for what nLengthInMs, bStereo and the engine produce.
		/// </summary>
		public enumErrorCodes StreamPeakLevelsGet(short nPlayerIndex,
													float[] tPeakLevels,
													int nLengthInMs,
													bool bRms,
													bool bStereo,
													enumVolumeScales nScaleType)
		{
			GCHandle pArray = GCHandle.Alloc(tPeakLevels, GCHandleType.Pinned);
			try
			{
				IntPtr pv = pArray.AddrOfPinnedObject();
				m_errorLast = (enumErrorCodes)DJ.StreamPeakLevelsGet((short)(m_nFirstPlayerID + nPlayerIndex),
							pv,	nLengthInMs, bRms, bStereo, (short)nScaleType);
			}
			finally
			{
				if (pArray.IsAllocated)
				{
					pArray.Free();
				}
			}
			return m_errorLast;
		}

		/// <summary>
		/// Raw-pointer overload, hidden from completion lists. The caller owns the buffer and must
		/// keep it valid for the duration of the call; nothing is pinned or freed here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public enumErrorCodes StreamPeakLevelsGet(short nPlayerIndex,
													IntPtr pPeakLevels,
													int nLengthInMs,
													bool bRms,
													bool bStereo,
													enumVolumeScales nScaleType)
		{
			m_errorLast = (enumErrorCodes)DJ.StreamPeakLevelsGet((short)(m_nFirstPlayerID + nPlayerIndex),
					pPeakLevels, nLengthInMs, bRms, bStereo, (short)nScaleType);
			return m_errorLast;
		}

		/// <summary>
		/// Computes the value locally without calling the engine, and leaves m_errorLast unchanged.
		/// The engine player id has bit 0x10000 set. For example, m_nFirstPlayerID 0 and index 3
		/// give 0x10003, which is 65539.
		/// </summary>
		public int GetPlayerHandle(short nPlayerIndex)
		{
			int nHandleIndex = m_nFirstPlayerID + nPlayerIndex;
			nHandleIndex = nHandleIndex | 0x10000;
			return nHandleIndex;
		}
		/// <summary>
		/// Passes the proxy settings through unchanged. Nothing is returned and m_errorLast is not
		/// updated.
		/// </summary>
		public void SetProxyConfiguration(
			bool bUseProxy,
			string strHost,
			int nPort,
			string strUsername,
			string strPassword)
		{
			DJ.SetProxyConfiguration( bUseProxy, strHost, nPort, strUsername, strPassword);
		}
		/// <summary>
		/// Only the engine's error code comes back; no peak value is returned here. Compare
		/// PeakDetectionOnPlayer, which receives the peak through fPeak.
		/// </summary>
		public enumErrorCodes PeakDetectionOnPlayerRequest(short nPlayerIndex)
		{
			m_errorLast = (enumErrorCodes)DJ.AnalyseSoundPeakForNormalization((short)(m_nFirstPlayerID + nPlayerIndex));
			return m_errorLast;
		}
		/// <summary>
		/// The engine writes the detected peak into fPeak. The error code is returned separately.
		/// </summary>
		public enumErrorCodes PeakDetectionOnPlayer(short nPlayerIndex, ref float fPeak)
		{
			m_errorLast = (enumErrorCodes)DJ.AnalyseSoundPeakForNormalizationSync((short)(m_nFirstPlayerID + nPlayerIndex), ref fPeak);
			return m_errorLast;
		}
		/// <summary>
		/// The file path is normalised with CheckUnicodePathname before the engine analyses it. The
		/// peak comes back through fPeak.
		/// </summary>
		public enumErrorCodes PeakDetectionOnFile(string strPathname, ref float fPeak)
		{
			strPathname = CheckUnicodePathname(strPathname, false);
			m_errorLast = (enumErrorCodes)DJ.AnalyseSoundFilePeakForNormalizationSyncW(strPathname, ref fPeak);
			return m_errorLast;
		}
		/// <summary>
		/// Maps the player index through GetInternalPlayerIndex rather than adding
		/// m_nFirstPlayerID. A negative native result is an error code: it is stored in m_errorLast
		/// and the method returns 0. For example, -5 becomes (enumErrorCodes)(-5). Otherwise it
		/// records ERR_NOERROR and returns the clone's unique id, which the other clone methods
		/// take as nUniqueId.
		/// </summary>
		public int StreamCloneAdd(short nPlayerIndex, short nOutputIndex)
		{
			int nID = DJ.StreamCloneAdd(GetInternalPlayerIndex(nPlayerIndex), nOutputIndex);
			if (nID < 0)
			{
				m_errorLast = (enumErrorCodes)nID;
				return 0;
			}
			m_errorLast = enumErrorCodes.ERR_NOERROR;
			return nID;
		}
		/// <summary>
		/// The native call receives nUniqueId before nOutputIndex, the reverse of this method's
		/// parameter order.
		/// </summary>
		public enumErrorCodes StreamCloneOutputDeviceSet(short nPlayerIndex, short nOutputIndex, int nUniqueId)
		{
			m_errorLast = (enumErrorCodes)DJ.StreamCloneOutputDeviceSet(
				GetInternalPlayerIndex(nPlayerIndex),
				nUniqueId,
				nOutputIndex);
			return m_errorLast;
		}
		/// <summary>
		/// The speaker enum is narrowed to short for the native call. The clone is identified by
		/// the id returned from StreamCloneAdd.
		/// </summary>
		public enumErrorCodes StreamCloneOutputSpeakerSet(short nPlayerIndex, enumSpeakers nSpeaker, int nUniqueId)
		{
			m_errorLast = (enumErrorCodes)DJ.StreamCloneOutputSpeakerSet(
				GetInternalPlayerIndex(nPlayerIndex),
				nUniqueId,
				(short)nSpeaker);
			return m_errorLast;
		}
		/// <summary>
		/// Removes the clone whose id was returned by StreamCloneAdd, using the same internal
		/// player index mapping.
		/// </summary>
		public enumErrorCodes StreamCloneRemove(short nPlayerIndex, int nUniqueId)
		{
			m_errorLast = (enumErrorCodes)DJ.StreamCloneRemove(
				GetInternalPlayerIndex(nPlayerIndex),
				nUniqueId);
			return m_errorLast;
		}
		/// <summary>
		/// The folder path is forwarded as given, without the CheckUnicodePathname step that the
		/// zip loaders and PeakDetectionOnFile apply.
		/// </summary>
		public enumErrorCodes
		SetFolderForTempFiles(string strPath)
		{
			m_errorLast = (enumErrorCodes)DJ.SetFolderForTempFiles(strPath);
			return  m_errorLast;
		}
		/// <summary>
		/// Passes the main URL and both fallback URLs, together with the retry count and retry
		/// delay, to the engine unchanged. The player index is offset by m_nFirstPlayerID.
		/// </summary>
		public enumErrorCodes LoadInternetStreamWithFallback(short nPlayerIndex, string strUrlMain, string strUrlFallback1, string strUrlFallback2, short nRetries, short nRetryDelay)
		{
			m_errorLast = (enumErrorCodes) DJ.LoadInternetStreamWithFallback(	(short)(m_nFirstPlayerID + nPlayerIndex), 
																			strUrlMain, strUrlFallback1, strUrlFallback2, 
																			nRetries, nRetryDelay);
			return m_errorLast;
		}

		#endregion
	}
}
