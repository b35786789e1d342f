using System;
using Microsoft.Win32;

namespace BririMex.UI.Controls
{
	/// <summary>
	/// The user's settings, kept in the current user's registry.
	/// </summary>
	public class GeneralRegistry
	{
		private const string KEY = @"Software\BririMex\Observer";
		private const string COLORSCHEME = "EnhancedColorScheme";

		private GeneralRegistry()
		{
		}

		/// <summary>
		/// True for the enhanced colour scheme; false (also when never set) for system colours.
		/// </summary>
		public static bool GetColorScheme()
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(KEY);
			if(key == null)
			{
				return false;
			}
			object value = key.GetValue(COLORSCHEME);
			key.Close();
			return value != null && Convert.ToInt32(value) != 0;
		}

		public static void SetColorScheme(bool enhanced)
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY);
			key.SetValue(COLORSCHEME, enhanced ? 1 : 0);
			key.Close();
		}
	}
}
