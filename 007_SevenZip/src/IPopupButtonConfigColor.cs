using UnityEngine;

/// <summary>
/// Extends the id contract with a color, so any color config is also an id config.
/// </summary>
public interface IPopupButtonConfigColor : IPopupButtonConfig
{
	/// <summary> Вернуть текущий цвет кнопки. </summary>
    Color GetColor();
}
