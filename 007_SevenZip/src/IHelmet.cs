/// <summary> Интерфейс для шлемов, падающих на землю. </summary>
public interface IHelmet
{
	/// <summary>
	/// Two separate callbacks: one for touching the ground and one for remaining on it.
	/// </summary>
	void LandGround();
	void OnStayGround();
}
