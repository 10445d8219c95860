using System;
using System.Collections.Generic;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using RevitPlugin;
using Xunit;

namespace RevitPlugin.Tests
{
    public class DocumentHelperTests
    {
        private readonly Application app = new Application();
        private readonly Document doc;

        public DocumentHelperTests()
        {
            doc = new Document(app, "Building");
        }

        [Fact]
        public void Views_are_found_by_class_and_type_without_templates()
        {
            var plan = doc.Add(new View { ViewType = ViewType.FloorPlan });
            doc.Add(new View { ViewType = ViewType.FloorPlan, IsTemplate = true });
            var threeD = doc.Add(new View3D { ViewType = ViewType.ThreeD });
            doc.Add(new View3D { ViewType = ViewType.ThreeD, IsTemplate = true });
            var flat3D = doc.Add(new View3D { ViewType = ViewType.FloorPlan });
            var walkthrough = doc.Add(new View3D { ViewType = ViewType.Walkthrough });
            var sheetSet = doc.Add(new ViewSheetSet());
            doc.ActiveView = walkthrough;

            Assert.Equal(new View[] { plan, flat3D }, DocumentHelper.GetFloorPlans(doc));
            Assert.Equal(new View[] { plan, threeD, flat3D, walkthrough }, DocumentHelper.GetViews(doc, null));
            Assert.Equal(new[] { flat3D }, DocumentHelper.GetViews<View3D>(doc, ViewType.FloorPlan));
            Assert.Equal(new[] { threeD, walkthrough }, DocumentHelper.Get3DViews(doc));
            Assert.Same(walkthrough, DocumentHelper.GetCurrentView(doc));
            Assert.Equal(new[] { sheetSet }, DocumentHelper.GetSheetSets(doc));
        }

        [Fact]
        public void GetViewParameters_lists_named_parameters_and_honours_its_skip_flags()
        {
            var view = new View();
            var external = External("Count");
            view.Parameters.Add(new Parameter(Internal("Name"), StorageType.String, "Level 1"));
            view.Parameters.Add(new Parameter(Internal("Phase"), StorageType.ElementId, new ElementId(3)) { IsReadOnly = true });
            view.Parameters.Add(new Parameter(Internal("Detail Level"), StorageType.Integer, 3, "Fine"));
            view.Parameters.Add(new Parameter(external, StorageType.Integer, 2));
            view.Parameters.Add(new Parameter(Internal("Comments"), StorageType.String));
            view.Parameters.Add(new Parameter(Internal("Scale"), StorageType.Double, 100.0));
            view.Parameters.Add(new Parameter(Internal("Shown empty"), StorageType.String, "x", ""));

            Assert.Equal(new[] { "Comments", "Count", "Detail Level", "Name", "Phase" }, DocumentHelper.GetViewParameters(new[] { view }));
            Assert.Equal(new[] { "Count", "Name" }, DocumentHelper.GetViewParameters(new[] { view }, true, true, true));
        }

        [Fact]
        public void GetViewDisciplines_skips_sheets_plain_views_and_views_without_discipline()
        {
            var views = new List<View>
            {
                new View3D { Discipline = (ViewDiscipline)2 },
                new View3D { Discipline = (ViewDiscipline)1 },
                new View3D { Discipline = (ViewDiscipline)2 },
                new View3D(),
                new ViewSheet { Discipline = (ViewDiscipline)3 },
                new View { Discipline = (ViewDiscipline)4 },
            };

            Assert.Equal(new[] { "1", "2" }, DocumentHelper.GetViewDisciplines(views));
        }

        [Fact]
        public void GetLinkedDocuments_gives_the_open_documents_named_by_link_types()
        {
            var site = new Document(app, "Site");
            new Document(app, "Other");
            doc.Add(new RevitLinkType { Name = "Site" });

            Assert.Equal(new[] { site }, DocumentHelper.GetLinkedDocuments(doc));
        }

        [Fact]
        public void GetFamilyElement_gives_an_instance_its_family_and_other_elements_their_type()
        {
            var family = doc.Add(new Family());
            var symbol = doc.Add(new FamilySymbol { Family = family });
            var instance = doc.Add(new FamilyInstance { Symbol = symbol, TypeId = symbol.Id });
            var type = doc.Add(new ElementType());
            var element = doc.Add(new Element { TypeId = type.Id });

            Assert.Same(family, DocumentHelper.GetFamilyElement(instance, doc));
            Assert.Same(type, DocumentHelper.GetFamilyElement(element, doc));
            Assert.Same(type, DocumentHelper.GetTypelement(type, doc));
        }

        [Fact]
        public void GetParameterValue_formats_each_storage_type()
        {
            var material = doc.Add(new Material { Name = "Steel" });
            var external = External("Count");

            Assert.Equal("1,250.5", Value(new Parameter(Internal("Length"), StorageType.Double, 1250.5, "Länge: 1,250.5 mm")));
            Assert.Equal("0.25", Value(new Parameter(Internal("Length"), StorageType.Double, 0.25)));
            Assert.Equal("Steel", Value(new Parameter(Internal("Material"), StorageType.ElementId, material.Id)));
            Assert.Null(Value(new Parameter(Internal("Material"), StorageType.ElementId, new ElementId(99))));
            Assert.Equal("Fine", Value(new Parameter(Internal("Detail Level"), StorageType.Integer, 3, "Fine")));
            Assert.Equal("2", Value(new Parameter(external, StorageType.Integer, 2, "two")));
            Assert.Equal("shown", Value(new Parameter(Internal("Mark"), StorageType.String, "A1", "shown")));
            Assert.Equal("A1", Value(new Parameter(Internal("Mark"), StorageType.String, "A1")));
            Assert.Null(Value(new Parameter(Internal("None"), StorageType.None, 1)));
            Assert.Null(Value(null));
        }

        [Fact]
        public void ParameterHasDisplayUnitType_for_measured_and_unit_types_only()
        {
            Assert.True(DocumentHelper.ParameterHasDisplayUnitType(new Parameter(Internal("a", ParameterType.Moment), StorageType.Double)));
            Assert.True(DocumentHelper.ParameterHasDisplayUnitType(new Parameter(Internal("b", (ParameterType)101), StorageType.Double)));
            Assert.False(DocumentHelper.ParameterHasDisplayUnitType(new Parameter(Internal("c", (ParameterType)100), StorageType.Double)));
        }

        [Fact]
        public void CatchChar_removes_unit_separators_and_defaults_to_empty_on_characters_XML_refuses()
        {
            Assert.Equal("12mm", DocumentHelper.CatchChar("12\x1Fmm"));
            Assert.Null(DocumentHelper.CatchChar(null));
            Assert.Equal(string.Empty, DocumentHelper.CatchChar("a\x01b"));
        }

        [Fact]
        public void Project_parameter_is_created_once_widened_found_and_removed()
        {
            var views = doc.Settings.Categories[BuiltInCategory.OST_Views];
            var information = doc.Settings.Categories[BuiltInCategory.OST_ProjectInformation];

            var created = DocumentHelper.GetOrCreateParameterDefinition(doc, "Flow", ParameterType.Number, true, true, false, BuiltInCategory.OST_Views, Guid.NewGuid());
            var again = DocumentHelper.GetOrCreateParameterDefinition(doc, "Flow", ParameterType.Number, true, true, false, views, Guid.NewGuid());
            var widened = DocumentHelper.GetOrCreateParameterDefinition(doc, "Flow", ParameterType.Number, true, true, false, information, Guid.NewGuid());

            var it = doc.ParameterBindings.ForwardIterator();
            Assert.True(it.MoveNext());
            var binding = (ElementBinding)it.Current;
            Assert.True(binding.Categories.Contains(views) && binding.Categories.Contains(information));
            Assert.True(((InternalDefinition)it.Key).VariesAcrossGroups);
            Assert.False(it.MoveNext());
            Assert.Equal("Flow", created.Name);
            Assert.Same(again, widened);
            Assert.Same(again, DocumentHelper.GetParameterDefinition(doc, "Flow", ParameterType.Number));
            Assert.Null(DocumentHelper.GetParameterDefinition(doc, "Flow", ParameterType.Length));

            DocumentHelper.RemoveProjectParameter(doc, "Flow", ParameterType.Length);
            Assert.NotNull(DocumentHelper.GetParameterDefinition(doc, "Flow", ParameterType.Number));
            DocumentHelper.RemoveProjectParameter(doc, "Flow", null);
            Assert.Null(DocumentHelper.GetParameterDefinition(doc, "Flow", ParameterType.Number));
        }

        [Fact]
        public void Project_information_and_family_parameters_are_created_once()
        {
            var parameter = DocumentHelper.GetOrCreateProjectInformationParameter(doc, "Head", ParameterType.Length, true, Guid.NewGuid());
            Assert.Equal("Head", parameter.Definition.Name);
            Assert.Same(parameter.Definition, DocumentHelper.GetOrCreateProjectInformationParameter(doc, "Head", ParameterType.Length, true, Guid.NewGuid()).Definition);
            Assert.Null(app.SharedParametersFilename);

            var family = doc.Add(new Family { Name = "Pump" });
            Assert.Null(DocumentHelper.GetOrCreateProjectInformationParameter(doc.EditFamily(family), "Head", ParameterType.Length, true, Guid.NewGuid()));
            var familyParameter = DocumentHelper.GetOrCreateFamilyParameter(doc, family, "Power", ParameterType.Number, BuiltInParameterGroup.PG_DATA, true);
            Assert.Equal("Power", familyParameter.Definition.Name);
            Assert.Same(familyParameter, doc.EditFamily(family).FamilyManager.get_Parameter("Power"));
            Assert.Same(familyParameter, DocumentHelper.GetOrCreateFamilyParameter(doc, family, "Power", ParameterType.Number, BuiltInParameterGroup.PG_DATA, true));
        }

        [Fact]
        public void HashGuid_salts_the_unique_id_with_md5()
        {
            var element = doc.Add(new Element { UniqueId = "id" });
            var salt = new byte[] { 1 };

            Assert.Equal("id", DocumentHelper.HashGuid("id", null));
            Assert.Equal("5w0POjZgv881ELohdSp/pA", DocumentHelper.HashElementGuid(doc, element.Id.IntegerValue, salt));
            Assert.Equal(DocumentHelper.HashGuid("id", salt), DocumentHelper.HashGuid("id", new byte[] { 1 }));
            Assert.NotEqual(DocumentHelper.HashGuid("id", salt), DocumentHelper.HashGuid("id", new byte[] { 2 }));
            Assert.Null(DocumentHelper.HashElementGuid(doc, 0, salt));
        }

        [Fact]
        public void GetLibraryPaths_gives_the_library_folders()
        {
            app.GetLibraryPaths()["Pumps"] = "/libraries/pumps";

            Assert.Equal(new[] { "/libraries/pumps" }, Conversions.GetLibraryPaths(doc));
        }

        private static InternalDefinition Internal(string name, ParameterType type = ParameterType.Number)
        {
            return new InternalDefinition(name, type);
        }

        private static Definition External(string name)
        {
            return new DefinitionFile().Groups.Create("General").Definitions.Create(new ExternalDefinitionCreationOptions(name, ParameterType.Number));
        }

        private string Value(Parameter parameter)
        {
            return DocumentHelper.GetParameterValue(parameter, doc);
        }
    }
}
