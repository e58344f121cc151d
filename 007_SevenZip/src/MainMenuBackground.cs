/*
 * Fits the menu background to the camera and controls which menu buttons are shown. Awake scales
 * the sprite to the camera's height, passes half that scale to every child button that has the
 * menu-button interface, and then hides everything. OnShow and OnHide turn the children, their
 * listener registration, the cloud menu and the background animation on or off. The static
 * instance is only valid between Awake and OnDestroy.
 */
using UnityEngine;

/// <summary>
/// The main menu background.
/// </summary>
public class MainMenuBackground : MenuScreen {
	public const float MAIN_MENU_BUTTON_SCALER = 1.25f;
	public const float MAIN_MENU_BUTTON_SCALER_X = 2.0f;
	private static MenuScreen instance;

	private exSprite sprite;

	[SerializeField] private MainMenuMusicButton musicButton;
	[SerializeField] private MainMenuSoundButton soundButton;
	[SerializeField] private MainMenuConfigButton configButton;
	[SerializeField] private MainMenuMarketButton marketButton;
	[SerializeField] private MainMenuHighscoresButton highscoreButton;
	[SerializeField] private MainMenuAchieveButton achieveButton;
	[SerializeField] private MainMenuFacebookButton facebookButton;
	[SerializeField] private MainMenuInfoButton infoButton;
	[SerializeField] private MainMenuShowMoreButton moreButton;
    [SerializeField] private MainMenuAchivmentsButton achivmentsButton;

	[SerializeField] private MenuBgAnim anim;

	public static MenuScreen GetInstance() {
		return instance;
	}

	private void Awake () {
		instance = this;

		sprite = GetComponent<exSprite>();

		Camera cam = GameObject.FindGameObjectWithTag("UI_Camera").camera;

		// The scale makes the sprite fill the camera's vertical view. For an orthographic size of
		// 5 and a sprite 500 high, the scale is 10 / 500 = 0.02.
		float scale = (2 * cam.orthographicSize) / sprite.height;
		sprite.scale = new Vector2(scale, scale);

		// Scale buttons.
		BoxButton[] buts = GetComponentsInChildren<BoxButton>();

		foreach (BoxButton button in buts) {
			if (button is IMainMenuButton) {
				(button as IMainMenuButton).SetScale(scale * 0.5f);
			}
		}

		// The menu starts hidden. Passing false sends the gcControl flag to the animation as false
		// here, while the public OnHide passes true.
		OnHide(false);
	}

	public override void OnShow () {
		MainMenuStats.LastLevelPack = -1;

		sprite.enabled = true;

		// The children are switched on before the search below, because GetComponentsInChildren
		// without arguments skips inactive objects.
		gameObject.SetActiveRecursively(true);

		BoxButton[] buts = GetComponentsInChildren<BoxButton>();

		foreach (BoxButton button in buts) {
			if (button is IMainMenuButton) {
				(button as IMainMenuButton).Show();
			}
		}

		if (anim != null) {
			anim.OnShow();
		}
		else {
			Debug.LogWarning("Persey is null");
		}
	}

	public override void OnHide () {
		OnHide(true);
	}

	public void OnHide(bool gcControl) {
		// Buttons are taken off the listener before the deactivation below, while they can still
		// be found.
		BoxButton[] buts = GetComponentsInChildren<BoxButton>();
		
		foreach (BoxButton button in buts) {
			if (button is IMainMenuButton) {
				(button as IMainMenuButton).Hide();
			}
		}

		sprite.enabled = false;

		gameObject.SetActiveRecursively(false);

		// The whole tree is switched off, then only this object is switched back on. Its children
		// stay off, but the object itself still takes calls.
		gameObject.active = true;

		iCloudMenu.Instance.Hide();

		if (anim != null) {
			anim.OnHide(gcControl);
		}
		else {
			Debug.LogWarning("Persey is null");
		}
		
	}

	private void OnDestroy() {
		instance = null;
	}
}
