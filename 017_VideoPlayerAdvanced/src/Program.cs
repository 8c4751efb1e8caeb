/*
 * Runs FormMain on an STA thread with visual styles until that form closes.
 */
using System;
using System.Windows.Forms;

namespace VideoPlayerAdvanced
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
