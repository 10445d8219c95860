// Stand-in for Revit's API (Revit is a CAD host program that can't be had here):
// a document holds its elements in a plain list; the collector filters that list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory { OST_Views, OST_RevitLinks, OST_ProjectInformation }

    public class Document
    {
        internal readonly List<Element> Elements = new List<Element>();

        /// <summary>
        /// Opens a document in the application: a project, or a family document </summary>
        public Document(Application application, string title, bool isFamilyDocument = false)
        {
            Application = application;
            Title = title;
            application.Documents.Add(this);
            if (isFamilyDocument) FamilyManager = new FamilyManager(this);
            else ProjectInformation = Add(new ProjectInfo());
        }

        public Application Application { get; }
        public string Title { get; }
        public View ActiveView { get; set; }
        public ProjectInfo ProjectInformation { get; }
        public FamilyManager FamilyManager { get; }
        public bool IsModifiable { get; internal set; }
        public BindingMap ParameterBindings { get; } = new BindingMap();
        public Settings Settings { get; } = new Settings();

        /// <summary>
        /// Adds an element to the document and gives it its id </summary>
        public T Add<T>(T element) where T : Element
        {
            element.Document = this;
            element.Id = new ElementId(Elements.Count + 1);
            element.UniqueId = element.UniqueId ?? Guid.NewGuid().ToString();
            Elements.Add(element);
            return element;
        }

        public Element GetElement(ElementId id)
        {
            return Elements.FirstOrDefault(e => e.Id.IntegerValue == id.IntegerValue);
        }

        /// <summary>
        /// A new copy of the family's document: its changes reach the family only when loaded back </summary>
        public Document EditFamily(Family family)
        {
            var familyDocument = new Document(Application, family.Name, true);
            familyDocument.FamilyManager.Parameters.AddRange(family.FamilyParameters);
            return familyDocument;
        }

        /// <summary>
        /// Loads this family document into the target, over the family of the same name there </summary>
        public Family LoadFamily(Document targetDocument)
        {
            var family = targetDocument.Elements.OfType<Family>().FirstOrDefault(f => f.Name == Title)
                ?? targetDocument.Add(new Family { Name = Title });
            family.FamilyParameters.Clear();
            family.FamilyParameters.AddRange(FamilyManager.Parameters);
            return family;
        }

        /// <summary>
        /// This stub never opens the file: it adds a Family named after the file and always returns
        /// true, even when a family of that name is already there, whereas Revit returns false when
        /// the family is already loaded.
        /// </summary>
        public bool LoadFamily(string filename)
        {
            Add(new Family { Name = Path.GetFileNameWithoutExtension(filename) });
            return true;
        }

        /// <summary>
        /// The empty body writes no file, unlike Revit, which saves the document under the given
        /// name.
        /// </summary>
        public void SaveAs(string filename, SaveAsOptions options) { }
    }

    public class SaveAsOptions
    {
        public bool OverwriteExistingFile { get; set; }
    }

    public class Transaction : IDisposable
    {
        private readonly Document document;

        public Transaction(Document document, string name)
        {
            this.document = document;
        }

        public void Start() { document.IsModifiable = true; }
        public void Commit() { document.IsModifiable = false; }
        /// <summary>
        /// Dispose only clears IsModifiable, so changes made without Commit stay in the document,
        /// whereas Revit rolls back a transaction that is disposed uncommitted.
        /// </summary>
        public void Dispose() { document.IsModifiable = false; }
    }

    public class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    public class Categories
    {
        public Category this[BuiltInCategory category] { get { return new Category(category); } }
    }

    /// <summary>
    /// A category; two are equal when they stand for the same built-in category </summary>
    public class Category
    {
        internal readonly BuiltInCategory BuiltInCategory;

        internal Category(BuiltInCategory builtInCategory)
        {
            BuiltInCategory = builtInCategory;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Category;
            return other != null && other.BuiltInCategory == BuiltInCategory;
        }

        public override int GetHashCode()
        {
            return (int)BuiltInCategory;
        }
    }

    public class CategorySet : IEnumerable
    {
        private readonly List<Category> categories = new List<Category>();

        public bool Insert(Category category)
        {
            if (Contains(category)) return false;
            categories.Add(category);
            return true;
        }

        public bool Contains(Category category)
        {
            return categories.Contains(category);
        }

        public IEnumerator GetEnumerator()
        {
            return categories.GetEnumerator();
        }
    }

    /// <summary>
    /// Equals and == are not overridden here, so two ids with the same IntegerValue compare
    /// unequal, unlike Revit's ElementId, which compares by value.
    /// </summary>
    public class ElementId
    {
        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public int IntegerValue { get; }
    }

    public class ElementSet { }

    public class Element
    {
        public Document Document { get; internal set; }
        public ElementId Id { get; internal set; }
        public string UniqueId { get; set; }
        public string Name { get; set; }
        public Category Category { get; set; }
        public ElementId TypeId { get; set; } = new ElementId(-1);

        /// <summary>
        /// The element's own parameters </summary>
        public List<Parameter> Parameters { get; } = new List<Parameter>();

        public ElementId GetTypeId()
        {
            return TypeId;
        }

        /// <summary>
        /// The own parameters and one for each definition bound to the element's category </summary>
        public ParameterMap ParametersMap
        {
            get
            {
                var parameters = new List<Parameter>(Parameters);
                if (Document == null) return new ParameterMap(parameters);
                var it = Document.ParameterBindings.ForwardIterator();
                while (it.MoveNext())
                {
                    var binding = it.Current as ElementBinding;
                    // every ParameterType of this stand-in is a measured number
                    if (binding != null && binding.Categories.Contains(Category))
                        parameters.Add(new Parameter(it.Key, StorageType.Double));
                }
                return new ParameterMap(parameters);
            }
        }
    }

    public class ElementType : Element { }

    public class Family : Element
    {
        internal readonly List<FamilyParameter> FamilyParameters = new List<FamilyParameter>();
    }

    public class FamilySymbol : ElementType
    {
        public Family Family { get; set; }
    }

    public class FamilyInstance : Element
    {
        public FamilySymbol Symbol { get; set; }
    }

    public class ProjectInfo : Element
    {
        public ProjectInfo()
        {
            Category = new Category(BuiltInCategory.OST_ProjectInformation);
        }
    }

    public class RevitLinkType : ElementType
    {
        public RevitLinkType()
        {
            Category = new Category(BuiltInCategory.OST_RevitLinks);
        }
    }

    public class Material : Element { }

    public class ElementClassFilter
    {
        private readonly Type type;

        public ElementClassFilter(Type type)
        {
            this.type = type;
        }

        internal bool PassesFilter(Element element)
        {
            return type.IsInstanceOfType(element);
        }
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> elements;

        public FilteredElementCollector(Document document)
        {
            // With no filter applied, this stub yields every element, while Revit throws when a
            // collector without a filter is iterated.
            elements = document.Elements;
        }

        public FilteredElementCollector OfCategory(BuiltInCategory category)
        {
            elements = elements.Where(e => e.Category != null && e.Category.BuiltInCategory == category);
            return this;
        }

        public FilteredElementCollector OfClass(Type type)
        {
            return WherePasses(new ElementClassFilter(type));
        }

        public FilteredElementCollector WhereElementIsNotElementType()
        {
            elements = elements.Where(e => !(e is ElementType));
            return this;
        }

        public FilteredElementCollector WherePasses(ElementClassFilter filter)
        {
            elements = elements.Where(filter.PassesFilter);
            return this;
        }

        public IList<Element> ToElements()
        {
            return elements.ToList();
        }

        public IEnumerator<Element> GetEnumerator()
        {
            return elements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
