/// <summary>
/// Tutorial kinds with explicit values zero through four, Jump first.
/// </summary>
public enum GameTutorialType
{
    Jump = 0,

    JumpOn = 1,

    Market = 2,

    Battle = 3,

    Hide = 4
}
