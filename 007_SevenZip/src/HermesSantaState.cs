/// <summary>
/// Fly is 0, so an unset value starts in the waiting-in-the-sky state.
/// </summary>
public enum HermesSantaState
{
	/// <summary> Вечно летящий в небе и выжидающий Гермес. </summary>
	Fly,
	
	/// <summary> Подлетает на игроком. </summary>
	Charge,
	
	/// <summary> Игрок обогнал Гермеса. </summary>
	Pursuit,
	
	/// <summary> Игрок и Гермес схватились. </summary>
	Fight,
	
	/// <summary> Летит дальше после неуспешной атаки на игрока. </summary>
	FlyAway,
	
	/// <summary> Скрыт. </summary>
	Hide
}
