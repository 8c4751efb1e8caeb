/*
 * Starts the sound composer by enabling visual styles, then runs FormMain until it closes.
 */
using System;
using System.Windows.Forms;

namespace SoundComposer
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormMain());
		}
	}
}
