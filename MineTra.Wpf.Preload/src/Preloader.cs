/*
 * Creates one instance of each listed type and discards it, so calling Load loads their assemblies
 * and runs their constructors.
 */
using Microsoft.Xaml.Behaviors.Media;

namespace MineTra.Wpf.Preload
{
	public static class Preloader
	{
		public static void Load()
		{
			_ = new MineTra.Wpf.Extensions.WpfStylesPreload();
			_ = new MineTra.Wpf.Styles.WpfStylesPreload();
			_ = new MineTra.Wpf.Controls.Preload();
			_ = new MineTra.Wpf.Common.Preload();
			_ = new Ac.WpfControls.IntegerUpDown();
			_ = new MineTra.TreeListViewControl.TreeListViewCustom.TextChangedBehavior();
			_ = new MineTra.HelpWindow.ToolTipModlessWindow.HelpItem();
			// PlaySoundAction resolves through the Microsoft.Xaml.Behaviors.Media import at the
			// top of the file.
			_ = new PlaySoundAction();
		}
	}
}
