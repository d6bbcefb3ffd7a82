/*
 * Holds placement data for one Revit element as a mutable record: its id, insertion point, host,
 * facing and hand orientation vectors, and a rotation value, with each property reading and
 * writing its field directly.
 */
using Autodesk.Revit.DB;

namespace MineTra.Revit.Extentions.Forms
{
	public class SelectedElementsInfo
	{
		private ElementId _id;
		private XYZ _insertionPoint;
		private Element _host;
		private XYZ _facingOrientation;
		private XYZ _handOrientation;
		private double _rotation;

		public XYZ HandOrientation
		{
			get { return _handOrientation; }
			set { _handOrientation = value; }
		}

		public XYZ FacingOrientation
		{
			get { return _facingOrientation; }
			set { _facingOrientation = value; }
		}

		public double Rotation
		{
			get { return _rotation; }
			set { _rotation = value; }
		}

		public Element Host
		{
			get { return _host; }
			set { _host = value; }
		}

		/// <summary>
		/// Leaves facing and hand orientation null and rotation at 0, so callers that read them
		/// must handle those defaults.
		/// </summary>
		public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host)
		{
			_id = id;
			_insertionPoint = insertionPoint;
			_host = host;
		}

		/// <summary>
		/// Stores each argument as given, with no null or range checks.
		/// </summary>
		public SelectedElementsInfo(ElementId id, XYZ insertionPoint, Element host, XYZ facing, double rotation, XYZ handOrientation)
		{
			_id = id;
			_insertionPoint = insertionPoint;
			_host = host;
			_facingOrientation = facing;
			_rotation = rotation;
			_handOrientation = handOrientation;
		}

		public XYZ InsertionPoint
		{
			get { return _insertionPoint; }
			set { _insertionPoint = value; }
		}

		public ElementId Id
		{
			get { return _id; }
			set { _id = value; }
		}
	}
}
