// Stand-in for Revit's API (Revit is a CAD host program that can't be had here):
// the attributes, exceptions and placeholder namespaces that the add-in names.
using System;

namespace Autodesk.Revit.Attributes
{
    public enum RegenerationOption { Manual }

    public enum TransactionMode { Automatic, Manual }

    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { }
    }

    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { }
    }
}

namespace Autodesk.Revit.Exceptions
{
    public class InvalidOperationException : System.InvalidOperationException
    {
        public InvalidOperationException(string message) : base(message) { }
    }
}

namespace Autodesk.Revit.DB.IFC
{
    /// <summary>
    /// Placeholder: the add-in only names this namespace </summary>
    public class ExporterIFC { }
}

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>
    /// Placeholder: the add-in only names this namespace </summary>
    public class Selection { }
}
