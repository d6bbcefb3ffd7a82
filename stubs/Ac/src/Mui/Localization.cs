// Stand-in for the maker's localization framework (namespace Ac.Mui): called members only.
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
        private static readonly Dictionary<Assembly, string[]> BaseNames = new Dictionary<Assembly, string[]>();
        private static readonly Dictionary<Tuple<Assembly, string, string>, Dictionary<string, string>> Texts = new Dictionary<Tuple<Assembly, string, string>, Dictionary<string, string>>();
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

        /// <summary>
        /// The text of the code in the assembly's MuiResource resources for the culture, falling
        /// back to its parent cultures and the neutral resources; null when none has it.
        /// </summary>
        private static string Find(Assembly assembly, string code, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(code))
                return null;
            foreach (string baseName in GetBaseNames(assembly))
            {
                for (var c = culture; ; c = c.Parent)
                {
                    if (GetTexts(assembly, baseName, c).TryGetValue(code, out string text))
                        return text;
                    if (c.Equals(CultureInfo.InvariantCulture) || c.Parent.Equals(c))
                        break;
                }
            }
            return null;
        }

        private static string[] GetBaseNames(Assembly assembly)
        {
            lock (BaseNames)
            {
                if (!BaseNames.TryGetValue(assembly, out var names))
                {
                    try
                    {
                        names = assembly.IsDynamic ? new string[0] : assembly.GetManifestResourceNames()
                            .Where(name => name.EndsWith(ResourceSuffix, StringComparison.OrdinalIgnoreCase))
                            .Select(name => name.Substring(0, name.Length - ".resources".Length))
                            .ToArray();
                    }
                    catch (Exception)
                    {
                        names = new string[0];
                    }
                    BaseNames[assembly] = names;
                }
                return names;
            }
        }

        /// <summary>
        /// The string entries of one resources file: the neutral one embedded in the assembly, or
        /// a culture's one in the satellite assembly. The files are read directly, because a
        /// ResourceManager reads the assembly's attributes, which fails under Mono when one of
        /// them is a WPF type.
        /// </summary>
        private static Dictionary<string, string> GetTexts(Assembly assembly, string baseName, CultureInfo culture)
        {
            var key = Tuple.Create(assembly, baseName, culture.Name);
            lock (Texts)
            {
                if (Texts.TryGetValue(key, out var texts))
                    return texts;
                texts = new Dictionary<string, string>();
                try
                {
                    var stream = culture.Equals(CultureInfo.InvariantCulture)
                        ? assembly.GetManifestResourceStream(baseName + ".resources")
                        : assembly.GetSatelliteAssembly(culture).GetManifestResourceStream(baseName + "." + culture.Name + ".resources");
                    if (stream != null)
                    {
                        using (var reader = new ResourceReader(stream))
                        {
                            var entry = reader.GetEnumerator();
                            while (entry.MoveNext())
                            {
                                if (entry.Value is string text)
                                    texts[(string)entry.Key] = text;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // No satellite assembly for the culture, or unreadable resources.
                }
                Texts[key] = texts;
                return texts;
            }
        }
    }
}
