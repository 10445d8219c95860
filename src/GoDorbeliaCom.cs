/*
 * Revit external command that opens a fixed web address with Process.Start, which hands it to the
 * system's default handler.
 */
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Diagnostics;

namespace RevitPlugin
{
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Automatic)]
    public class GoDorbeliaCom : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(
          ExternalCommandData cmdData,
          ref string msg,
          ElementSet elems)
        {
            Process.Start("http://product-selection.dorbelia.com/");

            // Succeeded is returned without checking the launched process. An exception from
            // Process.Start is not caught here.
            return Result.Succeeded;
        }
    }
}
