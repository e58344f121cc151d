/// <summary> Различные состояния результат-скрина. </summary>
public enum ResultScreenState
{
    /// <summary>
    /// Hide is 0, so an unset value keeps the result screen hidden.
    /// </summary>
    Hide,

    ShowResultScreen,

    ShowMissions,

    ShowLeaderBoard
}
