/// <summary> Тип окончания забега. </summary>
public enum RunEndType 
{
	/// <summary> Игрок умер. </summary>
	Death,

	/// <summary> Нажата крстоська. </summary>
	Retry,

	/// <summary> Выход из забега. </summary>
	Quit
}
