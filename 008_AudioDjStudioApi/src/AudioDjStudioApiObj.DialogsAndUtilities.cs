/*
 * Forwards calls from this public object to the native DJ layer and implements the WinForms file
 * dialogs. It registers tracks-board, YouTube and sound-recognizer callbacks, and enables the
 * class's own event handlers either all at once or one event type at a time. It also wraps zip
 * loading, peak detection, stream clones and a few player utilities. Most wrappers turn the
 * caller's zero-based player index into an engine ID by adding m_nFirstPlayerID, cast the native
 * result to enumErrorCodes, and store it in m_errorLast before returning it. The open and save
 * dialogs split the chosen path into fields that CommonDialogGetInfoFromLastOpen/Save read back
 * later, and the remembered folder becomes the next starting folder when the caller passes an
 * empty one.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AudioDjStudioApi
{
    public partial class AudioDjStudioApiObj : IAudioDjStudioApiObj

    {

#region Pub_Methodes


        /// <summary>
        /// Registers a raw function address held in a long instead of a delegate. The native
        /// tracks-board target is DisplayTracksBoard.m_nPlayer plus 2000, narrowed to short, so
        /// m_nPlayer 5 gives 2005. Every tracks-board registration in this file computes the target
        /// the same way.
        /// </summary>
        public enumErrorCodes CallbackTracksboardItemClickedSetPtr (long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemClickedSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Delegate counterpart of the Ptr method. It passes the managed callback to the native
        /// layer for the same m_nPlayer + 2000 target, and the native result becomes m_errorLast.
        /// </summary>
        public enumErrorCodes CallbackTracksboardItemDblClickedSet (CallbackTracksboardItemDblClicked function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemDblClickedSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Pointer form of the double-click registration. It uses the same m_nPlayer + 2000 target
        /// as the delegate form, so either one can be used for the board.
        /// </summary>
        public enumErrorCodes CallbackTracksboardItemDblClickedSetPtr (long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardItemDblClickedSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Registers the delegate that the native board calls after it has painted, keyed by
        /// m_nPlayer + 2000.
        /// </summary>
        public enumErrorCodes CallbackTracksboardPaintDoneSet (CallbackTracksboardPaintDone function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardPaintDoneSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Pointer form of the paint-done registration, with the same target computation.
        /// </summary>
        public enumErrorCodes CallbackTracksboardPaintDoneSetPtr (long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardPaintDoneSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }

        /// <summary>
        /// Registers the drop-file delegate for the tracks board identified by m_nPlayer + 2000.
        /// </summary>
        public enumErrorCodes CallbackTracksboardDropFileSet (CallbackTracksboardDropFile function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardDropFileSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Pointer form of the drop-file registration.
        /// </summary>
        public enumErrorCodes CallbackTracksboardDropFileSetPtr (long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardDropFileSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Registers the board-control delegate for the same m_nPlayer + 2000 target.
        /// </summary>
        public enumErrorCodes CallbackTracksboardControlSet (CallbackTracksboardControl function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardControlSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Pointer form of the board-control registration.
        /// </summary>
        public enumErrorCodes CallbackTracksboardControlSetPtr (long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardControlSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Registers the delegate for moved vertical lines on the tracks board.
        /// </summary>
        public enumErrorCodes CallbackTracksboardLineMovedSet (CallbackTracksboardLineMoved function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardLineMovedSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Pointer form of the line-moved registration.
        /// </summary>
        public enumErrorCodes CallbackTracksboardLineMovedSetPtr (long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardLineMovedSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Registers the delegate for a reached vertical line on the tracks board.
        /// </summary>
        public enumErrorCodes CallbackTracksboardLineReachedSet (CallbackTracksboardLineReached function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardLineReachedSet((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Pointer form of the line-reached registration.
        /// </summary>
        public enumErrorCodes CallbackTracksboardLineReachedSetPtr (long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackTracksBoardLineReachedSetPtr((short)(DisplayTracksBoard.m_nPlayer + 2000), function);
            return m_errorLast;
        }


        /// <summary>
        /// Unlike the tracks-board methods, the YouTube events are keyed by this object's Handle
        /// and not by a player offset.
        /// </summary>
        public enumErrorCodes CallbackForYoutubeEventsSet (CallbackForYoutubeEvents function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForYoutubeEventsSet(Handle, function);
            return m_errorLast;
        }

        /// <summary>
        /// Pointer form of the YouTube registration, also keyed by Handle.
        /// </summary>
        public enumErrorCodes CallbackForYoutubeEventsSetPtr (long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForYoutubeEventsSetPtr(Handle, function);
            return m_errorLast;
        }

        /// <summary>
        /// Sound-recognizer events are keyed by Handle, like the YouTube ones.
        /// </summary>
        public enumErrorCodes CallbackForSoundRecognizerEventsSet (CallbackForSoundRecognizerEvents function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForSoundRecognizerEventsSet(Handle, function);
            return m_errorLast;
        }


        /// <summary>
        /// Pointer form of the sound-recognizer registration.
        /// </summary>
        public enumErrorCodes CallbackForSoundRecognizerEventsSetPtr (long function)
        {
            m_errorLast = (enumErrorCodes)DJ.CallbackForSoundRecognizerEventsSetPtr(Handle, function);
            return m_errorLast;
        }

        /// <summary>
        /// Hidden from the editor's member lists. It wires each event kind to this class's own On…
        /// handler. The individual return codes are not inspected here. Because the last call,
        /// CallbackTracksboardLineReachedSet, writes m_errorLast, that method's result is what
        /// m_errorLast holds afterwards.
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
        /// Registers the same handler as COMEventsEnable, but for one event type only. A value with
        /// no case falls through, registers nothing, and leaves m_errorLast as it was.
        /// </summary>
        public void COMEventEnable(enumEventTypes nEventType)
        {
            switch (nEventType)
            {
                case enumEventTypes.EVENT_TYPE_PLAYER:                  CallbackForPlayersEventsSet(OnPlayersEvents);                   break;
                case enumEventTypes.EVENT_TYPE_CD_DRIVE:                CallbackForCdDrivesEventsSet(OnCdDrivesEvents);                 break;
                case enumEventTypes.EVENT_TYPE_COREAUDIO:               CallbackForCoreAudioEventsSet(OnCoreAudioEvents);               break;
                case enumEventTypes.EVENT_TYPE_MIDI_MARKER:             CallbackForMidiMarkerEventsSet(OnMidiMarkerEvents);             break;
                case enumEventTypes.EVENT_TYPE_MIDI_STREAM:             CallbackForMidiStreamEventsSet(OnMidiStreamEvents);             break;
                case enumEventTypes.EVENT_TYPE_MIDI_KEYBOARD:           CallbackForMidiKeyboardEventsSet(OnMidiKeyboardEvents);         break;
                case enumEventTypes.EVENT_TYPE_DOWNLOADER:              CallbackForDownloaderEventsSet(OnDownloaderEvents);             break;
                case enumEventTypes.EVENT_TYPE_WAVE_SCROLL_MOUSE:       CallbackForWaveformScrollerMouseNotifSet(OnWaveformScrollerMouseNotif);  break;
                case enumEventTypes.EVENT_TYPE_WAVE_SCROLL_MANUAL:      CallbackWaveformScrollerManualScrollSet(OnWaveformScrollerManualScroll);   break;
                case enumEventTypes.EVENT_TYPE_CURVE_DESIGNER:          CallbackCurveDesignerPointsChangeSet(OnCurveDesignerPointsChange);  break;
                case enumEventTypes.EVENT_TYPE_CASTING:                 CallbackForCastingEventsSet(OnCastingEvents);                   break;
                case enumEventTypes.EVENT_TYPE_DEVICE_CHANGE:           CallbackDeviceChangeSet(OnDeviceChange);                        break;
                case enumEventTypes.EVENT_TYPE_DISPLAY_CONFIG_CHANGE:   CallbackDisplayConfigChangedSet(OnDisplayConfigChanged);                break;
                case enumEventTypes.EVENT_TYPE_ZIP_PERC:                CallbackZipOperationPercSet(OnZipOperationPerc);                break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_PLAY_HEAD:       CallbackTracksboardPlayHeadPosSet(OnTracksBoardPlayHeadPositionChange);        break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_RANGE:           CallbackTracksboardRangeSet(OnTracksBoardDisplayRangeChange);            break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_WIDTH:           CallbackTracksboardWidthSet(OnTracksBoardDisplayWidthChange);            break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_MOUSE:           CallbackTracksboardMouseNotifSet(OnTracksBoardMouseNotification);           break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_ITEM_MOVED:      CallbackTracksboardItemMovedSet(OnTracksBoardItemMoving);       break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_ITEM_SELECTED:   CallbackTracksboardItemSelectedSet(OnTracksboardItemSelected);   break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_ITEM_VOLUME:     CallbackTracksboardItemVolumeChangedSet(OnTracksBoardItemVolumeChanged);    break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_ITEM_CLICK:      CallbackTracksboardItemClickedSet(OnTracksBoardItemClick);      break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_ITEM_DBL_CLICK:  CallbackTracksboardItemDblClickedSet(OnTracksBoardItemDblClick);        break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_PAINT_DONE:      CallbackTracksboardPaintDoneSet(OnTracksBoardPaintDone);        break;
                case enumEventTypes.EVENT_TYPE_YOUTUBE:                 CallbackForYoutubeEventsSet(OnYoutubeEvents);                   break;
                case enumEventTypes.EVENT_TYPE_SOUND_RECOGNIZER:        
                                                                        CallbackForSoundRecognizerEventsSet(OnSoundRecognizerEvents);   break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_DROP_FILE:       CallbackTracksboardDropFileSet(OnTracksBoardDropFile);      break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_CONTROL:         CallbackTracksboardControlSet(OnTracksBoardControl);        break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_VERT_LINE_REACHED:   CallbackTracksboardLineReachedSet(OnTracksBoardLineReached);     break;
                case enumEventTypes.EVENT_TYPE_TRACKSB_VERT_LINE_MOVED:     CallbackTracksboardLineMovedSet(OnTracksBoardLineMoved);     break;
            }
        }


        /// <summary>
        /// Shows a modal open dialog and returns the full path, or "" on Cancel.
        /// strInitialDirectory and strFilter must not be null, because Equals and Length are called
        /// on them. On a successful pick it refreshes every g_strCommonDialogOpen… field and writes
        /// the chosen filter back through nFilterIndex.
        /// </summary>
        public String CommonDialogShowOpen(string strDialogTitle, string strInitialDirectory, string strFilter, ref int nFilterIndex)
        {
            string szPathName = "";
            string szTitle = strDialogTitle;
            string szInitialDir = strInitialDirectory;
            string szFilter = strFilter;

            //-- Check and adjust the parameters passed --

            if (szInitialDir.Equals(""))
                szInitialDir = g_strCommonDialogOpenPath;

            // Strips one trailing bar so that a pipe-separated filter such as "Audio|*.mp3|"
            // becomes "Audio|*.mp3". Without this, the filter would end with an unpaired part when
            // it is assigned to the dialog.
            if (szFilter.Length > 0 && szFilter.LastIndexOf("|") == szFilter.Length - 1)
                szFilter = szFilter.Substring(0, szFilter.Length - 1);

            //-- Initialize OpenFileDialog and its properties --

            OpenFileDialog FileDialog = new OpenFileDialog();
            FileDialog.Title = szTitle;
            FileDialog.Filter = szFilter;
            FileDialog.InitialDirectory = szInitialDir;

            //-- If user closed dialog using cancel, return "" --

            if (FileDialog.ShowDialog() == DialogResult.Cancel)
                return szPathName;

            //-- Build all saved memory variables --

            g_strCommonDialogOpenFullPathname = FileDialog.FileName;

            // SafeFileName holds the name with its extension but without the folder, so
            // "C:\Music\song.mp3" gives "song.mp3".
            g_strCommonDialogOpenFilename = FileDialog.SafeFileName;
            // nLastSeparatorIndex is the last directory separator of the platform ('\' on Windows, '/' under
            // Mono). The path below drops that separator, so "C:\Music\song.mp3" gives nLastSeparatorIndex = 8
            // and path "C:\Music".
            int nLastSeparatorIndex = g_strCommonDialogOpenFullPathname.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            int nLastDotIndex = g_strCommonDialogOpenFullPathname.LastIndexOf(".");
            g_strCommonDialogOpenPath = g_strCommonDialogOpenFullPathname.Substring(0, nLastSeparatorIndex);
            // Testing nLastDotIndex > nLastSeparatorIndex, rather than just nLastDotIndex != -1, treats a dot that only
            // appears in a folder name as "no extension". For "C:\Music\song.mp3", nLastDotIndex = 13 and
            // the name length is (13 - 1) - 8 = 4, giving "song" and "mp3".
            if (nLastDotIndex > nLastSeparatorIndex)
                {
                    g_strCommonDialogOpenFilenameNoExt = g_strCommonDialogOpenFullPathname.Substring(nLastSeparatorIndex + 1, (nLastDotIndex - 1) - (nLastSeparatorIndex));
                    g_strCommonDialogOpenExt = g_strCommonDialogOpenFullPathname.Substring(nLastDotIndex + 1);
                }
            else
                {
                    // With no dot after the last separator, the whole file part is the name and
                    // the extension is stored empty.
                    g_strCommonDialogOpenFilenameNoExt = g_strCommonDialogOpenFullPathname.Substring(nLastSeparatorIndex + 1);
                    g_strCommonDialogOpenExt = "";
                }

            // The dialog's FilterIndex replaces the caller's value only after a successful pick.
            // It is also kept as text so the info getter can return it as a string.
            nFilterIndex = FileDialog.FilterIndex;
            g_strCommonDialogOpenFilterIndex = nFilterIndex.ToString();

            //-- Return user selected pathname --

            return g_strCommonDialogOpenFullPathname;

        }


        /// <summary>
        /// Returns one part of the last successful open selection, chosen by nInfo. An enum value
        /// with no case returns "". No dialog is shown, so the values stay as the last
        /// CommonDialogShowOpen call left them.
        /// </summary>
        public string CommonDialogGetInfoFromLastOpen(enumCommonDialogInfo nInfo)
        {
            string szInfo = "";

            switch (nInfo)
            {
                case enumCommonDialogInfo.COMMON_DLG_FULLPATHNAME: 
                    szInfo = g_strCommonDialogOpenFullPathname;
                        break;
                case enumCommonDialogInfo.COMMON_DLG_PATH:
                    szInfo = g_strCommonDialogOpenPath;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILENAME:
                    szInfo = g_strCommonDialogOpenFilename;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILENAME_NOEXT:
                    szInfo = g_strCommonDialogOpenFilenameNoExt;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_EXT:
                    szInfo = g_strCommonDialogOpenExt;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILTER_INDEX:
                    szInfo = g_strCommonDialogOpenFilterIndex;
                    break;
            }

            return szInfo;
        }


        /// <summary>
        /// Mirrors CommonDialogShowOpen for a save dialog, but uses its own set of
        /// g_strCommonDialogSave… fields. The open and save dialogs therefore each remember their
        /// own last folder and file.
        /// </summary>
        public string CommonDialogShowSave(string strDialogTitle, string strInitialDirectory, string strFilter, ref int nFilterIndex)
        {
            string szPathName = "";
            string szTitle = strDialogTitle;
            string szInitialDir = strInitialDirectory;
            string szFilter = strFilter;

            //-- Check and adjust the parameters passed --

            if (szInitialDir.Equals(""))
                szInitialDir = g_strCommonDialogSavePath;

            // Removes one trailing bar, as in the open dialog, so that an odd trailing part does
            // not reach the Filter property.
            if (szFilter.Length > 0 && szFilter.LastIndexOf("|") == szFilter.Length - 1)
                szFilter = szFilter.Substring(0, szFilter.Length - 1);

            //-- Initialize SaveFileDialog and its properties --

            SaveFileDialog FileDialog = new SaveFileDialog();
            FileDialog.Title = szTitle;
            FileDialog.Filter = szFilter;
            FileDialog.InitialDirectory = szInitialDir;

            //-- If user closed dialog using cancel, return "" --

            if (FileDialog.ShowDialog() == DialogResult.Cancel)
                return szPathName;

            //-- Build all saved memory variables --
            
            g_strCommonDialogSaveFullPathname = FileDialog.FileName;

            // The name comes from FileInfo.Name instead of SafeFileName: the last path component,
            // such as "out.wav" from "C:\Rec\out.wav".
            System.IO.FileInfo fi = new System.IO.FileInfo(FileDialog.FileName);
            g_strCommonDialogSaveFilename = fi.Name;
            int nLastSeparatorIndex = g_strCommonDialogSaveFullPathname.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            int nLastDotIndex;


            // The path is cut before the last separator, so "C:\Rec\out.wav" stores "C:\Rec".
            g_strCommonDialogSavePath = g_strCommonDialogSaveFullPathname.Substring(0, nLastSeparatorIndex);
            nLastDotIndex = g_strCommonDialogSaveFullPathname.LastIndexOf(".");
            // As in the open dialog, only a dot after the last separator starts the extension.
            if (nLastDotIndex > nLastSeparatorIndex)
                {
                    // For "C:\Rec\out.wav", the separator is at 6 and the dot at 10. The length is
                    // (10 - 1) - 6 = 3, which gives "out", and the extension is "wav".
                    g_strCommonDialogSaveFilenameNoExt = g_strCommonDialogSaveFullPathname.Substring(nLastSeparatorIndex + 1, (nLastDotIndex - 1) - (nLastSeparatorIndex));
                    g_strCommonDialogSaveExt = g_strCommonDialogSaveFullPathname.Substring(nLastDotIndex + 1);
                }
            else
                {
                    // Setting nLastDotIndex to the full length makes the substring length (length - 1) -
                    // nLastSeparatorIndex, which is the rest of the path after the last separator.
                    nLastDotIndex = g_strCommonDialogSaveFullPathname.Length;
                    g_strCommonDialogSaveFilenameNoExt = g_strCommonDialogSaveFullPathname.Substring(nLastSeparatorIndex + 1, (nLastDotIndex - 1) - (nLastSeparatorIndex));
                    g_strCommonDialogSaveExt = "";
                }

            // The caller's index is updated and stored as text, just as in the open dialog.
            nFilterIndex = FileDialog.FilterIndex;
            g_strCommonDialogSaveFilterIndex = nFilterIndex.ToString();

            //-- Return user selected pathname --

            return g_strCommonDialogSaveFullPathname;

        }


        /// <summary>
        /// Save-side counterpart of CommonDialogGetInfoFromLastOpen. It reads only the save fields,
        /// and an unlisted enum value gives "".
        /// </summary>
        public string CommonDialogGetInfoFromLastSave(enumCommonDialogInfo nInfo)
        {
            string szInfo = "";

            switch (nInfo)
            {
                case enumCommonDialogInfo.COMMON_DLG_FULLPATHNAME:
                    szInfo = g_strCommonDialogSaveFullPathname;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_PATH:
                    szInfo = g_strCommonDialogSavePath;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILENAME:
                    szInfo = g_strCommonDialogSaveFilename;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILENAME_NOEXT:
                    szInfo = g_strCommonDialogSaveFilenameNoExt;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_EXT:
                    szInfo = g_strCommonDialogSaveExt;
                    break;
                case enumCommonDialogInfo.COMMON_DLG_FILTER_INDEX:
                    szInfo = g_strCommonDialogSaveFilterIndex;
                    break;
            }

            return szInfo;
        }


        /// <summary>
        /// Blocks for the requested time in the native layer and returns nothing. m_errorLast is
        /// not changed.
        /// </summary>
        public void ConsoleWait(int nWaitTimeMs)
        {
            //-- Wait about the requested milliseconds before to return  --

            DJ.ConsoleWait(nWaitTimeMs);

        }

        /// <summary>
        /// Forwards the notice to the native layer and ignores any result.
        /// </summary>
        public void ContainerIsWindowsService()
        {
            DJ.ContainerIsWinService();
        }

        
        /// <summary>
        /// Forwards to the native video auto-load switch. nPlayerIndex 2 with m_nFirstPlayerID 10
        /// targets engine player 12.
        /// </summary>
        public enumErrorCodes DirectShowAutoLoadEnable(short nPlayerIndex, bool bEnable)
        {

            m_errorLast = (enumErrorCodes)DJ.VideoAutoLoadEnable((short)(m_nFirstPlayerID + nPlayerIndex), bEnable);

            return m_errorLast;
        }

        public bool IsDirectShowLoadedFile (short nPlayerIndex)
        {
            // Any nonzero native result counts as true. This method leaves m_errorLast unchanged.
            return (DJ.IsDirectShowLoadedFile((short)(m_nFirstPlayerID + nPlayerIndex)) != 0);
        }

        /// <summary>
        /// Loads an entry from a zip archive into a player. Only the archive path goes through
        /// CheckUnicodePathname, while the password and entry name are passed unchanged. The
        /// instance setting m_bEnableMixingFeatures is sent with every load.
        /// </summary>
        public enumErrorCodes LoadSoundFromZip(short nPlayerIndex, string strZipPathname, string szPassword, string szEntryName, bool bFailOnLowMemory)
        {
            strZipPathname = CheckUnicodePathname(strZipPathname, false);

            m_errorLast = (enumErrorCodes)DJ.LoadSoundFromZipW((short)(m_nFirstPlayerID + nPlayerIndex), strZipPathname, szPassword, szEntryName, m_bEnableMixingFeatures, bFailOnLowMemory);

            return m_errorLast;
        }


        /// <summary>
        /// Same parameters and path handling as LoadSoundFromZip, but it calls the native
        /// LoadSoundFastFromZipW entry.
        /// </summary>
        public enumErrorCodes LoadSoundFastFromZip(short nPlayerIndex, string strZipPathname, string szPassword, string szEntryName, bool bFailOnLowMemory)
        {
            strZipPathname = CheckUnicodePathname(strZipPathname, false);

            m_errorLast = (enumErrorCodes)DJ.LoadSoundFastFromZipW((short)(m_nFirstPlayerID + nPlayerIndex), strZipPathname, szPassword, szEntryName, m_bEnableMixingFeatures, bFailOnLowMemory);

            return m_errorLast;
        }

        /// <summary>
        /// Same parameters and path handling, routed to the native LoadSoundFromZipSyncW entry.
        /// </summary>
        public enumErrorCodes LoadSoundSyncFromZip(short nPlayerIndex, string strZipPathname, string szPassword, string szEntryName, bool bFailOnLowMemory)
        {
            strZipPathname = CheckUnicodePathname(strZipPathname, false);

            m_errorLast = (enumErrorCodes)DJ.LoadSoundFromZipSyncW((short)(m_nFirstPlayerID + nPlayerIndex), strZipPathname, szPassword, szEntryName, m_bEnableMixingFeatures, bFailOnLowMemory);

            return m_errorLast;
        }

        /// <summary>
        /// Pins the caller's float array so the garbage collector cannot move it while the native
        /// call writes through its address. The array must be allocated large enough by the caller,
        /// because only its address is passed. The finally block releases the pin even if the
        /// native call throws.
        /// </summary>
        public enumErrorCodes StreamPeakLevelsGet(short nPlayerIndex, float[] tPeakLevels, int nLengthInMs, bool bRms, bool bStereo, enumVolumeScales nScaleType)
        {
            GCHandle hPinnedArray = GCHandle.Alloc(tPeakLevels, GCHandleType.Pinned);
            try
            {
                IntPtr pointer = hPinnedArray.AddrOfPinnedObject();

                m_errorLast = (enumErrorCodes)DJ.StreamPeakLevelsGet((short)(m_nFirstPlayerID + nPlayerIndex), pointer, nLengthInMs, bRms, bStereo, (short)nScaleType);
            }
            finally
            {
                // The IsAllocated check guards the Free call, so the handle is only freed when it
                // is still allocated.
                if (hPinnedArray.IsAllocated)
                {
                    hPinnedArray.Free();
                }
            }

            return m_errorLast;
        }

        /// <summary>
        /// Hidden overload for callers that already own an unmanaged buffer. The memory must stay
        /// valid for the whole call, because nothing is pinned here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public enumErrorCodes StreamPeakLevelsGet(short nPlayerIndex, IntPtr pPeakLevels, int nLengthInMs, bool bRms, bool bStereo, enumVolumeScales nScaleType)
        {
            m_errorLast = (enumErrorCodes)DJ.StreamPeakLevelsGet((short)(m_nFirstPlayerID + nPlayerIndex), pPeakLevels, nLengthInMs, bRms, bStereo, (short)nScaleType);

            return m_errorLast;
        }

        /// <summary>
        /// Addition binds tighter than |, so the bit 0x010000 is set on the sum. First ID 0 and
        /// index 3 give 0x10003, which is 65539. m_errorLast is not touched.
        /// </summary>
        public int GetPlayerHandle(short nPlayerIndex)
        {
            return m_nFirstPlayerID + nPlayerIndex | 0x010000;
        }

        /// <summary>
        /// Passes the proxy settings straight to the native layer, with no error code returned or
        /// stored.
        /// </summary>
        public void SetProxyConfiguration(bool bUseProxy, string strHost, int nPort, string strUsername, string strPassword)
        {
            DJ.SetProxyConfiguration(bUseProxy, strHost, nPort, strUsername, strPassword);
        }

        /// <summary>
        /// Calls the native AnalyseSoundPeakForNormalization entry for the player, with no output
        /// parameter. Only the error code comes back.
        /// </summary>
        public enumErrorCodes PeakDetectionOnPlayerRequest(short nPlayerIndex)
        {
            m_errorLast = (enumErrorCodes)DJ.AnalyseSoundPeakForNormalization((short)(m_nFirstPlayerID + nPlayerIndex));

            return m_errorLast;
        }

        /// <summary>
        /// Uses the native entry that fills fPeak through the ref parameter. fPeak carries the
        /// measured value back to the caller together with the error code.
        /// </summary>
        public enumErrorCodes PeakDetectionOnPlayer(short nPlayerIndex, ref float fPeak)
        {
            m_errorLast = (enumErrorCodes)DJ.AnalyseSoundPeakForNormalizationSync((short)(m_nFirstPlayerID + nPlayerIndex), ref fPeak);

            return m_errorLast;
        }

        /// <summary>
        /// Works on a file path instead of a loaded player. The path goes through
        /// CheckUnicodePathname before the native call fills fPeak.
        /// </summary>
        public enumErrorCodes PeakDetectionOnFile(string strPathname, ref float fPeak)
        {
            strPathname = CheckUnicodePathname(strPathname, false);

            m_errorLast = (enumErrorCodes)DJ.AnalyseSoundFilePeakForNormalizationSyncW(strPathname, ref fPeak);

            return m_errorLast;
        }

        /// <summary>
        /// Addresses the player through GetInternalPlayerIndex instead of adding m_nFirstPlayerID.
        /// A negative native result is stored as the error and the method returns 0. Otherwise
        /// m_errorLast is reset to ERR_NOERROR and the result is returned. Callers need m_errorLast
        /// to tell a failure apart from a successful result of 0.
        /// </summary>
        public int StreamCloneAdd(short nPlayerIndex, short nOutputIndex)
        {
            int nRetVal = DJ.StreamCloneAdd(GetInternalPlayerIndex(nPlayerIndex), nOutputIndex);

            if (nRetVal < 0)
            {
                m_errorLast = (enumErrorCodes)nRetVal;
                return 0;
            }
            m_errorLast = enumErrorCodes.ERR_NOERROR;
            return nRetVal;
        }

        public enumErrorCodes StreamCloneOutputDeviceSet (short nPlayerIndex, short nOutputIndex, int nUniqueId)
        {
            // The native call takes nUniqueId before nOutputIndex, which is the reverse of this
            // method's parameter order.
            m_errorLast = (enumErrorCodes)DJ.StreamCloneOutputDeviceSet(GetInternalPlayerIndex(nPlayerIndex), nUniqueId, nOutputIndex);

            return m_errorLast;
        }

        public enumErrorCodes StreamCloneOutputSpeakerSet(short nPlayerIndex, enumSpeakers nSpeaker, int nUniqueId)
        {
            // The speaker enum is narrowed to short for the native call, and the clone is chosen
            // by nUniqueId.
            m_errorLast = (enumErrorCodes)DJ.StreamCloneOutputSpeakerSet(GetInternalPlayerIndex(nPlayerIndex), nUniqueId, (short)nSpeaker);

            return m_errorLast;
        }

        public enumErrorCodes StreamCloneRemove (short nPlayerIndex, int nUniqueId)
        {
            // Removes the clone identified by nUniqueId from the player resolved through
            // GetInternalPlayerIndex.
            m_errorLast = (enumErrorCodes)DJ.StreamCloneRemove(GetInternalPlayerIndex(nPlayerIndex), nUniqueId);

            return m_errorLast;
        }

        public enumErrorCodes SetFolderForTempFiles(string strPath)
        {
            // The folder path is passed without the CheckUnicodePathname step used for the zip and
            // peak-file paths.
            m_errorLast = (enumErrorCodes)DJ.SetFolderForTempFiles(strPath);

            return m_errorLast;
        }

        public enumErrorCodes LoadInternetStreamWithFallback (short nPlayerIndex, string strUrlMain, string strUrlFallback1, string strUrlFallback2, short nRetries, short nRetryDelay)
        {
            // Passes the main URL, both fallback URLs and the retry settings unchanged to the
            // native loader for the player at m_nFirstPlayerID + nPlayerIndex.
            m_errorLast = (enumErrorCodes)DJ.LoadInternetStreamWithFallback((short)(m_nFirstPlayerID + nPlayerIndex), strUrlMain, strUrlFallback1, strUrlFallback2, nRetries, nRetryDelay);

            return m_errorLast;
        }

#endregion   //  Methods

    }

}
