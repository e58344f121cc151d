/// <summary>
/// Activated and Deactivated follow distance, while Showed and Hided follow visibility on screen.
/// </summary>
public enum MapItemEvent
{
	/// <summary> Станция активировалась. </summary>
	Activated,
	/// <summary> Станция дезактивировалась (уже далеко позади). </summary>
	Deactivated,
	/// <summary> Пройденное расстояние изменилось. </summary>
	DistanceChanged,

	/// <summary> Станция начала появляться на экране. </summary>
	Showed,
	/// <summary> Станция скрылась с экрана. </summary>
	Hided,
}
