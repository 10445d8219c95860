using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using Autodesk.Revit.UI;

namespace RevitPlugin
{
    /// <summary>
    /// Shows windows as modal dialogs of Revit's main window </summary>
    public static class ModalWindowHelper
    {
        /// <summary>
        /// Shows the window modally, owned by Revit and centred over the document's open view </summary>
        public static bool? ShowDialogCentered(Window window, UIDocument uidoc)
        {
            new WindowInteropHelper(window).Owner = Process.GetCurrentProcess().MainWindowHandle;
            var rectangle = uidoc.GetOpenUIViews()[0].GetWindowRectangle();
            window.WindowStartupLocation = WindowStartupLocation.Manual;
            window.Left = (rectangle.Left + rectangle.Right - window.Width) / 2;
            window.Top = (rectangle.Top + rectangle.Bottom - window.Height) / 2;
            return window.ShowDialog();
        }
    }
}
