/// <summary> Насильная аланимент для принудительного сдвига текста. </summary>
public enum TextAlignmentEx
{
    /// <summary> Равнять текст по левой границе его локальной ширины (LEFT). </summary>
    Left,

    /// <summary> Равнять текст по средней точке его ширины (CENTER). </summary>
    Center,

    /// <summary> Равнять текст по правой границе его локальной ширины (RIGHT). </summary>
    Right,

    /// <summary> Равнять текст путем разведения букв до краев контейнера. </summary>
    Wide
}
