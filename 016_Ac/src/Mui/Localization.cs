using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace Ac.Mui
{
    /// <summary>
    /// Texts by code for the UI language. They come from the "*.MuiResource" resources embedded in
    /// the loaded assemblies (with their satellite assemblies for other languages); a code found
    /// nowhere gives the default, or the code itself when there is no default.
    /// </summary>
    public static class Localization
    {
        private const string ResourceSuffix = ".MuiResource.resources";
        private static readonly Dictionary<Assembly, ResourceManager[]> Managers = new Dictionary<Assembly, ResourceManager[]>();
        private static string language = "en";

        /// <summary>
        /// Two-letter UI language ("en", "de", ...). Setting it also switches the current thread's
        /// cultures to that language; Utils.Culture resets them.
        /// </summary>
        public static string Language
        {
            get { return language; }
            set
            {
                Utils.Culture.EnsureOriginalCaptured();
                language = value;
                if (string.IsNullOrWhiteSpace(value))
                    return;
                try
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(value);
                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(value);
                }
                catch (ArgumentException)
                {
                    // Unknown culture name: texts fall back to the neutral resources.
                }
            }
        }

        public static string GetString(string code)
        {
            return GetString(code, null);
        }

        public static string GetString(string code, string defaultValue)
        {
            return TryGetString(code, out string text) ? text : defaultValue ?? code;
        }

        /// <summary>
        /// Looks the code up in the given assembly's MuiResource resources only.
        /// </summary>
        public static string GetString(Assembly assembly, string code, string defaultValue)
        {
            string text = assembly == null ? null : Find(assembly, code, LanguageCulture());
            return text ?? defaultValue ?? code;
        }

        /// <summary>
        /// True when some loaded assembly has a text for the code.
        /// </summary>
        public static bool TryGetString(string code, out string text)
        {
            var culture = LanguageCulture();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                text = Find(assembly, code, culture);
                if (text != null)
                    return true;
            }
            text = null;
            return false;
        }

        /// <summary>
        /// Sets the text of the container, its child controls and tool strip items whose Name is a
        /// known code.
        /// </summary>
        public static void SetControlsText(Control container)
        {
            if (container == null)
                return;
            if (TryGetString(container.Name, out string text))
                container.Text = text;
            if (container is ToolStrip toolStrip)
                SetItemsText(toolStrip.Items);
            foreach (Control control in container.Controls)
                SetControlsText(control);
        }

        private static void SetItemsText(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (TryGetString(item.Name, out string text))
                    item.Text = text;
                if (item is ToolStripDropDownItem dropDownItem)
                    SetItemsText(dropDownItem.DropDownItems);
            }
        }

        private static CultureInfo LanguageCulture()
        {
            if (string.IsNullOrWhiteSpace(language))
                return CultureInfo.InvariantCulture;
            try
            {
                return CultureInfo.GetCultureInfo(language);
            }
            catch (ArgumentException)
            {
                return CultureInfo.InvariantCulture;
            }
        }

        private static string Find(Assembly assembly, string code, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(code))
                return null;
            foreach (var manager in GetManagers(assembly))
            {
                try
                {
                    string text = manager.GetString(code, culture);
                    if (text != null)
                        return text;
                }
                catch (MissingManifestResourceException)
                {
                }
                catch (InvalidOperationException)
                {
                    // The entry is not a string.
                }
            }
            return null;
        }

        private static ResourceManager[] GetManagers(Assembly assembly)
        {
            lock (Managers)
            {
                if (!Managers.TryGetValue(assembly, out var managers))
                {
                    managers = CreateManagers(assembly);
                    Managers[assembly] = managers;
                }
                return managers;
            }
        }

        private static ResourceManager[] CreateManagers(Assembly assembly)
        {
            try
            {
                if (assembly.IsDynamic)
                    return new ResourceManager[0];
                return assembly.GetManifestResourceNames()
                    .Where(name => name.EndsWith(ResourceSuffix, StringComparison.OrdinalIgnoreCase))
                    .Select(name => new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly))
                    .ToArray();
            }
            catch (NotSupportedException)
            {
                return new ResourceManager[0];
            }
        }
    }
}
