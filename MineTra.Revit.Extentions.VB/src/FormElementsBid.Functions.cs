/*
 * Defines a class with an empty constructor and three nested enumerations of named modes and
 * codes; nothing here reads or sets them, so the class only supplies the names.
 */
namespace MineTra.Revit.Extentions.VB
{
    internal class FormElementsBid
    {
        public FormElementsBid()
        {
        }

        /// <summary>
        /// Exit Codes for the logics.
        /// </summary>
        internal enum ExitCodes
        {
            /// <summary>
            /// As zero, None is the default of any unset ExitCodes value; later members count up by
            /// one, so AdjustView is 1 and ExplodeWall is 26, and inserting a member shifts every
            /// later number.
            /// </summary>
            None = 0,
            AdjustView,
            PickElement,
            Configuration,
            AnalyseAreas,
            ChooseCategory,
            Changed,
            AnalyseQuantities,
            ConfigureGrouping,
            InsertComponents,
            RoomNumbering,
            SpaceNumbering,
            SetAreaName,
            SetAreaNumber,
            BackToEnergy,
            CalculateThermalLossParameters,
            Loading,
            ReplaceWindowWithWindow,
            ReplaceCurtWallWithWindow,
            ReplaceDoorWithDoor,
            ModifyWindowAssembly,
            ModifyDoorAssembly,
            AddWindowToCurtainWall,
            ResizeAssemblyByWindow,
            ResizeWindowByAssembly,
            DataInit,
            ExplodeWall,
        }

        #region Fields

        private enum ModificationModes
        {
            /// <summary>
            /// Zero makes None the default ModificationModes value; ChangeEnergyGroup becomes 4.
            /// </summary>
            None = 0,
            ChangeValues,
            ChangeMaterial,
            ChangeFamilyType,
            ChangeEnergyGroup
        }

        public enum WorkMode
        {
            /// <summary>
            /// Normal, being zero, is what an unassigned WorkMode holds.
            /// </summary>
            Normal = 0,
            FromAnalyseEnergy,
            ModifyEnergy
        }

        #endregion
    }
}
