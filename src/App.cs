/*
 * Registers a Revit external application that, at startup, builds one ribbon panel holding two
 * push buttons, each bound by full class name to a command class in this same assembly and shown
 * with an embedded icon; shutdown does nothing.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using RevitPlugin;

using System.Reflection;

namespace RevitPlugin
{
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    public class App : IExternalApplication
    {
        /// <summary>
        /// Revit loads a push button's command from this assembly file path, so both buttons share
        /// it.
        /// </summary>
        static string ExecutingAssemblyPath = Assembly.GetExecutingAssembly().Location;
        public Autodesk.Revit.UI.Result OnStartup(UIControlledApplication application)
        {
            AddMenu(application);
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        public Autodesk.Revit.UI.Result OnShutdown(UIControlledApplication application)
        {
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        private void AddMenu(UIControlledApplication app)
        {

            //Create Panel "Dorbelia"
            PushButtonData DorbeliaPCButton = new PushButtonData("Dorbelia Product Center", "Dorbelia Product Center", ExecutingAssemblyPath, "RevitPlugin.GoDorbeliaCom")
            {
                Image = Common.GetEmbeddedImage(System.Reflection.Assembly.GetExecutingAssembly(), "Icons.webcaps.png")
            };
            // The small icon is reused as the large one, so the button shows the same picture at
            // either size.
            DorbeliaPCButton.LargeImage = DorbeliaPCButton.Image;

            PushButtonData GetPumpButton = new PushButtonData("Get Pump Family", "Get Pump Family", ExecutingAssemblyPath, "RevitPlugin.OpenWindow")
            {
                Image = Common.GetEmbeddedImage(System.Reflection.Assembly.GetExecutingAssembly(), "Icons.caps.png")
            };
            GetPumpButton.LargeImage = GetPumpButton.Image;

            RibbonPanel dorbeliaPanel = app.CreateRibbonPanel("Dorbelia");
            // Buttons appear on the panel in the order they are added.
            dorbeliaPanel.AddItem(DorbeliaPCButton);
            dorbeliaPanel.AddItem(GetPumpButton);
        }
    }
}
