// Part of the plain in-memory stand-in of the Revit API (called members only).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    /// <summary>An element of a document: id, category, type, level, location and parameters.</summary>
    public partial class Element
    {
        string name;
        ElementId typeId = ElementId.InvalidElementId;
        Location location;
        internal readonly List<Parameter> parameters = new List<Parameter>();

        internal Element(Document document, ElementId id, string uniqueId)
        {
            Document = document;
            Id = id;
            UniqueId = uniqueId ?? Guid.NewGuid().ToString() + "-" + id.Value.ToString("x8");
        }

        public Document Document { get; }
        public ElementId Id { get; }
        public string UniqueId { get; }
        public Category Category { get; internal set; }
        public ElementId LevelId { get; internal set; } = ElementId.InvalidElementId;
        public bool IsValidObject => Document.GetElement(Id) == this;
        public virtual bool IsElementType => false;

        /// <summary>The element's own name, else (instances) the name of its type.</summary>
        public string Name
        {
            get => name ?? Document.GetElement(typeId)?.Name ?? "";
            set
            {
                // Only blank names are rejected here; Revit also throws ArgumentException for a
                // name with prohibited characters such as braces or brackets, or for a level, view
                // or type name already in use.
                if (string.IsNullOrWhiteSpace(value)) throw new ArgumentException("The name cannot be empty.");
                var old = name;
                Document.RecordChange(this, ChangeKind.Modified, () => name = old);
                name = value;
            }
        }

        internal void InitName(string value) => name = value;
        internal void InitTypeId(ElementId value) => typeId = value ?? ElementId.InvalidElementId;

        public Location Location
        {
            get => location;
            internal set { location = value; if (value != null) value.Owner = this; }
        }

        public ElementId GetTypeId() => typeId;

        /// <summary>Gives the element another type of the same category; returns the element's id.</summary>
        public ElementId ChangeTypeId(ElementId newTypeId)
        {
            if (!(Document.GetElement(newTypeId) is ElementType type) || type.Category?.Id != Category?.Id)
                throw new ArgumentException("The type is not valid for this element.");
            var old = typeId;
            Document.RecordChange(this, ChangeKind.Modified, () => typeId = old);
            typeId = newTypeId;
            return Id;
        }

        public ParameterSet Parameters => new ParameterSet(parameters);
        public IList<Parameter> GetOrderedParameters() => parameters.ToList();
        public Parameter get_Parameter(BuiltInParameter parameterId) =>
            parameterId == BuiltInParameter.INVALID ? null : parameters.FirstOrDefault(p => p.Id.Value == (long)parameterId);
        public Parameter LookupParameter(string name) => parameters.FirstOrDefault(p => p.Definition.Name == name);

        public static ChangeType GetChangeTypeAny() => new ChangeType(null);
        public static ChangeType GetChangeTypeElementDeletion() => new ChangeType(ChangeKind.Deleted);

        /// <summary>Adds (or replaces) a stored parameter made from the template.</summary>
        internal void AddParameter(ParameterTemplate t)
        {
            var id = t.Definition.BuiltInParameter != BuiltInParameter.INVALID ? new ElementId(t.Definition.BuiltInParameter) : Document.GetParameterId(t.Definition.Name);
            Replace(new Parameter(this, t.Definition, id, t.StorageType, t.IsReadOnly, t.DefaultValue));
        }

        /// <summary>Adds (or replaces) a read-only parameter whose value the element computes.</summary>
        internal void AddComputed(string name, BuiltInParameter builtIn, StorageType storageType, Func<object> value, Func<string> display = null,
            BuiltInParameterGroup group = BuiltInParameterGroup.PG_IDENTITY_DATA, ForgeTypeId spec = null) =>
            Replace(new Parameter(this, new InternalDefinition(name, builtIn, group, spec ?? SpecTypeId.Parse(null, storageType)), storageType, value, display));

        void Replace(Parameter p)
        {
            parameters.RemoveAll(x => x.Id == p.Id);
            parameters.Add(p);
        }

        /// <summary>The read-only parameters every element of this kind has (category, type, level...).</summary>
        internal virtual void AddBuiltInParameters()
        {
            if (Category != null)
                AddComputed("Category", BuiltInParameter.ELEM_CATEGORY_PARAM, StorageType.ElementId, () => Category.Id, () => Category.Name);
            if (typeId != ElementId.InvalidElementId)
            {
                ElementType Type() => Document.GetElement(typeId) as ElementType;
                AddComputed("Type", BuiltInParameter.ELEM_TYPE_PARAM, StorageType.ElementId, () => typeId, () => Type()?.Name);
                AddComputed("Family", BuiltInParameter.ELEM_FAMILY_PARAM, StorageType.ElementId, () => typeId, () => Type()?.FamilyName);
                AddComputed("Family and Type", BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM, StorageType.ElementId, () => typeId, () => Type()?.FamilyName + ": " + Type()?.Name);
            }
            if (LevelId != ElementId.InvalidElementId)
                AddComputed(this is Wall ? "Base Constraint" : "Level", this is Wall ? BuiltInParameter.WALL_BASE_CONSTRAINT : BuiltInParameter.FAMILY_LEVEL_PARAM,
                    StorageType.ElementId, () => LevelId);
        }
    }

    /// <summary>Base of element types (family symbols and system types).</summary>
    public partial class ElementType : Element
    {
        internal ElementType(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }
        internal string SystemFamilyName { get; set; }
        public override bool IsElementType => true;
        public virtual string FamilyName => SystemFamilyName;

        internal override void AddBuiltInParameters()
        {
            base.AddBuiltInParameters();
            AddComputed("Type Name", BuiltInParameter.SYMBOL_NAME_PARAM, StorageType.String, () => Name);
            AddComputed("Family Name", BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM, StorageType.String, () => FamilyName);
        }
    }

    /// <summary>A loadable family.</summary>
    public partial class Family : Element
    {
        internal Family(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }
        public ISet<ElementId> GetFamilySymbolIds() =>
            new HashSet<ElementId>(Document.Elements.OfType<FamilySymbol>().Where(s => s.FamilyId == Id).Select(s => s.Id));
    }

    /// <summary>A type of a loadable family.</summary>
    public partial class FamilySymbol : ElementType
    {
        internal FamilySymbol(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }
        internal ElementId FamilyId { get; set; }
        public Family Family => Document.GetElement(FamilyId) as Family;
        public override string FamilyName => Family?.Name;
        public bool IsActive { get; private set; }
        /// <summary>
        /// Sets the flag without needing an open transaction and without a rollback record, so a
        /// rolled-back transaction leaves the symbol active; Revit's FamilySymbol.Activate needs a
        /// modifiable document.
        /// </summary>
        public void Activate() => IsActive = true;
    }

    /// <summary>A placed instance of a family type; may be hosted or nested in another instance.</summary>
    public partial class FamilyInstance : Element
    {
        internal FamilyInstance(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }
        internal ElementId HostId { get; set; } = ElementId.InvalidElementId;
        internal ElementId SuperComponentId { get; set; } = ElementId.InvalidElementId;

        public FamilySymbol Symbol
        {
            get => Document.GetElement(GetTypeId()) as FamilySymbol;
            set => ChangeTypeId(value.Id);
        }
        public Element Host => Document.GetElement(HostId);
        public Element SuperComponent => Document.GetElement(SuperComponentId);

        /// <summary>
        /// Both orientations come only from the location rotation, so a mirrored or flipped
        /// instance reports the same vectors as an unflipped one, unlike Revit, where flipping or
        /// mirroring reverses them.
        /// </summary>
        double Rotation => (Location as LocationPoint)?.Rotation ?? 0;
        public XYZ HandOrientation => XYZ.RotateAboutZ(XYZ.BasisX, Rotation);
        public XYZ FacingOrientation => XYZ.RotateAboutZ(XYZ.BasisY, Rotation);
    }

    /// <summary>A level.</summary>
    public partial class Level : Element
    {
        internal Level(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }
        /// <summary>
        /// Settable only inside this stub, whereas Revit's Level.Elevation has a public setter.
        /// </summary>
        public double Elevation { get; internal set; }

        internal override void AddBuiltInParameters()
        {
            base.AddBuiltInParameters();
            AddComputed("Elevation", BuiltInParameter.LEVEL_ELEV, StorageType.Double, () => Elevation);
        }
    }

    /// <summary>A grid line.</summary>
    public partial class Grid : Element
    {
        internal Grid(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }
        public Curve Curve { get; internal set; }
    }

    /// <summary>A wall along its location line.</summary>
    public partial class Wall : Element
    {
        internal Wall(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }

        internal override void AddBuiltInParameters()
        {
            base.AddBuiltInParameters();
            Curve Curve() => ((LocationCurve)Location).Curve;
            // Length is the straight distance between the curve's two end points, so an arc wall
            // gets its chord rather than the arc length Revit reports.
            AddComputed("Length", BuiltInParameter.CURVE_ELEM_LENGTH, StorageType.Double, () => (Curve().GetEndPoint(1) - Curve().GetEndPoint(0)).Length,
                null, BuiltInParameterGroup.PG_CONSTRAINTS, SpecTypeId.Length);
        }
    }

    /// <summary>Kinds of views.</summary>
    public enum ViewType { FloorPlan = 1, ThreeD = 4, Schedule = 5, AreaPlan = 116 }

    /// <summary>A view; a plan view has the level it shows.</summary>
    public partial class View : Element
    {
        internal View(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }
        public ViewType ViewType { get; internal set; }
        public Level GenLevel => Document.GetElement(LevelId) as Level;
    }

    /// <summary>A plan view (floor, ceiling or area plan) of a level.</summary>
    public partial class ViewPlan : View
    {
        internal ViewPlan(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }
    }

    /// <summary>The plane sketched curves lie in.</summary>
    public partial class SketchPlane : Element
    {
        SketchPlane(Document document, ElementId id) : base(document, id, null) { }

        /// <summary>
        /// The plane argument is ignored and the sketch plane keeps no geometry, whereas a Revit
        /// sketch plane stores the plane it was created from.
        /// </summary>
        public static SketchPlane Create(Document document, Plane plane)
        {
            var sketchPlane = new SketchPlane(document, document.NewId());
            document.AddNew(sketchPlane);
            return sketchPlane;
        }
    }

    /// <summary>A model line, such as an area boundary line.</summary>
    public partial class ModelCurve : Element
    {
        internal ModelCurve(Document document, ElementId id) : base(document, id, null) { }
        internal ElementId ViewId;
    }

    /// <summary>A schedule view.</summary>
    public partial class ViewSchedule : View
    {
        internal ViewSchedule(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { ViewType = ViewType.Schedule; }
    }

    /// <summary>Base of rooms and areas.</summary>
    public partial class SpatialElement : Element
    {
        internal SpatialElement(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }
        /// <summary>
        /// Boundaries here are point loops only, so GetBoundarySegments ignores its options and
        /// gives straight lines between consecutive points, whereas Revit returns the real boundary
        /// curves, arcs included.
        /// </summary>
        internal readonly List<IList<XYZ>> loops = new List<IList<XYZ>>();

        /// <summary>One list of straight segments per boundary loop.</summary>
        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options) =>
            loops.Select(l => (IList<BoundarySegment>)l.Select((p, i) => new BoundarySegment(Line.CreateBound(p, l[(i + 1) % l.Count]))).ToList()).ToList();

        /// <summary>Area enclosed by the loops (the first loop minus the others), square feet.</summary>
        public double Area => loops.Select((l, i) => (i == 0 ? 1 : -1) * Math.Abs(l.Select((p, k) => p.X * l[(k + 1) % l.Count].Y - l[(k + 1) % l.Count].X * p.Y).Sum() / 2)).Sum();

        internal override void AddBuiltInParameters()
        {
            base.AddBuiltInParameters();
            AddComputed("Area", BuiltInParameter.ROOM_AREA, StorageType.Double, () => Area, null, BuiltInParameterGroup.PG_DIMENSIONS, SpecTypeId.Area);
        }
    }

    /// <summary>An area (of an area plan).</summary>
    public partial class Area : SpatialElement
    {
        internal Area(Document document, ElementId id, string uniqueId) : base(document, id, uniqueId) { }
    }

    /// <summary>Options for reading boundaries of spatial elements.</summary>
    public partial class SpatialElementBoundaryOptions { }

    /// <summary>One segment of a boundary loop.</summary>
    public partial class BoundarySegment
    {
        readonly Curve curve;
        internal BoundarySegment(Curve curve) { this.curve = curve; }
        public Curve GetCurve() => curve;
    }

    /// <summary>Where an element is.</summary>
    public abstract partial class Location
    {
        internal Element Owner { get; set; }

        protected void Record(Action undo) => Owner?.Document.RecordChange(Owner, ChangeKind.Modified, undo);
    }

    /// <summary>A point location with a rotation about Z.</summary>
    public partial class LocationPoint : Location
    {
        XYZ point;
        double rotation;
        internal LocationPoint(XYZ point, double rotation) { this.point = point; this.rotation = rotation; }

        public XYZ Point
        {
            get => point;
            set { var old = point; Record(() => point = old); point = value; }
        }
        public double Rotation => rotation;

        /// <summary>Rotates about a vertical axis through the given line's origin.</summary>
        public bool Rotate(Line axis, double angle)
        {
            if (!axis.Direction.IsAlmostEqualTo(XYZ.BasisZ, 1e-9) && !axis.Direction.IsAlmostEqualTo(-XYZ.BasisZ, 1e-9)) return false;
            var a = axis.Direction.Z > 0 ? angle : -angle;
            var oldPoint = point; var oldRotation = rotation;
            Record(() => { point = oldPoint; rotation = oldRotation; });
            point = XYZ.RotateAboutZ(point - axis.Origin, a) + axis.Origin;
            rotation += a;
            return true;
        }
    }

    /// <summary>A curve location (walls, lines).</summary>
    public partial class LocationCurve : Location
    {
        Curve curve;
        internal LocationCurve(Curve curve) { this.curve = curve; }

        public Curve Curve
        {
            get => curve;
            set { var old = curve; Record(() => curve = old); curve = value; }
        }
    }
}
