// Stand-in for Revit's API (Revit is a CAD host program that can't be had here):
// the user interface side: external applications and commands, the ribbon, open documents and views.
using System.Collections.Generic;
using System.Windows.Media;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Succeeded, Failed }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }

    public class UIApplication
    {
        public UIApplication(Application application)
        {
            Application = application;
        }

        public Application Application { get; }
        public UIDocument ActiveUIDocument { get; set; }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
        }

        public Document Document { get; }
        public List<UIView> OpenUIViews { get; } = new List<UIView>();

        public IList<UIView> GetOpenUIViews()
        {
            return OpenUIViews;
        }
    }

    public class UIView
    {
        public Rectangle WindowRectangle { get; set; }

        public Rectangle GetWindowRectangle()
        {
            return WindowRectangle;
        }
    }

    public class UIControlledApplication
    {
        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            // The panel name is ignored.
            return new RibbonPanel();
        }
    }

    public class RibbonPanel
    {
        /// <summary>
        /// This stub places nothing and returns void, while Revit adds the button to the panel and
        /// returns the new RibbonItem.
        /// </summary>
        public void AddItem(PushButtonData item) { }
    }

    public class PushButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) { }

        public ImageSource Image { get; set; }
        public ImageSource LargeImage { get; set; }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class IdlingEventArgs
    {
        public void SetRaiseWithoutDelay() { }
    }
}
