// Stand-in for Revit's API (Revit is a CAD host program that can't be had here):
// parameters, their definitions, shared parameter files, bindings and family parameters.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum StorageType { None, Integer, Double, String, ElementId }

    public enum ParameterType { Number = 1, Length, Area, Volume, Angle, Force, LinearForce, AreaForce, Moment }

    public enum BuiltInParameterGroup { PG_DATA }

    public class Parameter
    {
        private readonly object value;
        private readonly string valueString;

        /// <summary>
        /// A parameter holding a value, and the string Revit shows for it where one is given </summary>
        public Parameter(Definition definition, StorageType storageType, object value = null, string valueString = null)
        {
            Definition = definition;
            StorageType = storageType;
            this.value = value;
            this.valueString = valueString;
        }

        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public bool IsReadOnly { get; set; }
        public bool HasValue { get { return value != null; } }

        /// <summary>
        /// Returns only the string passed to the constructor, null when none was given, whereas
        /// Revit formats the stored value itself.
        /// </summary>
        public string AsValueString() { return valueString; }
        public string AsString() { return value as string; }
        public double AsDouble() { return value is double ? (double)value : 0; }
        public int AsInteger() { return value is int ? (int)value : 0; }
        public ElementId AsElementId() { return value as ElementId ?? new ElementId(-1); }
    }

    public class ParameterMap : IEnumerable
    {
        private readonly List<Parameter> parameters;

        internal ParameterMap(List<Parameter> parameters)
        {
            this.parameters = parameters;
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        public Parameter this[string name]
        {
            get { return parameters.FirstOrDefault(p => p.Definition.Name == name); }
        }

        public IEnumerator GetEnumerator()
        {
            return parameters.GetEnumerator();
        }
    }

    public abstract class Definition
    {
        protected Definition(string name, ParameterType parameterType)
        {
            Name = name;
            ParameterType = parameterType;
        }

        public string Name { get; }
        public ParameterType ParameterType { get; }
    }

    /// <summary>
    /// A definition as the document holds it </summary>
    public class InternalDefinition : Definition
    {
        public InternalDefinition(string name, ParameterType parameterType) : base(name, parameterType) { }

        /// <summary>
        /// The stand-in never deletes a definition </summary>
        public bool IsValidObject { get { return true; } }

        public bool VariesAcrossGroups { get; private set; }

        public void SetAllowVaryBetweenGroups(Document document, bool allowVaryBetweenGroups)
        {
            VariesAcrossGroups = allowVaryBetweenGroups;
        }
    }

    /// <summary>
    /// A definition of a shared parameter file </summary>
    public class ExternalDefinition : Definition
    {
        internal ExternalDefinition(string name, ParameterType parameterType) : base(name, parameterType) { }
    }

    public class ExternalDefinitionCreationOptions
    {
        internal readonly string Name;
        internal readonly ParameterType Type;

        public ExternalDefinitionCreationOptions(string name, ParameterType type)
        {
            Name = name;
            Type = type;
        }

        public bool Visible { get; set; }
        public System.Guid GUID { get; set; }
    }

    public class DefinitionFile
    {
        public DefinitionGroups Groups { get; } = new DefinitionGroups();
    }

    public class DefinitionGroups
    {
        private readonly Dictionary<string, DefinitionGroup> groups = new Dictionary<string, DefinitionGroup>();

        public DefinitionGroup this[string name]
        {
            get
            {
                DefinitionGroup group;
                return groups.TryGetValue(name, out group) ? group : null;
            }
        }

        public DefinitionGroup Create(string name)
        {
            return groups[name] = new DefinitionGroup();
        }
    }

    public class DefinitionGroup
    {
        public Definitions Definitions { get; } = new Definitions();
    }

    public class Definitions
    {
        private readonly List<Definition> definitions = new List<Definition>();

        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            // The GUID and Visible options are ignored here, while Revit records both with the
            // definition in the shared parameter file.
            var definition = new ExternalDefinition(options.Name, options.Type);
            definitions.Add(definition);
            return definition;
        }
    }

    public abstract class Binding { }

    public abstract class ElementBinding : Binding
    {
        protected ElementBinding(CategorySet categories)
        {
            Categories = categories;
        }

        public CategorySet Categories { get; }
    }

    public class InstanceBinding : ElementBinding
    {
        public InstanceBinding(CategorySet categories) : base(categories) { }
    }

    public class TypeBinding : ElementBinding
    {
        public TypeBinding(CategorySet categories) : base(categories) { }
    }

    /// <summary>
    /// The document's definitions, each held as an InternalDefinition, with their bindings </summary>
    public class BindingMap
    {
        private readonly List<KeyValuePair<Definition, Binding>> entries = new List<KeyValuePair<Definition, Binding>>();

        private int IndexOf(Definition definition)
        {
            return entries.FindIndex(e => e.Key.Name == definition.Name && e.Key.ParameterType == definition.ParameterType);
        }

        /// <summary>
        /// False when the definition is bound already </summary>
        public bool Insert(Definition definition, Binding binding, BuiltInParameterGroup group)
        {
            // The group argument is dropped, unlike Revit, which places the bound parameter in
            // that group.
            return Insert(definition, binding);
        }

        public bool Insert(Definition definition, Binding binding)
        {
            if (IndexOf(definition) >= 0) return false;
            var key = definition as InternalDefinition ?? new InternalDefinition(definition.Name, definition.ParameterType);
            entries.Add(new KeyValuePair<Definition, Binding>(key, binding));
            return true;
        }

        public bool ReInsert(Definition definition, Binding binding)
        {
            int index = IndexOf(definition);
            if (index < 0) return false;
            entries[index] = new KeyValuePair<Definition, Binding>(entries[index].Key, binding);
            return true;
        }

        public bool Remove(Definition definition)
        {
            int index = IndexOf(definition);
            if (index < 0) return false;
            entries.RemoveAt(index);
            return true;
        }

        public DefinitionBindingMapIterator ForwardIterator()
        {
            return new DefinitionBindingMapIterator(entries.ToList());
        }
    }

    public class DefinitionBindingMapIterator
    {
        private readonly List<KeyValuePair<Definition, Binding>> entries;
        private int index = -1;

        internal DefinitionBindingMapIterator(List<KeyValuePair<Definition, Binding>> entries)
        {
            this.entries = entries;
        }

        public Definition Key { get { return entries[index].Key; } }
        public Binding Current { get { return entries[index].Value; } }

        public bool MoveNext()
        {
            return ++index < entries.Count;
        }

        public void Reset()
        {
            index = -1;
        }
    }

    public class FamilyParameter
    {
        internal FamilyParameter(Definition definition)
        {
            Definition = definition;
        }

        public Definition Definition { get; }
    }

    public class FamilyManager
    {
        internal readonly List<FamilyParameter> Parameters = new List<FamilyParameter>();
        private readonly Document document;

        internal FamilyManager(Document document)
        {
            this.document = document;
        }

        public FamilyParameter get_Parameter(string name)
        {
            return Parameters.FirstOrDefault(p => p.Definition.Name == name);
        }

        /// <summary>
        /// Adds a parameter; the family document must be in a transaction </summary>
        public FamilyParameter AddParameter(string name, BuiltInParameterGroup group, ParameterType type, bool isInstance)
        {
            if (!document.IsModifiable) throw new Exceptions.InvalidOperationException("The family document is not in a transaction.");
            // The group and isInstance arguments are ignored, so every parameter this stub adds is
            // the same kind, unlike Revit, which uses both.
            var parameter = new FamilyParameter(new InternalDefinition(name, type));
            Parameters.Add(parameter);
            return parameter;
        }
    }
}
