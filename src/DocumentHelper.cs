using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.IFC;
using Autodesk.Revit.ApplicationServices;
using System.IO;
using System.Xml;

namespace RevitPlugin
{
    public partial class DocumentHelper
    {
        /// <summary>
        /// Get floor plans (plan views) for the document
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <returns>List of plan views</returns>
        public static List<View> GetFloorPlans(Document doc)
        {
            return DocumentHelper.GetViews<View>(doc, ViewType.FloorPlan);
        }

        /// <summary>
        /// Get views for the document
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <returns>List of plan views</returns>
        public static List<View> GetViews(Document doc, ViewType? viewType)
        {
            return DocumentHelper.GetViews<View>(doc, viewType);
        }

        /// <summary>
        /// Get views of a class for the document, templates left out
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <param name="viewType">view type, or null for all</param>
        /// <returns>List of views</returns>
        public static List<T> GetViews<T>(Document doc, ViewType? viewType) where T : View
        {
            // Templates are always excluded. A null viewType returns views of every type.
            return new FilteredElementCollector(doc).OfClass(typeof(T)).Cast<T>()
                .Where(view => !view.IsTemplate && (!viewType.HasValue || view.ViewType == viewType.Value)).ToList();
        }

        /// <summary>
        /// Get visible 3D views for the dcoument.
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <returns>List of 3D views</returns>
        public static List<View3D> Get3DViews(Document document)
        {
            // Thank you: http://forums.autodesk.com/t5/revit-api/quot-get-all-instances-of-quot-a-quot-3d-elements-quot/td-p/5383027
            FilteredElementCollector view3dCollector = new FilteredElementCollector(document);
            // The Views category also includes non-3D views. Only 3D, walkthrough and rendering
            // views that are not templates are kept.
            view3dCollector.OfCategory(BuiltInCategory.OST_Views);
            List<View3D> views = new List<View3D>();
            foreach (Element e in view3dCollector)
            {
                if (!(e is View3D)) continue;
                View3D view = (View3D)e;
                switch (view.ViewType)
                {
                    case ViewType.ThreeD:
                    case ViewType.Walkthrough:
                    case ViewType.Rendering:
                        break;
                    default:
                        continue;
                }
                if (view.IsTemplate) continue;
                views.Add(view);
            }
            return views;
        }

        /// <summary>
        /// Gets the current view for the document
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <returns>current view</returns>
        public static View GetCurrentView(Document doc)
        {
            return doc.ActiveView;
        }

        /// <summary>
        /// Get all parameters for views
        /// </summary>
        /// <param name="views"></param>
        /// <returns></returns>
        public static List<string> GetViewParameters(IEnumerable<View> views, bool skipenums = false, bool skipreadonlys = false, bool skipempty = false)
        {
            var parameters = new HashSet<string>();
            foreach (var view in views)
            {
                // ParametersMap is keyed by name, so each name is visited once per view. The
                // HashSet removes repeats across views.
                foreach (Parameter p in view.ParametersMap) // use Parameters property instead for all parameters
                {
                    if (skipreadonlys && p.IsReadOnly) continue;
                    if (skipempty && !p.HasValue) continue;
                    // Parameters with an empty display string are ignored. Only String, ElementId
                    // and Integer storage types are listed, so double parameters never appear.
                    if (p.AsValueString() != "")
                    {
                        // This is an easier filter:
                        switch (p.StorageType)
                        {
                            case StorageType.String:
                            case StorageType.ElementId:
                                parameters.Add(p.Definition.Name);
                                break;
                            case StorageType.Integer:
                                // With skipenums set, built-in integer parameters are left out and
                                // only user-defined integers remain.
                                if (!(p.Definition is InternalDefinition && skipenums)) parameters.Add(p.Definition.Name);
                                break;
                        }
                    }
                }
            }
            var ret = parameters.ToList();
            // Sorted so the returned names have a stable order regardless of view order.
            ret.Sort();
            return ret;
        }

        /// <summary>
        /// Get unique list of Revit disciplines from view list
        /// </summary>
        /// <param name="views">list of views</param>
        /// <returns>Revit discipline list</returns>
        public static List<string> GetViewDisciplines(List<View> views)
        {
            var disciplines = new HashSet<string>();
            foreach (var view in views)
            {
                try
                {
                    // Sheets and plain View objects are skipped. Only specialised view classes
                    // report a discipline here.
                    if (view is ViewSheet) continue;
                    if (view.GetType() == typeof(View)) continue;
                    disciplines.Add(view.Discipline.ToString());
                }
                catch (Autodesk.Revit.Exceptions.InvalidOperationException) { /* User might be working inside group editor */ }
            }
            var ret = disciplines.ToList();
            ret.Sort();
            return ret;
        }

        /// <summary>
        /// Get view sheets from any view set in the document.
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <returns>list of view sheets</returns>
        public static List<ViewSheetSet> GetSheetSets(Document doc)
        {
            // http://adndevblog.typepad.com/aec/2014/07/view-sheets-and-schedules.html
            var view_sheets = new List<ViewSheetSet>();
            FilteredElementCollector collector = new FilteredElementCollector(doc);
            foreach (ViewSheetSet vss in collector.WhereElementIsNotElementType().WherePasses(new ElementClassFilter(typeof(ViewSheetSet))).OfType<ViewSheetSet>())
            {
                view_sheets.Add(vss);
            }
            return view_sheets;
        }

        /// <summary>
        /// Get revit-linked documents
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <returns>list of linked documents</returns>
        public static List<Document> GetLinkedDocuments(Document doc)
        {

            var dcol = new FilteredElementCollector(doc);
            IList<Element> lt = dcol.OfCategory(BuiltInCategory.OST_RevitLinks).OfClass(typeof(RevitLinkType)).ToElements();
            var linkedDocs = new List<Document>();
            foreach (Element e in lt)
            {
                var linkType = e as RevitLinkType;
                foreach (Document d in doc.Application.Documents)
                {
                    // A link is matched to an open document by comparing the document title with
                    // the link type name. Links whose document is not loaded are left out, and
                    // every open document with a matching title is added.
                    if (d.Title.Equals(linkType.Name))
                    {
                        linkedDocs.Add(d);
                    }
                }
            }
            return linkedDocs;
        }

        /// <summary>
        /// Get the family of an element
        /// </summary>
        /// <param name="e">The element</param>
        /// <param name="doc">The document</param>
        /// <returns></returns>
        public static Element GetFamilyElement(Element e, Document doc)
        {
            var fam = e as FamilyInstance;
            // A family instance resolves to its Family. Anything else resolves to its element
            // type, which may be null.
            if (fam != null) return fam.Symbol.Family;
            return GetTypelement(e, doc);
        }

        /// <summary>
        /// Get the element type of an element
        /// </summary>
        /// <param name="e">the element</param>
        /// <param name="doc">Revit document</param>
        /// <returns></returns>
        public static ElementType GetTypelement(Element e, Document doc)
        {
            // A type element is its own type. If the type id resolves to nothing or to a non-type
            // element, this returns null.
            if (e is ElementType) return e as ElementType;
            return doc.GetElement(e.GetTypeId()) as ElementType;
        }

        /// <summary>
        /// Get a project parameter (including project info parameters)
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <param name="pname">parameter name</param>
        /// <returns>parameter</returns>
        public static Parameter GetProjectInformationParameter(Document doc, string pname)
        {
            // Family documents have no ProjectInformation, so the result is null there.
            if (doc.ProjectInformation == null) return null;
            if (doc.ProjectInformation.ParametersMap.Contains(pname))
            {
                return doc.ProjectInformation.ParametersMap[pname];
            }
            return null;
        }

        /// <summary>
        /// Catch invalid XML chars and default to empty string
        /// </summary>
        /// <param name="str">a string</param>
        /// <returns>string without invalid characters</returns>
        public static string CatchChar(string str)
        {
            if (str == null) return null;
            // 0x1F is stripped first so that it does not empty the string. Any other character
            // that is invalid in XML makes VerifyXmlChars throw, and then the whole string is
            // replaced by an empty one. Null passes through as null.
            str = str.Replace("\x1F", "");       // remove unit separators at 0x1F
            try
            {
                return XmlConvert.VerifyXmlChars(str);
            }
            catch (XmlException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Check if parameter has a display unit type
        /// </summary>
        /// <param name="parameter">a parameter</param>
        /// <returns>a flag</returns>
        public static bool ParameterHasDisplayUnitType(Parameter parameter)
        {
            var pt = parameter.Definition.ParameterType;


            switch (pt)
            {

                case ParameterType.Number:
                case ParameterType.Length:
                case ParameterType.Area:
                case ParameterType.Volume:
                case ParameterType.Angle:
                case ParameterType.Force:
                case ParameterType.LinearForce:
                case ParameterType.AreaForce:
                case ParameterType.Moment:
                    return true;
                default:
                    // Besides the listed types, any parameter type whose numeric enum value is
                    // above 100 also counts as having a display unit.
                    return 100 < (int)pt;
            }
        }

        /// <summary>
        /// Get formatted parameter value
        /// </summary>
        /// <param name="p">Parameter</param>
        /// <param name="doc">Revit document</param>
        /// <returns>formatted value as string</returns>
        public static string GetParameterValue(Parameter p, Document doc)
        {
            if (p == null) return null;

            switch (p.StorageType)
            {
                case StorageType.Double:
                    // No check for p.HasValue, since it seems to always be false, yet doubles seems to return 0.0 over .HasValue empty strings
                    // p.AsValueString() can return null
                    // We extract only the numeric parts of the String to remove "::Häve Ümlåût €£/+-", in case of conversions from String to Double breaks downstream
                    var s = p.AsValueString();
                    // With no display string, this falls back to the raw internal double,
                    // formatted with the invariant culture so the decimal mark is always '.'.
                    if (s == null || s == "") return p.AsDouble().ToString(System.Globalization.CultureInfo.InvariantCulture);
                    // This keeps only the first run of digits, '.' and ',' in the display string.
                    // For example, "12.5 m²" becomes "12.5" and "L = 3,20 m" becomes "3,20".
                    // Separators are kept as they appear, so callers must handle both decimal
                    // marks.
                    var start = s.IndexOfAny(Numbers);
                    var end = start;
                    for (; end < s.Length; ++end)
                    {
                        char k = s[end];
                        if ((k < '0' || k > '9') && k != '.' && k != ',') break;
                    }
                    if (start >= 0 && start <= end) s = s.Substring(start, end - start);
                    return s;
                case StorageType.None:
                    return null;
                case StorageType.ElementId:
                    var pElement = doc.GetElement(p.AsElementId());
                    // Returns the referenced element's name, or null when the id does not resolve
                    // to an element.
                    if (pElement != null) return pElement.Name;
                    return null;
                case StorageType.Integer:
                    // Ignore "Enum" types such as HostDependent, Horizontal/Vertical
                    if (p.Definition is InternalDefinition) return p.AsValueString();
                    return p.AsInteger().ToString();
                case StorageType.String:
                    // The display string takes precedence, and the raw stored string is used only
                    // when that is null.
                    return p.AsValueString() ?? p.AsString();
                default:
                    return null;
            }
        }

        #region Parameters
        /// <summary>
        /// Create a new parameter
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <param name="app">Revit application</param>
        /// <param name="categoryID">Revit category id</param>
        /// <param name="name">parameter name</param>
        /// <param name="type">Revit parameter type</param>
        /// <param name="visible">is visible?</param>
        /// <param name="instance">is instance?</param>
        /// <param name="group">parameter group</param>
        /// <returns>Revit definition (parameter)</returns>
        private static Definition RawCreateParameter(Document doc, UIApplication app, string name, ParameterType type, bool visible, CategorySet cats, BuiltInParameterGroup group, string groupname, bool shared, bool inst, Guid guid)
        {
            DefinitionGroup myDefinitionGroup;
            if (shared)
            {
                // The group is looked up by name in the shared-parameter file and created only if
                // it is absent.
                myDefinitionGroup = app.Application.OpenSharedParameterFile().Groups[groupname];
                if (myDefinitionGroup == null)
                {
                    myDefinitionGroup = app.Application.OpenSharedParameterFile().Groups.Create(groupname);
                }
            }
            else
            {
                // A non-shared parameter still needs an ExternalDefinition. The application is
                // pointed at an empty temporary shared-parameter file, and the user's file name is
                // restored before the temporary file is deleted.
                var old_filename = app.Application.SharedParametersFilename;
                var temp_filename = Path.GetTempFileName() + ".txt";
                // Creates the empty file on disk so the open below has an existing file to read.
                using (File.Create(temp_filename)) { }
                app.Application.SharedParametersFilename = temp_filename;
                myDefinitionGroup = app.Application.OpenSharedParameterFile().Groups[groupname];
                if (myDefinitionGroup == null)
                {
                    myDefinitionGroup = app.Application.OpenSharedParameterFile().Groups.Create(groupname);
                }
                app.Application.SharedParametersFilename = old_filename;
                File.Delete(temp_filename);
            }

            ExternalDefinitionCreationOptions options = new ExternalDefinitionCreationOptions(name, type);
            options.Visible = visible;
            options.GUID = guid;
            ExternalDefinition ed = myDefinitionGroup.Definitions.Create(options) as ExternalDefinition;

            Binding bn;
            // An instance binding makes the value per element, and a type binding makes it per
            // element type. Both apply to every category in cats.
            if (inst) bn = app.Application.Create.NewInstanceBinding(cats);
            else bn = app.Application.Create.NewTypeBinding(cats);

            var bindingMap = doc.ParameterBindings;
            // Changing the binding map modifies the document, so the caller must have a
            // transaction open.
            bindingMap.Insert(ed, bn, group);
            return ed;
        }

        /// <summary>
        /// Get ananyzable parameter from Revit document
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <param name="pname">name of parameter</param>
        /// <param name="ptype">type of parameter</param>
        /// <returns>Revit definition (analyzable parameter)</returns>
        public static Definition GetParameterDefinition(Document document, string pname, ParameterType ptype)
        {
            Definition pdef = null;
            // Deleted internal definitions are skipped. There is no break, so if several bindings
            // match both name and type, the last one wins. Returns null when none match.
            DefinitionBindingMapIterator it = document.ParameterBindings.ForwardIterator();
            for (; it.MoveNext(); )
            {
                Definition def = it.Key;

                if (def is InternalDefinition && !(def as InternalDefinition).IsValidObject) continue; // don't crash if parameter definition was deleted after binding :)
                if (pname == def.Name
                    && ptype == def.ParameterType
                    )
                {
                    pdef = def;
                }
            }
            return pdef;
        }

        /// <summary>
        /// Get or create analyzable parameter from Revit document
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <param name="pname">name of parameter</param>
        /// <param name="ptype">type of parameter</param>
        /// <param name="visible">is visible?</param>
        /// <param name="instanceparam">is instance  parameter?</param>
        /// <param name="shared">is shared parameter</param>
        /// <returns>Revit definition (parameter)</returns>
        public static Definition GetOrCreateParameterDefinition(Document document, string pname, ParameterType ptype, bool visible, bool instanceparam, bool shared, BuiltInCategory category, Guid guid)
        {
            return GetOrCreateParameterDefinition(document, pname, ptype, visible, instanceparam, shared, document.Settings.Categories[category], guid);
        }

        public static Definition GetOrCreateParameterDefinition(Document document, string pname, ParameterType ptype, bool visible, bool instanceparam, bool shared, Category category, Guid guid)
        {
            // The requested category is collected first, and categories from any existing binding
            // are added to it. Rebinding then extends the existing category list instead of
            // replacing it.
            var categorySet = document.Application.Create.NewCategorySet();
            categorySet.Insert(category);

            Definition parameterDefinition = null;
            DefinitionBindingMapIterator it = document.ParameterBindings.ForwardIterator();
            for (; it.MoveNext(); )
            {
                Definition def = it.Key;
                var ib = it.Current as ElementBinding;


                if (def is InternalDefinition && !(def as InternalDefinition).IsValidObject) continue; // don't crash if parameter definition was deleted after binding :)
                if (pname == def.Name
                    && ptype == def.ParameterType
                    )
                {
                    // Already bound to this category: no binding change is needed, only the
                    // vary-between-groups flag for instance parameters.
                    if (ib.Categories.Contains(category))
                    {
                        if (instanceparam) SetSetAllowVaryBetweenGroups(document, def, true);
                        return def;
                    }

                    foreach(Category cat in ib.Categories) categorySet.Insert(cat);
                    parameterDefinition = def;
                }
            }
            if (parameterDefinition == null)
                parameterDefinition = RawCreateParameter(document, new UIApplication(document.Application), pname, ptype, visible, categorySet, BuiltInParameterGroup.PG_DATA, "General", shared, instanceparam, guid);
            else
            {
                var bnd = (!instanceparam) ? document.Application.Create.NewTypeBinding(categorySet) : document.Application.Create.NewInstanceBinding(categorySet) as ElementBinding;

                // Try to insert or re-insert categories
                if (!document.ParameterBindings.Insert(parameterDefinition, bnd))
                {
                    if(!document.ParameterBindings.ReInsert(parameterDefinition, bnd))
                        // https://forums.autodesk.com/t5/revit-api-forum/parameter-binding-insert-and-revit-api-params-ini/td-p/5346191
                        throw new Exception("Failed to reinsert parameter binding");
                }
            }
            // Instance parameters are always left allowed to vary between group instances.
            if (instanceparam) SetSetAllowVaryBetweenGroups(document, parameterDefinition, true);
            return parameterDefinition;
        }

        public static void SetSetAllowVaryBetweenGroups(Document document, Definition defInput, bool varies)
        {
            InternalDefinition def2set = null;
            if (defInput is InternalDefinition)
            {
                def2set = defInput as InternalDefinition;
            }
            else
            {
                // An external definition is resolved to the bound InternalDefinition with the same
                // name and type. The last match wins.
                DefinitionBindingMapIterator it = document.ParameterBindings.ForwardIterator();
                for (; it.MoveNext(); )
                {
                    Definition def = it.Key;
                    if (defInput.Name == def.Name
                        && defInput.ParameterType == def.ParameterType
                        )
                    {
                        def2set = def as InternalDefinition;
                    }
                }
            }
            // The setter is called only when the flag actually changes.
            if (def2set.VariesAcrossGroups != varies)
            {
                def2set.SetAllowVaryBetweenGroups(document, varies);
            }
        }

        /// <summary>
        /// Check if document is a family document
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <returns>flag</returns>
        public static bool IsFamilyDocument(Document doc)
        {
            // Only project documents have a ProjectInformation element, so null here identifies a
            // family document.
            return doc.ProjectInformation == null;
        }

        /// <summary>
        /// Get or create a project info parameter
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <param name="pname">name of parameter</param>
        /// <param name="ptype">type of parameter</param>
        /// <param name="visible">flag for visible</param>
        /// <returns>Revit parameter</returns>
        public static Parameter GetOrCreateProjectInformationParameter(Document document, string pname, ParameterType ptype, bool visible, Guid guid)
        {
            // Family documents have no project information, so the result is null.
            if (IsFamilyDocument(document)) return null;
            var parameter = GetProjectInformationParameter(document, pname);
            if (parameter == null)
            {
                var category = document.Settings.Categories[BuiltInCategory.OST_ProjectInformation];
                var categoryBind = document.Application.Create.NewCategorySet();
                categoryBind.Insert(category);
                // Created as a non-shared instance parameter bound to the Project Information
                // category, then read back by name.
                DocumentHelper.RawCreateParameter(document, new UIApplication(document.Application), pname, ptype, visible, categoryBind, BuiltInParameterGroup.PG_DATA, "General", false, true, guid);
                parameter = GetProjectInformationParameter(document, pname);
            }
            return parameter;
        }

        /// <summary>
        /// Get or create a Revit family parameter
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <param name="fam">Revit family</param>
        /// <param name="pname">parameter name</param>
        /// <param name="ptype">parameter type</param>
        /// <param name="group">parameter group</param>
        /// <param name="inst">flag for instance</param>
        /// <returns>family parameter</returns>
        public static FamilyParameter GetOrCreateFamilyParameter(Document document, Family fam, string pname, ParameterType ptype, BuiltInParameterGroup group, bool inst)
        {
            // EditFamily opens a separate family document. The parameter is added there in its own
            // transaction.
            var fd = document.EditFamily(fam);
            FamilyManager familyManager = fd.FamilyManager;
            FamilyParameter familyParameter = familyManager.get_Parameter(pname);
            if (familyParameter == null)
            {
                using (var transaction = new Transaction(fd, "Add family parameter"))
                {
                    transaction.Start();
                    familyParameter = familyManager.AddParameter(pname, group, ptype, inst);
                    transaction.Commit();
                }
                // Reloads the edited family into the project so the new parameter is visible
                // there. This happens only when a parameter was added.
                fd.LoadFamily(document);
            }
            return familyParameter;
        }

        /// <summary>
        /// Remove a project parameter
        /// </summary>
        /// <param name="document">Revit document</param>
        /// <param name="pname">Parameter Name</param>
        /// <param name="ptype">Parameter Type (optional)</param>
        public static void RemoveProjectParameter(Document document, string pname, ParameterType? parameterType)
        {
            // The erase result is discarded.
            RawEraseProjectParameter(document, pname, parameterType);
        }

        /// <summary>
        /// Remove project parameter.
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <param name="name">Parameter Name</param>
        /// <param name="type">Paramenter Type (optional)</param>
        /// <returns>Flag for erase sucess</returns>
        private static bool RawEraseProjectParameter(Document doc, string name, ParameterType? type)
        {
            // Get the binding map from the doc.  

            BindingMap map = doc.ParameterBindings;
            DefinitionBindingMapIterator it = map.ForwardIterator();
            it.Reset();
            bool rc = false;
            List<Definition> definitions = new List<Definition>();
            // Matching definitions are collected first and removed afterwards, so the map is not
            // changed while its iterator is in use. A null type removes every definition with that
            // name. The result is true when at least one was found.
            while (it.MoveNext())
            {
                if (null != it.Key
                  && it.Key.Name == name
                  && (type.HasValue ? (type == it.Key.ParameterType) : true))
                {
                    Definition definition = it.Key;
                    if (null != definition)
                    {
                        definitions.Add(definition);
                        rc = true;
                    }
                }
            }
            foreach (Definition definition in definitions)
            {
                map.Remove(definition);
            }
            return rc;
        }
        /// <summary>
        /// Compute unique md5 hash for an element version
        /// </summary>
        /// <param name="uniqueid">element unique id</param>
        /// <param name="salt">salt bytes</param>
        /// <returns></returns>
        public static string HashGuid(string uniqueid, byte[] salt)
        {
            // Without a salt, the unique id is returned unchanged and no hash is computed.
            if (salt == null) return uniqueid;
            var uniqueBytes = System.Text.Encoding.UTF8.GetBytes(uniqueid);
            var combined = new byte[salt.Length + uniqueBytes.Length];
            salt.CopyTo(combined, 0);
            uniqueBytes.CopyTo(combined, salt.Length);
            // The salt goes first and the UTF-8 id bytes follow it. The 16-byte MD5 digest encodes
            // to 24 Base64 characters ending in "==", so trimming leaves a 22-character string.
            return Convert.ToBase64String(md5.ComputeHash(combined)).TrimEnd("=".ToCharArray());
        }

        public static string HashElementGuid(Document doc, int elementID, byte[] salt)
        {
            // An element id of 0 yields null rather than a hash.
            if (elementID == 0) return null;
            return HashGuid(doc.GetElement(new ElementId(elementID)).UniqueId, salt);
        }

        /// <summary>
        /// Includes '.' and ',' as well as digits, so the extracted number may start with a
        /// separator, as in ".5".
        /// </summary>
        private static char[] Numbers = new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9', '0', '.', ',' };
        /// <summary>
        /// A single MD5 instance is shared by every HashGuid call.
        /// </summary>
        private static System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
        #endregion
    }
}
