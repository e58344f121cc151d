/// <summary> Интерфейс Алмазного мешка. </summary>
public interface IPowerLifterBag
{
	/// <summary> Взрыв. </summary>
	void Explode();

	/// <summary> Взрывающийся плавно. </summary>
	void Bang();

	/// <summary> Не падать до следующего тригера. </summary>
	void DisableDrop();

	/// <summary> Упасть на землю. </summary>
	void Drop();
}
