using System;
using System.Windows.Forms;

namespace SpectrumEnhanced
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// Run returns after FormMain closes, which also disposes the audio library.
			Application.Run(new FormMain());
		}
	}
}
