using System.Windows;
using System.Windows.Input;
using MineTra.Utilities.WebUtils;

namespace MineTra.Common.UI
{
    /// <summary>
    /// Makes Help (F1) in a window open a help page.
    /// </summary>
    public static class WindowHelpCommand
    {
        public static void SetWindowHelpCommand(Window window, string helpUrl)
        {
            window.CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, (sender, args) => HttpLinkLauncher.OpenLink(helpUrl)));
        }
    }
}
