/// <summary>
/// Main menu button contract: show, hide, scale and set a badge value.
/// </summary>
public interface IMainMenuButton
{
	void Show();
	void Hide();
	void SetScale(float scale);
	void SetBadgeValue(float f);
}
