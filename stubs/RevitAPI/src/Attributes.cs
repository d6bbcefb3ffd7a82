// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;

namespace Autodesk.Revit.Attributes
{
    /// <summary>How the host wraps a command in transactions.</summary>
    public enum TransactionMode { Manual = 1 }

    /// <summary>Regeneration option of a command or application (kept for the attribute only).</summary>
    public enum RegenerationOption { Manual = 1 }

    /// <summary>Declares the transaction mode of an external command or application (the stand-in host reads none).</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public partial class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { }
    }

    /// <summary>Declares the regeneration option of an external command or application (the stand-in host reads none).</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public partial class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { }
    }
}
