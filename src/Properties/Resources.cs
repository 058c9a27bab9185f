using System.Drawing;

namespace DordeNo.Properties {
	// The images embedded from src/Resources. SetupPosition.png is a blank placeholder: the piece art is missing.
	internal static class Resources {
		internal static Bitmap SetupPosition {
			get { return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("DordeNo.Resources.SetupPosition.png")); }
		}
	}
}
