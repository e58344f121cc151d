/// <summary> Интерфейс для получения оповещений от сцены об отправке агтриба из дополнительных анимаций. </summary>
public interface IAnimEventListener
{
	/// <summary>
	/// AnimEvent takes an event name, while AnimCycleEvent takes an animation name.
	/// </summary>
	void AnimEvent(string eventName, ModelSheme mdScheme);
	void AnimCycleEvent(string animName, ModelSheme mdScheme);
}
