using System;
using System.ComponentModel;
using Ac.Mui;

namespace MineTra.Revit.Extentions.Common.Controls.Modify2MenuCommands.OrientationForm
{
    /// <summary>
    /// A description looked up by its key in the current language, else the default text.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class)]
    public class LocalizedAttribute : DescriptionAttribute
    {
        public LocalizedAttribute(string key, string defaultValue) : base(defaultValue)
        {
            Key = key;
        }

        public string Key { get; }

        public override string Description
        {
            get { return Localization.GetString(Key, DescriptionValue); }
        }
    }
}
