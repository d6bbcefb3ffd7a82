/*
 * Forwards string lookup and control-text setting to Ac.Mui.Localization, passing this assembly
 * for string lookups.
 */
using System.Reflection;
using System.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows;


namespace MineTra.SmartBrowser.Mui
{
	public static class SmartBrowserMui
	{
		
		
		/// <summary>
		/// Kept from being inlined so that GetExecutingAssembly resolves to this assembly, even
		/// when the caller is in another one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetString(string mlCode, string defaultValue = "")
		{
			return Ac.Mui.Localization.GetString(Assembly.GetExecutingAssembly(), mlCode, defaultValue);
		}
		

		public static void SetControlsText(Control container)
		{
			Ac.Mui.Localization.SetControlsText(container);
		}
		

	}
	

	public class SmartBrowserMuiHack
	{
		public SmartBrowserMuiHack()
		{
		}
	}
	

}
