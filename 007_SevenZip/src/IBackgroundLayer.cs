/// <summary>
/// Implementers get both the absolute offset and the step since the previous update.
/// </summary>
public interface IBackgroundLayer
{
	/// <summary> Отправление данных о смещении игрока с центра сцены для рендеринга. </summary>
	/// <param name="dx"> Смещение относительно начала координат. </param>
	/// <param name="px"> Смещение относительно предыдущей точки. </param>
	void UpdateLayer(float dx, float px);
}
