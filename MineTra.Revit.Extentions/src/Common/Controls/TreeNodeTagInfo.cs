/*
 * Bundles a Revit category id, type id, optional family id and preview bitmap into one mutable
 * object, each readable and replaceable through a property.
 */
using Autodesk.Revit.DB;
using System.Drawing;

namespace MineTra.Revit.Extentions.Common.Controls
{
    public class TreeNodeTagInfo
    {
        private ElementId _categoryId;
        private Bitmap _previewImage;
        private ElementId _typeId;
        private ElementId _familyId;
        /// <summary>
        /// Neither constructor sets this flag, so it starts false even when the image passed in is
        /// null.
        /// </summary>
        public bool NoImage { get; set; }
        /// <summary>
        /// Leaves FamilyId null, so callers of this overload must check FamilyId or assign it later
        /// through the property.
        /// </summary>
        public TreeNodeTagInfo(ElementId catId, ElementId typeId, Bitmap image)
        {
            _categoryId = catId;
            _typeId = typeId;
            _previewImage = image;
        }
        /// <summary>
        /// Also records the family id; note the family argument comes before the type argument.
        /// </summary>
        public TreeNodeTagInfo(ElementId catId, ElementId famId, ElementId typeId, Bitmap image)
        {
            _categoryId = catId;
            _typeId = typeId;
            _familyId = famId;
            _previewImage = image;
        }

        public ElementId TypeId
        {
            get
            {
                return _typeId;
            }
            set
            {
                _typeId = value;
            }
        }

        public ElementId FamilyId
        {
            get
            {
                return _familyId;
            }
            set
            {
                _familyId = value;
            }
        }

        public Bitmap PreviewImage
        {
            get
            {
                return _previewImage;
            }
            set
            {
                _previewImage = value;
            }
        }

        public ElementId CategoryId
        {
            get
            {
                return _categoryId;
            }
            set
            {
                _categoryId = value;
            }
        }
    }
}
