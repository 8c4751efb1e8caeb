using System;
using System.Runtime.InteropServices;

namespace JalteBex
{
    /// <summary>
    /// Vu meter settings, filled in place by DJ.GetConfigVuMeter
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class VU_PARAMS_DESC
    {
        public int colorBackground;
        public int colorPeaks;
        public int colorBands;
        public short nBandType;
        public short bHasPeaks;
        public short nZoomPerc;
    }

    /// <summary>
    /// Spectrum settings, filled in place by DJ.GetConfigSpectrum
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class SPECTR_PARAMS_DESC
    {
        public int colorBackground;
        public int colorPeaks;
        public int colorBands;
        public short nBandsWidth;
        public short bHasPeaks;
        public short nZoomPerc;
    }

    /// <summary>
    /// Oscilloscope settings, filled in place by DJ.GetConfigOscilloscope
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class OSCILL_PARAMS_DESC
    {
    }

    /// <summary>
    /// Waveform display settings, filled in place by DJ.GetConfigWaveform
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class WAVEFORM_DISPLAY_DESC
    {
        public int colorBackground;
        public int colorLine;
        public short nResolution;
        public short nUpdateResolution;
        public short bUseHalfColorForPeaks;
        public short nZoomPerc;
    }

    /// <summary>
    /// Fader display settings, filled in place by DJ.GetConfigFaderDisplay
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FADER_DISPLAY_DESC
    {
        public int colorBackground;
        public int colorLineMixPoint;
        public int colorLineSongEnd;
        public int colorSongFadingIn;
        public int colorSongFadingOut;
        public short nWidthReferenceLines;
        public short nWidthSongLines;
    }

    /// <summary>
    /// Fader timings, filled in place by DJ.GetFaderConfigDotNet
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class FADER_DESC
    {
        public bool bFadeInEnabled;
        public bool bFadeOutEnabled;
        public int nFadeStartFromEnd;
        public int nFadeOutLength;
        public int nFadeInLength;
        public int nFadeInSeekPos;
        public int nFadeInDelayFromMixStart;
        public int nFadeOutDelayFromMixStart;
        public int nFadeOutMode;
        public bool bCheckItemsDurationOnStart;
    }

    /// <summary>
    /// EAX effect parameters of an output, filled in place by DJ.GetEAXEffectParameters
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class EAX_PARAMS_DESC
    {
        public short nOutputIndex;
        public int nEffect;
        public float fReverbVolume;
        public float fReverbDecayTime;
        public float fReverbDecayHFRatio;
    }

    /// <summary>
    /// Encoder settings for export to file (WMA, OGG, MP3, AAC)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class EDITOR_ENCODING_DESC
    {
        public short nEncodeFormat;
        public short nEncodeWmaMode;
        public short nEncodeWmaVBRQuality;
        public short nEncodeWmaCBR;
        public short nEncodeWmaProfile;
        public short nEncodeOggMode;
        public float fEncodeOggQuality;
        public short nEncodeOggBitrate;
        public short nEncodeOggResampleFreq;
        public int bEncodeOggDownmix;
        public short nEncodeMp3Mode;
        public short nEncodeMp3Presets;
        public short nEncodeMp3ABR;
        public short nEncodeMp3CBR;
        public int bEncodeMp3Downmix;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string strEncodeOggCustomString;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string strEncodeMp3CustomString;
        public short nEncodeAacMode;
        public float fEncodeAacQuality;
        public int bEncodeAacWrapMp4;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string strEncodeAacCustomString;
    }

    /// <summary>
    /// Opus encoder settings for export to file
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class EDITOR_ENCODING_OPUS_DESC
    {
        public short nEncodeOpusMode;
        public short nEncodeOpusBitrate;
        public short nEncodeOpusDownmixMode;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string strEncodeOpusCustomString;
    }

    /// <summary>
    /// AAC+ encoder settings for export to file
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public class EDITOR_ENCODING_AACP_DESC
    {
        public short nEncodeMode;
        public short nEncodeBitrate;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string strEncodeCustomString;
    }

    /// <summary>
    /// WAV, W64 and FLAC encoding modes for export to file
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class ENCODING_MODES_DESC
    {
        public short nWavMode;
        public short nW64Mode;
        public short nFLACMode;
    }

    /// <summary>
    /// Engine copy of AudioDjStudioApi.WAVEFORMATEX
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WAVEFORMATEX_DLL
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
    /// Engine form of AudioDjStudioApi.SPECTR_ENH_GENERAL_SETTINGS: flags as 0/1, colors as 0x00BBGGRR or -1
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPECTR_ENH_GENERAL_SETTINGS_DLL
    {
        public short bAppearance3d;
        public int nResolution;
        public int nGraphType;
        public int nFFTWindowType;
        public short bFreqGridVisible;
        public short bDbGridVisible;
        public short bSubGridVisible;
        public short bBackBitmapVisible;
        public short bBackBitmapStretch;
        public int colorBackground;
        public int colorFreqGrid;
        public int colorDbGrid;
        public int colorSubGrid;
    }

    /// <summary>
    /// Engine form of AudioDjStudioApi.SPECTR_ENH_RULERS_SETTINGS: flags as 0/1, colors as 0x00BBGGRR or -1
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPECTR_ENH_RULERS_SETTINGS_DLL
    {
        public short bLinearScale;
        public short bScaleTopVisible;
        public short bScaleBottomVisible;
        public short bScaleLeftVisible;
        public short bScaleRightVisible;
        public int colorBackground;
        public int colorTicks;
        public int colorText;
    }

    /// <summary>
    /// Engine form of AudioDjStudioApi.SPECTR_ENH_WAVE_SETTINGS: flags as 0/1, colors as 0x00BBGGRR or -1
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SPECTR_ENH_WAVE_SETTINGS_DLL
    {
        public short nAreaTransparency;
        public short bClearSpectralViewOnEnd;
        public int colorLineTopLeftChan;
        public int colorLineTopRightChan;
        public int colorLineCoveredLeftChan;
        public int colorLineCoveredRightChan;
        public int colorAreaLeftChan;
        public int colorAreaRightChan;
        public int colorAreaCoveredLeftChan;
        public int colorAreaCoveredRightChan;
        public int colorVertLineSpectralView;
    }

    /// <summary>
    /// GDI LOGFONT without its face name, which the engine returns in a separate buffer
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ADJ_LOGFONT_DLL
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
    }

    /// <summary>
    /// Engine form of AudioDjStudioApi.VstEffectInfo
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VstEffectInfo_DLL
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
    /// Engine form of AudioDjStudioApi.VstEditorInfo: flags as 0/non-zero
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct VstEditorInfo_DLL
    {
        public int bIsEditorAvailable;
        public int bIsEditorVisible;
        public int nEditorLeft;
        public int nEditorTop;
        public int nEditorWidth;
        public int nEditorHeight;
    }

    /// <summary>
    /// Engine form of AudioDjStudioApi.WANALYZER_VERTICAL_LINE
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WANALYZER_VERTICAL_LINE_DLL
    {
    }

    /// <summary>
    /// Engine form of AudioDjStudioApi.WSCROLLER_SETTINGS
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct WSCROLLER_SETTINGS_DLL
    {
    }

    /// <summary>
    /// Engine form of AudioDjStudioApi.GRAPHIC_BAR_SETTINGS: flags as 0/1, colors as 0x00BBGGRR or -1
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct GRAPHIC_BAR_SETTINGS_DLL
    {
        public int nOrientation;
        public short bAppearance3d;
        public short bSmoothing;
        public short bAutomaticDrop;
        public int colorStart;
        public int colorEnd;
        public int colorBackground;
        public int nShape;
    }

    /// <summary>
    /// Engine form of AudioDjStudioApi.MIDI_KEYBOARD_SETTINGS
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct MIDI_KEYBOARD_SETTINGS_DLL
    {
        public int colorBackground;
        public int colorWhiteKeys;
        public int colorBlackKeys;
        public int colorWhiteKeysBorders;
        public int colorBlackKeysBorders;
        public int colorWhiteKeysPressed;
        public int colorBlackKeysPressed;
        public int colorWhiteKeysPressedBorders;
        public int colorBlackKeysPressedBorders;
    }

    /// <summary>
    /// Engine form of AudioDjStudioApi.CURVE_DESIGNER_SETTINGS
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CURVE_DESIGNER_SETTINGS_DLL
    {
        public short bAppearance3d;
        public short bFadeIn;
        public int colorCurveLine;
        public int colorBackground;
        public int colorHandles;
        public int colorHandlesBorder;
        public int colorHandleLines;
        public int colorBorder;
        public short nCurveLineWidth;
        public short bHandleLinesVisible;
    }

    /// <summary>
    /// Engine form of AudioDjStudioApi.TRACKSBOARD_SCROLLBARS_SETTINGS
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TRACKSBOARD_SCROLLBARS_SETTINGS_DLL
    {
        public int colorBackground;
        public int colorThumb;
        public short bVisibleTop;
        public short bVisibleBottom;
        public short nSizeInPixels;
    }

    /// <summary>
    /// Engine form of AudioDjStudioApi.KSJACK_DESCRIPTION
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct KSJACK_DESCRIPTION_DLL
    {
        public int ChannelMapping;
        public int Color;
        public int ConnectionType;
        public int GeoLocation;
        public int GenLocation;
        public int PortConnection;
        public int IsConnected;
    }

    /// <summary>
    /// DirectX chorus effect parameters
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EffectsChorus_DLL
    {
    }

    /// <summary>
    /// DirectX compressor effect parameters
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EffectsCompressor_DLL
    {
    }

    /// <summary>
    /// DirectX distortion effect parameters
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EffectsDistortion_DLL
    {
    }

    /// <summary>
    /// DirectX echo effect parameters
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EffectsEcho_DLL
    {
    }

    /// <summary>
    /// DirectX flanger effect parameters
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EffectsFlanger_DLL
    {
    }

    /// <summary>
    /// DirectX gargle effect parameters
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EffectsGargle_DLL
    {
    }

    /// <summary>
    /// DirectX I3DL2 reverb effect parameters
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EffectsInteractive3DLevel2Reverb_DLL
    {
    }

    /// <summary>
    /// DirectX waves reverb effect parameters
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EffectsWavesReverb_DLL
    {
    }
}
