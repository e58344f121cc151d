/// <summary>
/// Icon kinds for game entities and achievements; declaration order sets the implicit values, so
/// inserting a member shifts every later number.
/// </summary>
public enum IconType
{
    Runners,

    Barriers,

    Sheeps,

    PowerLifters,

    Ropers,

    /// <summary> Behemoth </summary>
    BullMans,

    Combo,

    Cloak,

    Coin,

    Death,

    HermesFight,

    HermesRun,

    NoCoin,

    OffGround,

    SheepCombo,

    SheepRider,

    Hades,

    Record,

    Pit,

    Time,

    HappySheep,

    Icarus,

    QuickStart
}
