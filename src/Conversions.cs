using System.Collections.Generic;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI.Selection;


namespace RevitPlugin
{
    /// <summary>
    /// Class that offers helper conversions </summary>
    internal class Conversions
    {
        public const ViewDetailLevel FineDetailLevel = ViewDetailLevel.Fine;
        public const ViewDetailLevel CoarseDetailLevel = ViewDetailLevel.Coarse;

        /// <summary>
        /// Returns all library paths currently stored in Revit.ini </summary>
        public static IEnumerable<string> GetLibraryPaths(Document document)
        {
            return document.Application.GetLibraryPaths().Values;
        }

        /// <summary>
        /// Saves currently open document under a new name. </summary>
        public static void SaveDocumentAs(Document doc, string filename, bool rename)
        {
            doc.SaveAs(filename, new SaveAsOptions { OverwriteExistingFile = true });
        }

        public static bool MirrorElement(Document doc, FamilyInstance familyInstance, Line line)
        {
            ElementTransformUtils.MirrorElement(doc, familyInstance.Id, new Plane(line.Direction, line.Origin));
            return true;
        }

        public static Autodesk.Revit.DB.Material GetFaceMaterial(Document doc, Autodesk.Revit.DB.Face face)
        {
            return doc.GetElement(face.MaterialElementId) as Autodesk.Revit.DB.Material;
        }

        /// <summary>
        /// set SetRaiseWithoutDelay Given event args, which are only accessible during the idling event. </summary>
        /// <param name="args"></param>
        public static void SetRaiseWithoutDelay(Autodesk.Revit.UI.Events.IdlingEventArgs args)
        {
            args.SetRaiseWithoutDelay();
        }
    }
}
