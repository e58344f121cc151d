/// <summary>
/// Glory ranks Master1 to Master20, whose values rise unevenly from 0 to 130, so a value is not a
/// rank index; Master3 is 3, not 2.
/// </summary>
public enum GloryRank
{
    Master1 = 0,

    Master2 = 1,

    Master3 = 3,

    Master4 = 5,

    Master5 = 10,

    Master6 = 15,

    Master7 = 20,

    Master8 = 25,

    Master9 = 30,

    Master10 = 36,

    Master11 = 43,

    Master12 = 51,

    Master13 = 60,

    Master14 = 70,

    Master15 = 80,

    Master16 = 90,

    Master17 = 100,

    Master18 = 110,

    Master19 = 120,

    Master20 = 130
}
