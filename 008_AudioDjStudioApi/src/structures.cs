/*
 * Declares the plain data types that the interfaces exchange. These are the waveform scroller
 * settings, a MIDI callback delegate, a MIDI keyboard colour scheme and a jack description. The
 * two Sequential structs keep their fields in declared order, and the scroller settings struct
 * gets the same default sequential layout.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace AudioDjStudioApi
{
    /// <summary>
    /// This is the managed form of scroller settings used by the non-COM SettingsGet and
    /// SettingsSet overloads. Colours are held as raw Int32 values, and sizes as Int16 percentages
    /// or pixel counts.
    /// </summary>
    unsafe public struct WSCROLLER_SETTINGS
    {
		/// <summary>
		/// An Int32 placed as the first field of the layout.
		/// </summary>
		public Int32 Size;
        
        public Int32 X;
        public Int32 Y;

        /// <summary>
        /// Start and end each carry a Single min and max pair.
        /// </summary>
        public Single fNormDataStartMin;
        public Single fNormDataStartMax;

        public Single fNormDataEndMin;
        public Single fNormDataEndMax;

        /// <summary>
        /// Unlike MIDI_KEYBOARD_SETTINGS, colours here are Int32 rather than System.Drawing.Color.
        /// </summary>
        public Int32 RGBColorWaveBackground;
        public Int32 RGBColorWave;

        public Int32 RGBColorAreaCompletedDataBackground;
        public Int32 RGBColorAreaCompletedData;

        public Int32 RGBColorAreaCompletedDataBorders;
        public Int32 RGBColorAreaCompletedDataBordersDashed;

        public Int32 RGBColorAreaCompletedDataFlash;
        public Int32 RGBColorAreaCompletedDataPlayCursor;

        public Int16 nPlayCursorType;

        public Int16 nHighlightAreaHeightPerc;
        public Int16 nWaveHeightPerc;

        public Int16 nAreaRangeHeightPerc;
        public Int16 nAreaRangeInnerMarginHeight;

        public Int16 nDataAxesHeight;
        public Int16 nValueAxesWidth;

        public Int16 nSplitter;
        public Int16 nZoomFactorPerc;

        public Int16 nOscilloscopeWaveSensitivityPerc;
	}
	
	/// Return Type: void
	///buffer: BYTE*
	///nBufferLength: ULONG
	///userData: DWORD_PTR->ULONG_PTR->unsigned int
	public delegate void MidiCallbackFunction(System.IntPtr buffer, int nBufferLength, int userData);

	/// <summary>
	/// Nine Color fields in declared order: background, then key fill, border, pressed and
	/// pressed-border colours, each given for white and black keys.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct MIDI_KEYBOARD_SETTINGS
	{
		public Color colorBackground;
		
		public Color colorWhiteKeys;
		public Color colorBlackKeys;
		
		public Color colorWhiteKeysBorders;
		public Color colorBlackKeysBorders;
		
		public Color colorWhiteKeysPressed;
		public Color colorBlackKeysPressed;

		public Color colorWhiteKeysPressedBorders;
		public Color colorBlackKeysPressedBorders;
	}

	/// <summary>
	/// Carries the same field sequence as the Windows Core Audio KSJACK_DESCRIPTION: channel
	/// mapping, colour, connection type, geometric and general location, port connection and
	/// connected flag.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct KSJACK_DESCRIPTION
	{
		public int 	ChannelMapping;
		public Color color;
		public EPcxConnectionType	ConnectionType;
		public EPcxGeoLocation		GeoLocation;
		public EPcxGenLocation		GenLocation;
		public EPxcPortConnection	PortConnection;
		/// <summary>
		/// A bool field in a struct marshals by default as a 4-byte Win32 BOOL.
		/// </summary>
		public bool					IsConnected;
	}
};
