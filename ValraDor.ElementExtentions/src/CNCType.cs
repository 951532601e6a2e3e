/*
 * Declares CncType, an enum whose members take implicit integer values counting up from zero in
 * the listed order.
 */
namespace ValraDor.ElementExtentions.StorageClasses.CNC.DataClasses;

public enum CncType
{
    Metroll,
    Howick,
    SimpleLog,
    HowickMetroll,
    HowickMetrollLog,
    /// <summary>
    /// None is not the default: default(CncType) and unset fields hold 0, which is Metroll, while
    /// None is 5.
    /// </summary>
    None,
    PinacleX5,
    HundeggerSC1,
    HundeggerBvx21,
    RandekCutSawSPL728,
    BTLX,
    WUP,
    CDT4,
    BTL,
    BtlCltPanels,
    MetCon,
    ScotSim,
    HowickV2,
    RoyalAMS_XL206,
    BvxCltPanels,
    Pinnacle,
    EasyFrameEstiFrame,
    SpidaCncMachine,
    KnudsonKfsT1420,
    MiTekEhxIN4HornetSaw,
    Arkitech,
    EasyFrameEzx,
    HowickPyroEn1090Revit2026
}
