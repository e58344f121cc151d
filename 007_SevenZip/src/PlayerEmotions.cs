/// <summary>
/// NONE is last (8), so default(PlayerEmotions) is HAPPY, not NONE.
/// </summary>
public enum PlayerEmotions
{
	HAPPY,      //радость
	SUSPICIOUS, //подозрение
	SCARY,      //испуг
	HYSTERIC,   //истерика
	ANGRY,      //злость
	ONSHEEP,    //на овце
	ONBULL,     //на быке
	BATTLE,     //в схватке
	NONE,       //обнулить эмоции
}
