/*
 * Runs the settings button, which opens and closes a set of MainMeniInterpolator buttons. Awake
 * lines the button and its sub-buttons up on the same x, measured from the right edge of the
 * camera. Click toggles them without scaling. Update turns this button by the progress of the
 * second sub-button, while the plate behind it is turned back the other way.
 */
using UnityEngine;

public class MainMenuConfigButton : BoxButton, IMainMenuButton {

	[SerializeField]
	private exSprite plate;
	[SerializeField]
	private MainMeniInterpolator[] buttons;
	private bool opened = false;

	public void Show() {
		BoxButtonListener.GetInstance().AddButton(this, 2);
		GetComponent<exSprite>().enabled = true;
		transform.GetChild(0).GetComponent<exSprite>().enabled = true;

	}

	public void Hide() {
		BoxButtonListener.GetInstance().RemoveButton(this);
		GetComponent<exSprite>().enabled = false;
		transform.GetChild(0).GetComponent<exSprite>().enabled = false;
	}

	public void SetScale(float scale) {
		Vector2 sc = new Vector2(scale, scale);
		// The main sprite gets 1.1 times the scale, and its first child gets 1.2 times. Each mesh
		// is rebuilt right after its scale changes.
		GetComponent<exSprite>().scale = sc * 1.1f;
		GetComponent<exSprite>().ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
		transform.GetChild(0).GetComponent<exSprite>().scale = sc * 1.2f;
		transform.GetChild(0).GetComponent<exSprite>().ForceUpdateMesh(transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh); 

		// The hit box comes from the plate and the shared scaler. For a plate 100 wide and scale
		// 0.02, the width is 100 × 0.02 × 1.3 × 1.25 = 3.25, and offset_x is -1.625.
		width = plate.width * scale * 1.3f * MainMenuBackground.MAIN_MENU_BUTTON_SCALER;
		offset_x = width / -2.0f;
		height = plate.height * scale * 1.2f * MainMenuBackground.MAIN_MENU_BUTTON_SCALER;
		offset_y = height / -2.0f;
	}

	public void SetBadgeValue(float f) {
		
	}

	public override void Down() {
		transform.localScale = Vector3.one * 1.1f;
	}
	
	public override void Click() {
		Out();

		opened = !opened;
		
		foreach (MainMeniInterpolator button in buttons) {
				if (opened) {
					// Passing false sets each sub-button to full size at once, so only its
					// position animates.
					button.Show(false);
				} else {
					button.Hide(false);
				}
		}
	}
	
	public override void Out() {
		transform.localScale = Vector3.one;
	}
	
	private void Awake() {

		Camera cam = Camera.allCameras[ 0 ];
		float screenWidth = cam.orthographicSize * cam.aspect;
		// orthographicSize × aspect is half the visible width. For size 5 and aspect 1.5, that is
		// 7.5, so the x is 1.8.
		float offset = screenWidth - 5.7f;
		
		Vector3 localPos = transform.localPosition;
		localPos.x = offset;
		transform.localPosition = localPos;

		foreach(MainMeniInterpolator interp in buttons) {
			localPos = interp.transform.localPosition;
			localPos.x = offset;
			interp.transform.localPosition = localPos;
		}
	}

	private void Update() {
		// buttons[1] is read, so the array must hold at least two entries.
		float progess = buttons[1].Interpol;

		transform.rotation = MathUtil.Lerp(Quaternion2DHelper.RotationWithDegrees(0),
		                                               Quaternion2DHelper.RotationWithDegrees(180), progess/2);
		plate.transform.localRotation = Quaternion.Inverse(transform.rotation);
	}
}
