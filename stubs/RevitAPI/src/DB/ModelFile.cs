// Part of the plain in-memory stand-in of the Revit API: reads a model file into a Document.
//
// Model file format (plain XML; lengths in feet, the API's internal unit; angles in degrees):
//
// <Model title="Sample" units="METRIC" activeView="Level 1">        title defaults to the file name; units METRIC|IMPERIAL
//   <Level id="10" name="Level 1" elevation="0" />
//   <Grid id="20" name="A" x1="0" y1="0" x2="0" y2="30" />
//   <View id="30" name="Level 1" type="FloorPlan" level="Level 1" />    type: a ViewType name (Schedule: ViewSchedule;
//                                                                       FloorPlan, AreaPlan: ViewPlan)
//   <Family name="Desk" category="OST_Furniture">                    a loadable family (Family + FamilySymbol types)
//     <Param name="Mark" storage="String" builtin="ALL_MODEL_MARK" />   family-level Param: instance parameter with its default
//     <Type id="101" name="1200x600">                                  a type and its type parameters
//       <Param name="Width" storage="Double" spec="length" value="3.937" group="PG_DIMENSIONS" />
//     </Type>
//   </Family>
//   <Family name="Basic Wall" category="OST_Walls" system="true">     a system family: types only (ElementType)
//     <Type name="Generic 200" />
//   </Family>
//   <Wall id="200" type="Basic Wall:Generic 200" level="Level 1" x1="0" y1="0" x2="30" y2="0"> <Param .../> </Wall>
//   <Instance id="300" type="Desk:1200x600" level="Level 1" x="5" y="5" z="0" rotation="90" host="200" super="299">
//     <Param name="Mark" value="D1" />                                overrides the family default (storage from it)
//   </Instance>
//   <Instance type="Beam:IPE200" level="Level 1" x1="0" y1="0" x2="30" y2="0" />     x1..z2: a curve location
//   <Area id="400" name="Office" level="Level 1"> <Loop> <Point x="0" y="0" /> <Point x="10" y="0" /> <Point x="10" y="8" /> </Loop> </Area>
//   <Element id="500" name="Note" category="OST_GenericModel" level="Level 1" />   any other element
//   <Link id="600" name="Site" path="site.xml" />                    a linked model (RevitLinkInstance), path relative to this file
// </Model>
//
// Param attributes: name, storage (String|Double|Integer|ElementId, default String), value, builtin (a BuiltInParameter name),
// spec (length|area|yesno; else the storage's plain number, integer, text or reference), group (a BuiltInParameterGroup name), readonly (true|false),
// guid (makes it a shared parameter).
// Ids are optional (new ids follow the largest one given); every element may carry category, name and Params.
// type is "Family:Type"; level is a level name; host and super are element ids (super: the instance a nested one belongs to).
// Computed, not read: a wall's Length (from its line), an area's Area and location point (from its first loop).
// A family file (for Document.LoadFamily) is one <Family> element as above; its name defaults to the file name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    /// <summary>An instance parameter a family gives its new instances.</summary>
    internal sealed class ParameterTemplate
    {
        public InternalDefinition Definition; public StorageType StorageType; public bool IsReadOnly; public object DefaultValue;
    }

    public partial class ElementType
    {
        internal readonly List<ParameterTemplate> InstanceParameters = new List<ParameterTemplate>();
    }

    /// <summary>Reads model files and family files (format above).</summary>
    internal static class ModelFile
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        public static Document Load(Application application, string path)
        {
            var root = XElement.Load(path);
            if (root.Name.LocalName != "Model") throw new InvalidDataException("Not a model file: " + path);
            var doc = new Document(application, path, (string)root.Attribute("title") ?? Path.GetFileNameWithoutExtension(path));
            if (root.Attribute("units") != null) doc.DisplayUnitSystem = (DisplayUnit)Enum.Parse(typeof(DisplayUnit), (string)root.Attribute("units"), true);
            var maxId = root.Descendants().Select(x => (long?)x.Attribute("id")).Max() ?? 0;
            doc.ReserveIds(maxId);

            foreach (var x in root.Elements("Level"))
                Init(doc, new Level(doc, Id(doc, x), (string)x.Attribute("uid")) { Elevation = D(x, "elevation") }, x, BuiltInCategory.OST_Levels);
            foreach (var x in root.Elements("Grid"))
            {
                var g = new Grid(doc, Id(doc, x), (string)x.Attribute("uid")) { Curve = Line.CreateBound(P(x, "1"), P(x, "2")) };
                Init(doc, g, x, BuiltInCategory.OST_Grids);
            }
            foreach (var x in root.Elements("View"))
            {
                var type = (ViewType)Enum.Parse(typeof(ViewType), (string)x.Attribute("type") ?? "ThreeD");
                var v = type == ViewType.Schedule ? new ViewSchedule(doc, Id(doc, x), (string)x.Attribute("uid"))
                    : type == ViewType.FloorPlan || type == ViewType.AreaPlan ? new ViewPlan(doc, Id(doc, x), (string)x.Attribute("uid"))
                    : new View(doc, Id(doc, x), (string)x.Attribute("uid"));
                v.ViewType = type;
                Init(doc, v, x, BuiltInCategory.OST_Views);
            }
            foreach (var x in root.Elements("Family")) ReadFamily(doc, x);

            foreach (var x in root.Elements())
            {
                Element e;
                switch (x.Name.LocalName)
                {
                    case "Wall":
                        e = new Wall(doc, Id(doc, x), (string)x.Attribute("uid")) { Location = new LocationCurve(Line.CreateBound(P(x, "1"), P(x, "2"))) };
                        break;
                    case "Instance":
                        e = new FamilyInstance(doc, Id(doc, x), (string)x.Attribute("uid"))
                        {
                            Location = x.Attribute("x1") != null ? new LocationCurve(Line.CreateBound(P(x, "1"), P(x, "2")))
                                : (Location)new LocationPoint(new XYZ(D(x, "x"), D(x, "y"), D(x, "z")), D(x, "rotation") * Math.PI / 180),
                            HostId = Ref(x, "host"),
                            SuperComponentId = Ref(x, "super"),
                        };
                        break;
                    case "Area":
                        var a = new Area(doc, Id(doc, x), (string)x.Attribute("uid"));
                        foreach (var loop in x.Elements("Loop")) a.loops.Add(loop.Elements("Point").Select(p => P(p, "")).ToList());
                        if (a.loops.Count > 0) a.Location = new LocationPoint(a.loops[0].Aggregate((u, v) => u + v) / a.loops[0].Count, 0);
                        e = a;
                        break;
                    case "Element":
                        e = new Element(doc, Id(doc, x), (string)x.Attribute("uid"));
                        break;
                    case "Link":
                        e = new RevitLinkInstance(doc, Id(doc, x), (string)x.Attribute("uid"))
                        {
                            LinkPath = Path.Combine(Path.GetDirectoryName(path), (string)x.Attribute("path")),
                            Category = doc.Settings.Categories.get_Item(BuiltInCategory.OST_RvtLinks),
                        };
                        break;
                    default:
                        continue;
                }
                var typeName = (string)x.Attribute("type");
                ElementType type = null;
                if (typeName != null)
                {
                    var parts = typeName.Split(new[] { ':' }, 2);
                    type = doc.Elements.OfType<ElementType>().FirstOrDefault(t => parts.Length == 2 && t.FamilyName == parts[0].Trim() && t.Name == parts[1].Trim())
                        ?? throw new InvalidDataException("Unknown type \"" + typeName + "\" of element " + e.Id);
                    e.InitTypeId(type.Id);
                    e.Category = type.Category;
                    foreach (var t in type.InstanceParameters) e.AddParameter(t);
                }
                Init(doc, e, x, x.Name.LocalName == "Area" ? BuiltInCategory.OST_Areas : (BuiltInCategory?)null);
            }

            var active = (string)root.Attribute("activeView");
            doc.ActiveViewId = doc.Elements.OfType<View>().FirstOrDefault(v => active == null || v.Name == active)?.Id ?? ElementId.InvalidElementId;
            return doc;
        }

        /// <summary>Adds a family (or a system family's types) to the document; returns the elements added.</summary>
        public static List<Element> ReadFamily(Document doc, XElement x)
        {
            var added = new List<Element>();
            var category = doc.Settings.Categories.get_Item((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), (string)x.Attribute("category")));
            var familyName = (string)x.Attribute("name");
            var system = (bool?)x.Attribute("system") ?? false;
            var instanceParameters = x.Elements("Param").Select(p => Template(p, null)).ToList();
            Family family = null;
            if (!system)
            {
                family = new Family(doc, Id(doc, x), (string)x.Attribute("uid"));
                family.InitName(familyName);
                family.AddBuiltInParameters();
                doc.Add(family);
                added.Add(family);
            }
            foreach (var t in x.Elements("Type"))
            {
                var type = system
                    ? new ElementType(doc, Id(doc, t), (string)t.Attribute("uid"))
                    : new FamilySymbol(doc, Id(doc, t), (string)t.Attribute("uid")) { FamilyId = family.Id };
                if (system) type.SystemFamilyName = familyName;
                type.InstanceParameters.AddRange(instanceParameters);
                type.Category = category;
                Init(doc, type, t, null);
                added.Add(type);
            }
            return added;
        }

        static void Init(Document doc, Element e, XElement x, BuiltInCategory? category)
        {
            if (x.Attribute("name") != null) e.InitName((string)x.Attribute("name"));
            if (x.Attribute("category") != null) e.Category = doc.Settings.Categories.get_Item((BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), (string)x.Attribute("category")));
            else if (category != null) e.Category = doc.Settings.Categories.get_Item(category.Value);
            var level = (string)x.Attribute("level");
            if (level != null)
                e.LevelId = doc.Elements.OfType<Level>().FirstOrDefault(l => l.Name == level)?.Id ?? throw new InvalidDataException("Unknown level \"" + level + "\"");
            foreach (var p in x.Elements("Param")) e.AddParameter(Template(p, e.LookupParameter((string)p.Attribute("name"))));
            e.AddBuiltInParameters();
            doc.Add(e);
        }

        static ParameterTemplate Template(XElement p, Parameter existing)
        {
            var name = (string)p.Attribute("name") ?? throw new InvalidDataException("A Param has no name.");
            var storage = p.Attribute("storage") != null ? (StorageType)Enum.Parse(typeof(StorageType), (string)p.Attribute("storage"), true)
                : existing?.StorageType ?? StorageType.String;
            var builtIn = p.Attribute("builtin") != null ? (BuiltInParameter)Enum.Parse(typeof(BuiltInParameter), (string)p.Attribute("builtin"))
                : (existing?.Definition as InternalDefinition)?.BuiltInParameter ?? BuiltInParameter.INVALID;
            var group = p.Attribute("group") != null ? (BuiltInParameterGroup)Enum.Parse(typeof(BuiltInParameterGroup), (string)p.Attribute("group"))
                : existing?.Definition.ParameterGroup ?? BuiltInParameterGroup.INVALID;
            var spec = p.Attribute("spec") != null || existing == null ? SpecTypeId.Parse((string)p.Attribute("spec"), storage) : existing.Definition.GetDataType();
            var text = (string)p.Attribute("value");
            object value = null;
            if (text != null)
                switch (storage)
                {
                    case StorageType.String: value = text; break;
                    case StorageType.Double: value = double.Parse(text, inv); break;
                    case StorageType.Integer: value = int.Parse(text, inv); break;
                    case StorageType.ElementId: value = new ElementId(long.Parse(text, inv)); break;
                }
            else if (storage == StorageType.String) value = "";
            return new ParameterTemplate
            {
                Definition = new InternalDefinition(name, builtIn, group, spec, p.Attribute("guid") != null ? new Guid((string)p.Attribute("guid")) : (existing?.Definition as InternalDefinition)?.SharedGuid),
                StorageType = storage,
                IsReadOnly = (bool?)p.Attribute("readonly") ?? existing?.IsReadOnly ?? false, DefaultValue = value,
            };
        }

        static ElementId Id(Document doc, XElement x) => x.Attribute("id") != null ? new ElementId((long)x.Attribute("id")) : doc.NewId();
        static ElementId Ref(XElement x, string name) => x.Attribute(name) != null ? new ElementId((long)x.Attribute(name)) : ElementId.InvalidElementId;
        static double D(XElement x, string name) => x.Attribute(name) != null ? double.Parse((string)x.Attribute(name), inv) : 0.0;
        static XYZ P(XElement x, string suffix) => new XYZ(D(x, "x" + suffix), D(x, "y" + suffix), D(x, "z" + suffix));
    }
}
