/*
 * Dialog that edits IFC export settings and starts the export. The constructor loads saved
 * settings as the DataContext and wires the Help command to open HelpURl. OK checks the project
 * file and save folder, saves the settings, exports, and closes with a true result. The window
 * position is kept in static fields when it closes and applied the next time it opens.
 */
using MineTra.ElementExtentions;
using MineTra.IFCExtentions.Classes;
using MineTra.Revit.Extentions.Utilities;
using MineTra.Utilities.WebUtils;
using MineTra.Wpf.Preload;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ac.Mui;

namespace MineTra.IFCExtentions.Forms
{
	public partial class WPFExportSettings : Window
	{
		/// <summary>
		/// Static, so the last position carries over to the next instance.
		/// </summary>
		private static double locationX = 100;
		private static double locationY = 100;
		public static double height = 385;
		public static double width = 530;

		/// <summary>
		/// Must be set by the caller before OK is clicked, because its project document path is
		/// read there.
		/// </summary>
		public DocumentContainer DocHolder;
		public string LibraryLocation = string.Empty;

		public string HelpURl = @"http://help.example/ifc-export/";

		public WPFExportSettings()
		{
			Preloader.Load();
			InitializeComponent();
			this.SetPosition();
			var cmdBinding = new CommandBinding(ApplicationCommands.Help);
			cmdBinding.CanExecute += new CanExecuteRoutedEventHandler(this.CanHelpExecute);
			cmdBinding.Executed += new ExecutedRoutedEventHandler(this.HelpExecuted);
			this.CommandBindings.Add(cmdBinding);
			// The OK handler reads this object back as IFCExportSettings.
			DataContext = IFCExportSettings.OpenConfig();
		}

		private void CanHelpExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}

		private void HelpExecuted(object sender, ExecutedRoutedEventArgs e)
		{
		 	HttpLinkLauncher.OpenLink(HelpURl);
		}

		private void buttonOk_Click(object sender, RoutedEventArgs e)
		{
			//check file name
			if (!string.IsNullOrWhiteSpace(DocHolder.CurrentProjectDocument.PathName))
			{
				var settings = DataContext as IFCExportSettings;
				if (settings != null) {
					// The folder must be non-blank and must exist only in this mode. Otherwise the
					// handler returns with the dialog still open and nothing saved.
					if (settings.SaveToDefaultLocation)
					{
						if (!string.IsNullOrWhiteSpace(settings.IfcSaveFolder) && Directory.Exists(settings.IfcSaveFolder))
						{
							//ok
						}
						else
						{
							//need save directory
							MessageBox.Show(Ac.Mui.Localization.GetString("messagePleaseDefineSaveDirectory"), this.Title, MessageBoxButton.OK,
								MessageBoxImage.Information);
							return;
						}
					}
					// Saved before the export runs, so the choices persist.
					settings.SaveConfig();
				}
				//do export
				settings.ExportDocToIfc(DocHolder, LibraryLocation);
				ProgressUtilities.Hide(true);
				DialogResult = true;
				Close();
			}
			else
			{
				// An unsaved project has a blank path, so the export is refused and the dialog
				// stays open.
				MessageBox.Show(Ac.Mui.Localization.GetString("messagePleaseSaveCurrentProjectFileAndCallFunctionAgain"), this.Title, MessageBoxButton.OK, MessageBoxImage.Information);
			}
		}

		private void buttonCancel_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
			Close();
		}

		private void SavePosition()
		{
			locationX = Left;
			locationY = Top;
			height = Height;
			width = Width;
		}

		private void SetPosition()
		{
			Top = locationY;
			Left = locationX;
		}

		/// <summary>
		/// Records the position so the constructor's SetPosition can restore it later.
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.SavePosition();
		}
	}
}
