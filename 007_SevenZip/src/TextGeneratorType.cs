/// <summary> Типы шрифтов (для динамических шрифтов). </summary>
public enum TextGeneratorType
{
	/// <summary> Стандартный шрифт. </summary>
	Default,

	/// <summary> Шрифт, используемый в основном при открытии игры. </summary>
	Rockwell
}
