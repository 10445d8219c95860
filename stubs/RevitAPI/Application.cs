// Stand-in for Revit's API (Revit is a CAD host program that can't be had here):
// the application, its open documents, library paths and shared parameter files.
using System.Collections.Generic;
using System.IO;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        private readonly Dictionary<string, string> libraryPaths = new Dictionary<string, string>();
        private readonly Dictionary<string, DefinitionFile> definitionFiles = new Dictionary<string, DefinitionFile>();

        /// <summary>
        /// The open documents </summary>
        public List<Document> Documents { get; } = new List<Document>();

        public string SharedParametersFilename { get; set; }

        public Autodesk.Revit.Creation.Application Create { get; } = new Autodesk.Revit.Creation.Application();

        /// <summary>
        /// Library names mapped to their folders </summary>
        public IDictionary<string, string> GetLibraryPaths()
        {
            return libraryPaths;
        }

        /// <summary>
        /// The definition file of SharedParametersFilename, null when that file does not exist </summary>
        public DefinitionFile OpenSharedParameterFile()
        {
            if (!File.Exists(SharedParametersFilename)) return null;
            DefinitionFile file;
            if (!definitionFiles.TryGetValue(SharedParametersFilename, out file))
                definitionFiles[SharedParametersFilename] = file = new DefinitionFile();
            return file;
        }
    }
}

namespace Autodesk.Revit.Creation
{
    public class Application
    {
        public CategorySet NewCategorySet()
        {
            return new CategorySet();
        }

        public InstanceBinding NewInstanceBinding(CategorySet categories)
        {
            return new InstanceBinding(categories);
        }

        public TypeBinding NewTypeBinding(CategorySet categories)
        {
            return new TypeBinding(categories);
        }
    }
}
