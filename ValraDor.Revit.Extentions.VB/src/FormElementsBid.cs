/*
 * Declares three nested enumerations that give named integer codes for a form's exit results,
 * modification modes and work modes, with no logic of their own.
 */
namespace ValraDor.Revit.Extentions.VB;
internal class FormElementsBid
{
    /// <summary>
    /// Each value is set explicitly, from 0 to 26 with no gaps or repeats, so an integer in that
    /// range casts back to exactly one member.
    /// </summary>
    internal enum ExitCodes
    {
        None = 0,
        AdjustView = 1,
        PickElement = 2,
        Configuration = 3,
        AnalyseAreas = 4,
        ChooseCategory = 5,
        Changed = 6,
        AnalyseQuantities = 7,
        ConfigureGrouping = 8,
        InsertComponents = 9,
        RoomNumbering = 10,
        SpaceNumbering = 11,
        SetAreaName = 12,
        SetAreaNumber = 13,
        BackToEnergy = 14,
        CalculateThermalLossParameters = 15,
        Loading = 16,
        ReplaceWindowWithWindow = 17,
        ReplaceCurtWallWithWindow = 18,
        ReplaceDoorWithDoor = 19,
        ModifyWindowAssembly = 20,
        ModifyDoorAssembly = 21,
        AddWindowToCurtainWall = 22,
        ResizeAssemblyByWindow = 23,
        ResizeWindowByAssembly = 24,
        DataInit = 25,
        ExplodeWall = 26
    }

    private enum ModificationModes
    {
        None = 0,
        ChangeValues = 1,
        ChangeMaterial = 2,
        ChangeFamilyType = 3,
        ChangeEnergyGroup = 4
    }

    /// <summary>
    /// Values are implicit (Normal 0, FromAnalyseEnergy 1, ModifyEnergy 2), so inserting a member
    /// shifts every later number.
    /// </summary>
    public enum WorkMode
    {
        Normal,
        FromAnalyseEnergy,
        ModifyEnergy
    }
}
