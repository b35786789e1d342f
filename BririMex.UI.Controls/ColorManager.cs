using System;
using System.Drawing;

namespace BririMex.UI.Controls
{
	/// <summary>
	/// The colours of the user's scheme (GeneralRegistry.GetColorScheme), read each time: system
	/// colours, or the enhanced palette.
	/// </summary>
	public class ColorManager
	{
		private ColorManager()
		{
		}

		public static Color BackgroundColor
		{
			get
			{
				if(GeneralRegistry.GetColorScheme())
				{
					return Color.FromArgb(232, 239, 248);
				}
				return SystemColors.Control;
			}
		}

		public static Color ForegroundColor
		{
			get
			{
				if(GeneralRegistry.GetColorScheme())
				{
					return Color.FromArgb(28, 52, 94);
				}
				return SystemColors.ControlText;
			}
		}

		/// <summary>
		/// For headings and emphasis.
		/// </summary>
		public static Color HeavyForegroundColor
		{
			get
			{
				if(GeneralRegistry.GetColorScheme())
				{
					return Color.FromArgb(158, 42, 43);
				}
				return SystemColors.Highlight;
			}
		}
	}
}
