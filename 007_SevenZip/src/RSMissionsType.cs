/// <summary>
/// Mission display contexts: ResultScreen and Pause, valued 0 and 1.
/// </summary>
public enum RSMissionsType
{
    ResultScreen,

    Pause
}
