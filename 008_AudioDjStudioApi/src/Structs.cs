using System;
using System.Linq;
using System.Drawing; // colors
using System.Runtime.InteropServices;

namespace AudioDjStudioApi
{
    /////////////////
    // 
    // Callback types
    //

    /// <summary>
    /// Callback dedicated to errors
    /// </summary>
    /// <param name="nLastError">The returned value from the last function. Have a look to the enumErrorCodes enumeration</param>
    internal delegate void CallbackSetLastError(int nLastError);

    /// <summary>
    /// Callback linked with an item moving into a tracksboard
    /// </summary>
    /// <param name="nUniqueId">The current folder unique Id being modified. If this value is -1, no folder is selected}</param>
    /// <param name="nPosInMs">NEGATIVE value means item v0.2one position unchanged, because new position is not compatible, otherwise contains item new position</param>
    public delegate void CallbackTracksboardItemMoved(int nUniqueId, int nPosInMs);

    /// <summary>
    /// Callback linked with sound plaages through midi
    /// </summary>
    /// <param name="nPlayerIndex">Player index [0..n-1]</param>
    /// <param name="nMidiEvent">Event type. Values enumeration is enumMidiStreamEvents</param>
    /// <param name="nMidiParam1">Event non-cumulatible parameter 1. Depend of nEvent value</param>
    /// <param name="nMidiParam2">Event non-cumulatible parameter 2. Depend of nEvent value</param>
    /// <param name="nMidiChannel">The midi channel of midi device whole sent us data</param>
    /// <param name="fPositionInMs">Play position, in milliseconds</param>
    /// <param name="fPositionInTicks">Play position, in midi ticks</param>
    /// <param name="fPositionInPercentage">Play position, as percentage [0..1.0]</param>
    public delegate void CallbackForMidiStreamEvents(enumMidiStreamEvents nMidiEvent, short nPlayerIndex, int nMidiParam1,
                                                    int nMidiParam2, short nMidiChannel, double fPositionInMs,
                                                    double fPositionInTicks, double fPositionInPercentage);

    /// <summary>
    /// Callback linked with sound plaages through midi
    /// </summary>
    /// <param name="nMarkerType">Marker type. Values enumeration is enumMidiMarkerNotifications</param>
    /// <param name="nPlayerIndex">Link with associated player index</param>
    /// <param name="nTrack">Midi track</param>
    /// <param name="fPositionInMs">Sent-back position</param>
    /// <param name="fPositionInTicks">Sent-back position</param>
    /// <param name="fPositionInPercentage">Sent-back position</param>
    /// <param name="pBufferUnicode">Marker text, as unicode buffer</param>
    /// <param name="nBufferLength">Length of the marker text buffer</param>
    public delegate void CallbackForMidiMarkerEvents(enumMidiMarkerNotifications nMarkerType, short nPlayerIndex, int nTrack,
                                                     double fPositionInMs, double fPositionInTicks, double fPositionInPercentage,
                                                     IntPtr pBufferUnicode, int nBufferLength);

    /// <summary>
    /// Callback for user action in midi keyboard
    /// </summary>
    /// <param name="hWndKeyboard">HWND of the associated midi keyboard</param>
    /// <param name="nNote">The 0..127 note played</param>
    /// <param name="bPressed">Notification if is pressed(true) or released(false)</param>
    /// <param name="bSimulated">Notification if user-pressed(false) or DLL/midi simulated</param>
    public delegate void CallbackForMidiKeyboardEvents(IntPtr hWndKeyboard, short nNote, bool bPressed, bool bSimulated);

    /// <summary>
    /// Returns progression state, as percentage
    /// </summary>
    /// <param name="nPercentage">The current state of the job[0.100]</param>
    public delegate void CallbackZipOperationPerc(short nPercentage);

    /// <summary>
    /// Notification of a user-action occurred
    /// </summary>
    /// <param name="nUniqueID">Unique id of control who emit this notification</param>
    /// <param name="nTrack">Track index</param>
    public delegate void CallbackTracksboardControl(int nUniqueID, short nTrack);

    /// <summary>
    /// Notification of a user-action occurred
    /// </summary>
    /// <param name="nUniqueID">Unique id (File)</param>
    public delegate void CallbackTracksboardDropFile(int nUniqueID);

    /// <summary>
    /// Play notification with G1, must have the same type of Callback
    /// </summary>
    /// <param name="bPlayHeadAvailable">True when play head position available</param>
    /// <param name="nPosInMs">Play head position</param>
    public delegate void CallbackTracksboardPlayHeadPos(bool bPlayHeadAvailable, int nPosInMs);

    /// <summary>
    /// Generic mouse notification 
    /// </summary>
    /// <param name="nAction">Requested action</param>
    /// <param name="nFlags">Keyboard flags + enumMouseButtons</param>
    /// <param name="xPos">X position, in pixels</param>
    /// <param name="yPos">Y position, in pixels</param>
    /// <param name="nPressPosInPix">Press positionnement, in pixels</param>
    /// <param name="nPressPosInMs">Press positionnement, in dbms</param>
	public delegate void CallbackTracksboardMouseNotif(enumMouseActions nAction, int nFlags, int xPos, int yPos, int nPressPosInPix, int nPressPosInMs);

    /// <summary>
    /// Manual change-position request
    /// </summary>
    /// <param name="hWndWaveformScroller">HWND of the controller waveform</param>
    /// <param name="nNewPosInMs">The new position requested, in dbms</param>
    public delegate void CallbackWaveformScrollerManualScroll(IntPtr hWndWaveformScroller, int nNewPosInMs);

    /// <summary>
    /// Generic mouse notification 
    /// </summary>
    /// <param name="nAction">Requested action</param>
    /// <param name="nFlags">Keyboard flags + enumMouseButtons</param>
    /// <param name="xPos">X position, in pixels</param>
    /// <param name="yPos">Y position, in pixels</param>
    /// <param name="nPressPosInPix">Press positionnement, in pixels</param>
    /// <param name="nPressPosInMs">Press positionnement, in dbms</param>
    public delegate void CallbackWaveformScrollerMouseNotif(IntPtr hWndWaveformScroller, enumMouseActions nAction, int nFlags, int xPos, int yPos, int nPressPosInPix, int nPressPosInMs);

    /// <summary>
    /// Generic notification through tracksboard
    /// </summary>
    /// <param name="hWnd">HWND of the area meaning all tracksboards</param>
	public delegate void CallbackTracksboardPaintDone(IntPtr hWnd);

    /// <summary>
    /// Element selection
    /// </summary>
    /// <param name="nUniqueId">The current folder unique Id being modified. If this value is -1, no folder is selected}</param>
    /// <param name="nVolumePoint">Volume automation point [-1..127]. Value 127 (TBM_ITEM_VOLUMEPOINT_STARTOFFADE) is 127 special marker. Nul in none selected</param>
    public delegate void CallbackTracksboardItemSelected(int nUniqueId, short nVolumePoint);

    /// <summary>
    /// Element modification
    /// </summary>
    /// <param name="nUniqueId">The current element unique Id being modified. If this value is -1, no element is selected}</param>
    /// <param name="nVolumePoint">Volume automation point [0..127]. Value 127 (TBM_ITEM_VOLUMEPOINT_STARTOFFADE) is 127 special marker</param>
    public delegate void CallbackTracksboardItemVolumeChanged(int nUniqueId, short nVolumePoint);

    /// <summary>
    /// Element selection
    /// </summary>
    /// <param name="nUniqueId">The current element unique Id being modified. If this value is -1, no element is selected}</param>
    /// <param name="nPosInMs">Relative element positionnement, in milliseconds {TBM_RANGE_STARTOFFDELAY}</param>
    /// <param name="nPosInPixels">Relative element positionnement, in pixels</param>
    /// <param name="nWidthInMs">The absolute length of the element, before eventual TBM_RANGE_STARTOFFDELAY/TBM_RANGE_ENDOFFDELAY, in ms</param>
    /// <param name="nWidthInPixels">Relative element positionnement, in pixels</param>
    public delegate void CallbackTracksboardItemAttributes(int nUniqueId, int nPosInMs, int nPosInPixels, int nWidthInMs,
                                                           int nWidthInPixels);

    /// <summary>
    /// Notification about boundaires
    /// </summary>
    /// <param name="nWidthInMs">The width of your tracksboard, in milliseconds</param>
    /// <param name="nWidthInPixels">The width of your tracksboard, in pixels</param>
    public delegate void CallbackTracksboardWidth(int nWidthInMs, int nWidthInPixels);

    /// <summary>
    /// Notification about boundaires
    /// </summary>
    /// <param name="nBeginPosInMs">Begin position of the visual area of your tracksboard, in milliseconds</param>
    /// <param name="nEndPosInMs">End position of the visual area of your tracksboard, in milliseconds</param>    
    public delegate void CallbackTracksboardRange(int nBeginPosInMs, int nEndPosInMs);

    /// <summary>
    /// Waveform line notification
    /// </summary>
    /// <param name="nUniqueID">The current folder unique Id being modified. If this value is -1, no folder is selected}</param>
    /// <param name="nPositionMs">Line of current line status, in millisecond</param>
    public delegate void CallbackTracksboardLineReached(int nUniqueID, int nPositionMs);

    /// <summary>
    /// Waveform line notification
    /// </summary>
    /// <param name="nUniqueID">The current folder unique Id being modified. If this value is -1, no folder is selected}</param>
    /// <param name="nPositionMs">Line of current line status, in millisecond</param>
    public delegate void CallbackTracksboardLineMoved(int nUniqueID, int nPositionMs);

    /// <summary>
    /// Element clicked
    /// </summary>
    /// <param name="nButton">Mouse button used</param>
    /// <param name="nUniqueID">Unique id of the clicked element</param>
    /// <param name="nPressPosInMs">Press positionnement, in milliseconds</param>
    public delegate void CallbackTracksboardItemClicked(enumMouseButtons nButton, short nUniqueID, int nPressPosInMs);

    /// <summary>
    /// Element double-clicked
    /// </summary>
    /// <param name="nButton">Mouse button used</param>
    /// <param name="nUniqueID">Unique id of the double-clicked element</param>
    /// <param name="nPressPosInMs">Press positionnement, in milliseconds</param>
    public delegate void CallbackTracksboardItemDblClicked(enumMouseButtons nButton, short nUniqueID, int nPressPosInMs);

    /// <summary>
    /// Curve designer points modification
    /// </summary>
    /// <param name="nDesignerUniqueId">Unique id of the curve designer</param>
    /// <param name="nLeftX">Left handle, X value</param>
    /// <param name="nLeftY">Left handle, Y value</param>
    /// <param name="nRightX">Right handle, X value</param>
    /// <param name="nRightY">Right handle, Y value</param>
    public delegate void CallbackCurveDesignerPointsChange(int nDesignerUniqueId, short nLeftX, short nLeftY, short nRightX, short nRightY);

    /// <summary>
    /// Notification of a change in the devices list
    /// </summary>
    public delegate void CallbackDeviceChange();

    /// <summary>
    /// Notification of a change in the display configuration
    /// </summary>
    public delegate void CallbackDisplayConfigChanged();

    /// <summary>
    /// Callback linked with casting sessions
    /// </summary>
    /// <param name="nEvent">Event type. Values enumeration is enumCastingEvents</param>
    /// <param name="nCastingUniqueId">Unique id of the casting session</param>
    /// <param name="nData1">Event parameter 1. Depend of nEvent value</param>
    /// <param name="nData2">Event parameter 2. Depend of nEvent value</param>
    /// <param name="pBufferUnicode">Event text, as unicode buffer</param>
    /// <param name="nBufferLength">Length of the text buffer</param>
    public delegate void CallbackForCastingEvents(enumCastingEvents nEvent, int nCastingUniqueId, int nData1, int nData2, IntPtr pBufferUnicode, int nBufferLength);

    /// <summary>
    /// Callback linked with CD drives
    /// </summary>
    /// <param name="nEvent">Event type. Values enumeration is enumCdDrivesEvents</param>
    /// <param name="nCdDriveIndex">CD drive index</param>
    /// <param name="nData1">Event parameter 1. Depend of nEvent value</param>
    /// <param name="nData2">Event parameter 2. Depend of nEvent value</param>
    /// <param name="nData3">Event parameter 3. Depend of nEvent value</param>
    public delegate void CallbackForCdDrivesEvents(enumCdDrivesEvents nEvent, int nCdDriveIndex, int nData1, int nData2, int nData3);

    /// <summary>
    /// Callback linked with audio endpoints
    /// </summary>
    /// <param name="nEvent">Event type. Values enumeration is enumCoreAudioEvents</param>
    /// <param name="nData1">Event parameter 1. Depend of nEvent value</param>
    /// <param name="nData2">Event parameter 2. Depend of nEvent value</param>
    /// <param name="nData3">Event parameter 3. Depend of nEvent value</param>
    public delegate void CallbackForCoreAudioEvents(enumCoreAudioEvents nEvent, int nData1, int nData2, int nData3);

    /// <summary>
    /// Callback linked with downloads
    /// </summary>
    /// <param name="nEvent">Event type. Values enumeration is enumDownloaderEvents</param>
    /// <param name="nDllSessionUniqueId">Unique id of the session</param>
    /// <param name="nParam1">Event parameter 1. Depend of nEvent value</param>
    /// <param name="nParam2">Event parameter 2. Depend of nEvent value</param>
    /// <param name="nParam3">Event parameter 3. Depend of nEvent value</param>
    public delegate void CallbackForDownloaderEvents(enumDownloaderEvents nEvent, int nDllSessionUniqueId, int nParam1, int nParam2, int nParam3);

    /// <summary>
    /// Callback linked with players
    /// </summary>
    /// <param name="nEvent">Event type. Values enumeration is enumPlayerEvents</param>
    /// <param name="nPlayerIndex">Player index [0..n-1]</param>
    /// <param name="nData1">Event parameter 1. Depend of nEvent value</param>
    /// <param name="nData2">Event parameter 2. Depend of nEvent value</param>
    /// <param name="fData3">Event parameter 3. Depend of nEvent value</param>
    /// <param name="pBufferUnicode">Event text, as unicode buffer</param>
    /// <param name="nBufferLength">Length of the text buffer</param>
    public delegate void CallbackForPlayersEvents(enumPlayerEvents nEvent, short nPlayerIndex, int nData1, int nData2, float fData3, IntPtr pBufferUnicode, int nBufferLength);

    /// <summary>
    /// Callback linked with sound recognition
    /// </summary>
    /// <param name="nEvent">Event type. Values enumeration is enumSoundRecognizerEvents</param>
    /// <param name="nUniqueId">Unique id of the recognizer</param>
    /// <param name="nParam1">Event parameter 1. Depend of nEvent value</param>
    /// <param name="nParam2">Event parameter 2. Depend of nEvent value</param>
    public delegate void CallbackForSoundRecognizerEvents(enumSoundRecognizerEvents nEvent, int nUniqueId, int nParam1, int nParam2);

    /// <summary>
    /// Callback linked with video site operations
    /// </summary>
    /// <param name="nEvent">Event type. Values enumeration is enumYoutubeEvents</param>
    /// <param name="nResult">Result of the operation</param>
    /// <param name="nData1">Event parameter 1. Depend of nEvent value</param>
    /// <param name="nData2">Event parameter 2. Depend of nEvent value</param>
    /// <param name="pBufferUnicode">Event text, as unicode buffer</param>
    /// <param name="nBufferLength">Length of the text buffer</param>
    public delegate void CallbackForYoutubeEvents(enumYoutubeEvents nEvent, enumErrorCodes nResult, int nData1, int nData2, IntPtr pBufferUnicode, int nBufferLength);

    /// <summary>
    /// Curve designer settings GET/SET
    /// </summary>
    public struct CURVE_DESIGNER_SETTINGS
    {
        /// <summary>
        /// Is it 3d adjusted
        /// </summary>
        public bool bAppearance3d;

        /// <summary>
        /// Is it fade in [true] or fade out [false]
        /// </summary>
        public bool bFadeIn;

        /// <summary>
        /// Color curve
        /// </summary>
        public Color colorCurveLine;

        /// <summary>
        /// Color background
        /// </summary>
        public Color colorBackground;

        /// <summary>
        /// Color of the 2 handles
        /// </summary>
        public Color colorHandles;

        /// <summary>
        /// Color of the handles borders
        /// </summary>
        public Color colorHandlesBorder;

        /// <summary>
        /// Color of the handles + lines between handles (left-handle to center) (center to right-handle)
        /// </summary>
        public Color colorHandleLines;

        /// <summary>
        /// Color of the picturebox out-border
        /// </summary>
        public Color colorBorder;

        /// <summary>
        /// Width of the curve line, in pixels
        /// </summary>
        public short nCurveLineWidth;

        /// <summary>
        /// Is handles lines visible ?
        /// </summary>
        public bool bHandleLinesVisible;
        
    }

    /// <summary>
    /// Graphic bar settings
    /// </summary>
    public struct GRAPHIC_BAR_SETTINGS
    {
        /// <summary>
        /// Orientation of the bar. It determines the color orientation also
        /// </summary>
        public enumGraphicBarOrientations nOrientation;

        /// <summary>
        /// Is it 3d ajusted
        /// </summary>
        public bool bAppearance3d;

        /// <summary>
        /// Is it using Gdi-plus smoothing
        /// </summary>
        public bool bSmoothing;

        /// <summary>
        /// Is automatic-drop of the picture when fromlength<tolength, else is streched
        /// </summary>
        public bool bAutomaticDrop;

        /// <summary>
        /// Starting color, according the nOrientation values:
        ///     - nOrientation is GBO_TO_LEFT: Right-hand color
        ///     - nOrientation is GBO_TO_RIGHT: Left-hand color
        ///     - nOrientation is GBO_TO_TOP: Right-hand bottom color
        ///     - nOrientation is GBO_TO_BOTTOM: Left-hand top color
        /// </summary>
        public Color colorStart;

        /// <summary>
        /// Ending color, according the nOrientation values:
        ///     - nOrientation is GBO_TO_LEFT: Left-hand color
        ///     - nOrientation is GBO_TO_RIGHT: Right-hand color
        ///     - nOrientation is GBO_TO_TOP: Left-hand top color
        ///     - nOrientation is GBO_TO_BOTTOM: Right-hand bottom color
        /// </summary>
        public Color colorEnd;

        /// <summary>
        /// Background color
        /// </summary>
        public Color colorBackground;

        /// <summary>
        /// Shape of the bar
        /// </summary>
        public enumGraphicBarShapes nShape;
    };

    /// <summary>
    /// ADJ logfont structure
    /// </summary>
    public struct ADJ_LOGFONT
    {
        /// <summary>
        /// Fields follow the GDI LOGFONT names and order. With no StructLayout attribute, C# gives
        /// a struct sequential layout, so reordering or retyping a field changes what any
        /// marshalled copy holds.
        /// </summary>
        public Int32 lfHeight;
        /// <summary>
        /// Zero lets GDI derive the average character width from the height and the device aspect
        /// ratio.
        /// </summary>
        public Int32 lfWidth;
        /// <summary>
        /// Escapement is in tenths of a degree, so 900 draws the text baseline at 90 degrees.
        /// </summary>
        public Int32 lfEscapement;
        /// <summary>
        /// Orientation is also in tenths of a degree; 450 tilts each character by 45 degrees.
        /// </summary>
        public Int32 lfOrientation;
        /// <summary>
        /// Weight runs from 0 to 1000: 400 is normal, 700 is bold, and 0 lets the mapper choose.
        /// </summary>
        public Int32 lfWeight;
        /// <summary>
        /// Any nonzero byte requests italic; 0 requests upright.
        /// </summary>
        public Byte lfItalic;
        /// <summary>
        /// Any nonzero byte requests underline.
        /// </summary>
        public Byte lfUnderline;
        /// <summary>
        /// Any nonzero byte requests strikeout.
        /// </summary>
        public Byte lfStrikeOut;
        /// <summary>
        /// Holds a GDI character set constant, kept as one byte to match the LOGFONT field width.
        /// </summary>
        public Byte lfCharSet;
        /// <summary>
        /// Holds a GDI output precision constant; one byte wide like the native field.
        /// </summary>
        public Byte lfOutPrecision;
        /// <summary>
        /// Holds a GDI clip precision constant; one byte wide like the native field.
        /// </summary>
        public Byte lfClipPrecision;
        /// <summary>
        /// Holds a GDI quality constant such as antialiased or ClearType; one byte wide.
        /// </summary>
        public Byte lfQuality;
        /// <summary>
        /// Packs pitch in the low bits and family in the high bits, as GDI defines them.
        /// </summary>
        public Byte lfPitchAndFamily;
    }

    /// <summary>
    /// Default Audio Endpoint connector type (JackPcsc)
    /// </summary>
    public enum EPcxConnectionType
    {
        /// <summary>
        /// Unknown connection type
        /// </summary>
        eConnTypeUnknown = 0,

        /// <summary>
        /// 3.5mm (3/32 inch) audio connector
        /// </summary>
        eConnType3Point5mm = 1,

        /// <summary>
        /// Quarter-inch audio connector
        /// </summary>
        eConnTypeQuarter = 2,

        /// <summary>
        /// Internal ATAPI connector for internal audio CD source
        /// </summary>
        eConnTypeAtapiInternal = 3,

        /// <summary>
        /// RCA connector
        /// </summary>
        eConnTypeRCA = 4,

        /// <summary>
        /// Optical (TOSLINK) connector
        /// </summary>
        eConnTypeOptical = 5,

        /// <summary>
        /// Other type of digital audio connector
        /// </summary>
        eConnTypeOtherDigital = 6,

        /// <summary>
        /// Other type of analog audio connector
        /// </summary>
        eConnTypeOtherAnalog = 7,

        /// <summary>
        /// Multichannel analog DIN connector
        /// </summary>
        eConnTypeMultichannelAnalogDIN = 8,

        /// <summary>
        /// XLR Professional (IEC 61938) connector
        /// </summary>
        eConnTypeXlrProfessional = 9,

        /// <summary>
        /// RJ-11 connector (typically used for modems)
        /// </summary>
        eConnTypeRJ11Modem = 10,

        /// <summary>
        /// Combination of jack connector and device
        /// </summary>
        eConnTypeCombination = 11
    };

    /// <summary>
    /// Default Audio Endpoint physical End physical. device performs a digital-to-analog (D/A) conversion (PkcsXXXXX)
    /// </summary>
    public enum EPcxGenLocation
    {
        /// <summary>
        /// On the primary connector box
        /// </summary>
        eGenLocPrimaryBox = 0,

        /// <summary>
        /// Internal to the system unit
        /// </summary>
        eGenLocInternal = 1,

        /// <summary>
        /// On a separate connector box
        /// </summary>
        eGenLocSeparate = 2,

        /// <summary>
        /// Other location
        /// </summary>
        eGenLocOther = 3
    };

    /// <summary>
    /// Default Audio Endpoint logical location of the physical end point (PkcsXXXXX)
    /// </summary>
    public enum EPcxGeoLocation
    {
        /// <summary>
        /// Rear panel
        /// </summary>
        eGeoLocRear = 0x1,

        /// <summary>
        /// Front panel
        /// </summary>
        eGeoLocFront = 0x2,

        /// <summary>
        /// Left panel
        /// </summary>
        eGeoLocLeft = 0x3,

        /// <summary>
        /// Right panel
        /// </summary>
        eGeoLocRight = 0x4,

        /// <summary>
        /// Top panel
        /// </summary>
        eGeoLocTop = 0x5,

        /// <summary>
        /// Bottom panel
        /// </summary>
        eGeoLocBottom = 0x6,

        /// <summary>
        /// Rear panel
        /// </summary>
        eGeoLocRearPanel = 0x7,

        /// <summary>
        /// Riser
        /// </summary>
        eGeoLocRiser = 0x8,

        /// <summary>
        /// Inside mobile lid
        /// </summary>
        eGeoLocInsideMobileLid = 0x9,

        /// <summary>
        /// Drive bay
        /// </summary>
        eGeoLocDrivebay = 0xA,

        /// <summary>
        /// HDMI pinset
        /// </summary>
        eGeoLocHDMI = 0xB,

        /// <summary>
        /// Outside mobile lid
        /// </summary>
        eGeoLocOutsideMobileLid = 0xC,

        /// <summary>
        /// ATAPI pinset
        /// </summary>
        eGeoLocATAPI = 0xD,

        /// <summary>
        /// Reserved 0xE
        /// </summary>
        eGeoLocReserved5 = 0xE,

        /// <summary>
        /// Reserved 0xF
        /// </summary>
        eGeoLocReserved6 = 0xF,
    }


    /// <summary>
    /// Default Audio Endpoint physical End Divice type. Audio endpoints can be connected to devices such as jack connectors (PkpsJackPcsc)
    /// </summary>
    public enum EPxcPortConnection
    {
        /// <summary>
        /// Jack connector
        /// </summary>
        ePortConnJack = 0,

        /// <summary>
        /// Integrated device
        /// </summary>
        ePortConnIntegratedDevice = 1,

        /// <summary>
        /// Both integrated device than Jack
        /// </summary>
        ePortConnBothIntegratedAndJack = 2,

        /// <summary>
        /// Unknown connection
        /// </summary>
        ePortConnUnknown = 3,
    }

    /// <summary>
    /// function of a method
    /// </summary>
    public delegate void DSPCallbackFunction(IntPtr bufferSamples, int bufferLength, int userData);

    /// <summary>
    /// GDI LOGFONT, as taken by Font.FromLogFont and CreateFontIndirect
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public class LOGFONT
    {
        public int lfHeight;
        public int lfWidth;
        public int lfEscapement;
        public int lfOrientation;
        public int lfWeight;
        public byte lfItalic;
        public byte lfUnderline;
        public byte lfStrikeOut;
        public byte lfCharSet;
        public byte lfOutPrecision;
        public byte lfClipPrecision;
        public byte lfQuality;
        public byte lfPitchAndFamily;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string lfFaceName;
    }

    /// <summary>
    /// Enhanced spectrum general settings GET/SET
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPECTR_ENH_GENERAL_SETTINGS
    {
        public bool bAppearance3d;
        public int nResolution;
        public enumSpectrumEnhTypes nGraphType;
        public enumSpectrumEnhWindowTypes nFFTWindowType;
        public bool bFreqGridVisible;
        public bool bDbGridVisible;
        public bool bSubGridVisible;
        public bool bBackBitmapVisible;
        public bool bBackBitmapStretch;
        public Color colorBackground;
        public Color colorFreqGrid;
        public Color colorDbGrid;
        public Color colorSubGrid;
    }

    /// <summary>
    /// Enhanced spectrum rulers settings GET/SET
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPECTR_ENH_RULERS_SETTINGS
    {
        public bool bLinearScale;
        public bool bScaleTopVisible;
        public bool bScaleBottomVisible;
        public bool bScaleLeftVisible;
        public bool bScaleRightVisible;
        public Color colorBackground;
        public Color colorTicks;
        public Color colorText;
    }

    /// <summary>
    /// Enhanced spectrum wave settings GET/SET
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPECTR_ENH_WAVE_SETTINGS
    {
        public short nAreaTransparency;
        public bool bClearSpectralViewOnEnd;
        public Color colorLineTopLeftChan;
        public Color colorLineTopRightChan;
        public Color colorLineCoveredLeftChan;
        public Color colorLineCoveredRightChan;
        public Color colorAreaLeftChan;
        public Color colorAreaRightChan;
        public Color colorAreaCoveredLeftChan;
        public Color colorAreaCoveredRightChan;
        public Color colorVertLineSpectralView;
    }

    /// <summary>
    /// Information about the sound loaded in a player, filled by SoundInfoGet
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SoundInfo2
    {
        public enumFileTypes nFileType;
        public int nChannels;
        public int nFrequency;
        public int nWAVBitsPerSample;
        public int nWAVBlockAlign;
        public int nWAVBytesPerSec;
        public int nWAVFormatTag;
        public int nMP3Frames;
        public int nMP3StreamTypeBitRate;
        public int nMP3StreamTypeLayer;
        public int nMP3StreamTypeLevel;
        public int nMP3StreamTypeMode;
        public enumTagId3Versions nMP3TagVersion;
        public string strWAVTagString;
        public string strMP3Tag1Album;
        public string strMP3Tag1Artist;
        public string strMP3Tag1Comment;
        public string strMP3Tag1GenreCode;
        public string strMP3Tag1GenreString;
        public string strMP3Tag1Title;
        public string strMP3Tag1Track;
        public string strMP3Tag1Year;
        public string strWMACodecString;
    }

    /// <summary>
    /// SoundInfo2 with plain ints and character arrays, filled by SoundInfoGet
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SoundInfo2_DLL
    {
        public int nFileType;
        public int nChannels;
        public int nFrequency;
        public int nWAVBitsPerSample;
        public int nWAVBlockAlign;
        public int nWAVBytesPerSec;
        public int nWAVFormatTag;
        public int nMP3Frames;
        public int nMP3StreamTypeBitRate;
        public int nMP3StreamTypeLayer;
        public int nMP3StreamTypeLevel;
        public int nMP3StreamTypeMode;
        public int nMP3TagVersion;
        public char[] strWAVTagString;
        public char[] strMP3Tag1Album;
        public char[] strMP3Tag1Artist;
        public char[] strMP3Tag1Comment;
        public char[] strMP3Tag1GenreCode;
        public char[] strMP3Tag1GenreString;
        public char[] strMP3Tag1Title;
        public char[] strMP3Tag1Track;
        public char[] strMP3Tag1Year;
        public char[] strWMACodecString;
    }

    /// <summary>
    /// General information about a loaded VST effect
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VstEffectInfo
    {
        public int nRegisteredUniqueID;
        public int nVersion;
        public int nVstVersion;
        public int nVstMaxSupportedVersion;
        public int nInputChannels;
        public int nOutputChannels;
        public int nInitialDelay;
        public IntPtr ptrUnderlyingAEffect;
    }

    /// <summary>
    /// Editor information of a loaded VST effect
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VstEditorInfo
    {
        public bool bIsEditorAvailable;
        public bool bIsEditorVisible;
        public int nEditorLeft;
        public int nEditorTop;
        public int nEditorWidth;
        public int nEditorHeight;
    }

    /// <summary>
    /// Format of a PCM buffer, as the Win32 WAVEFORMATEX
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WAVEFORMATEX
    {
        public ushort wFormatTag;
        public ushort nChannels;
        public uint nSamplesPerSec;
        public uint nAvgBytesPerSec;
        public ushort nBlockAlign;
        public ushort wBitsPerSample;
        public ushort cbSize;
    }

    /// <summary>
    /// Tracks board vertical line settings
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WANALYZER_VERTICAL_LINE
    {
    }

    /// <summary>
    /// Tracks board general settings GET/SET
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TRACKSBOARD_GENERAL_SETTINGS
    {
    }

    /// <summary>
    /// Tracks board rulers settings GET/SET
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TRACKSBOARD_RULERS_SETTINGS
    {
    }

    /// <summary>
    /// Tracks board scrollbars settings GET/SET
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TRACKSBOARD_SCROLLBARS_SETTINGS
    {
        public Color colorBackground;
        public Color colorThumb;
        public bool bVisibleTop;
        public bool bVisibleBottom;
        public short nSizeInPixels;
    }

    /// <summary>
    /// Tracks board waveform settings GET/SET
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TRACKSBOARD_WAVEFORM_SETTINGS
    {
    }

    /// <summary>
    /// Tracks board item settings GET/SET
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TRACKSBOARD_ITEM_SETTINGS
    {
    }
}
