using System.Drawing;
using System.Resources;

namespace VideoMixer.Properties
{
	/// <summary>
	/// The pictures of Resources.resx, which FormOSD steps through with its &lt; and &gt; buttons.
	/// </summary>
	internal static class Resources
	{
		private static ResourceManager resourceMan = new ResourceManager("VideoMixer.Properties.Resources", typeof(Resources).Assembly);

		internal static Bitmap image1
		{
			get { return (Bitmap)resourceMan.GetObject("image1"); }
		}

		internal static Bitmap image2
		{
			get { return (Bitmap)resourceMan.GetObject("image2"); }
		}

		internal static Bitmap image3
		{
			get { return (Bitmap)resourceMan.GetObject("image3"); }
		}
	}
}
