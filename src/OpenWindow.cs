/*
 * Revit external command that builds a CapsWindow from the running UI application and shows it
 * through ModalWindowHelper.ShowDialogCentered for the active UI document. Any exception is turned
 * into a Failed result instead of escaping to Revit.
 */
using System;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using RevitPlugin.Forms;
using System.Windows;
using System.Windows.Interop;
using System.Diagnostics;


namespace RevitPlugin
{
    [Autodesk.Revit.Attributes.Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    public class OpenWindow : IExternalCommand
    {
        public Autodesk.Revit.UI.Result Execute(
          ExternalCommandData cmdData,
          ref string msg,
          ElementSet elems)
        {
            try
            {
                var window = new CapsWindow(cmdData.Application);
                RevitPlugin.ModalWindowHelper.ShowDialogCentered(window, cmdData.Application.ActiveUIDocument);

                return Result.Succeeded;
            }
            catch (Exception e)
            {
                // Revit shows this message to the user when the command returns Failed, and the
                // stack trace is included so that failures can be diagnosed.
                msg = e.Message + "\n\n" + e.StackTrace;
                return Result.Failed;
            }
        }
    }
}
