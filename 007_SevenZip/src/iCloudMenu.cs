/*
 * Builds the cloud-save panel over the left 55% of the screen. Awake sizes the backing sprite and
 * works out one scale for the texts and buttons from the camera, lays the children out as
 * fractions of the panel height, and rebuilds every mesh. Show and Hide turn the planes and the
 * four buttons on or off. A static instance is set in Awake.
 */
using UnityEngine;


public class iCloudMenu : MonoBehaviour {
	/// <summary>
	/// One button's sprite height, at the computed scale, is a tenth of the camera's view height.
	/// </summary>
	private const float BUTTONS_IN_SCREEN = 10.0f;

	public static iCloudMenu Instance { get; private set; }
	[SerializeField] private iCloudEnablerButton enablerButton;
	[SerializeField] private iCloudResetButton resetButton;
	[SerializeField] private iCloudCancelButton cancelButton;
	[SerializeField] private iCloudPushButton pushButton;
	[SerializeField] private exSpriteFont headText;
	[SerializeField] private exSpriteFont text;

	private exSprite sprite;
	private Camera cam;

	public bool Showed {
		get {
			return sprite.enabled;
		}
	}

	public void Hide() {
		enablerButton.Hide();
		resetButton.Hide();
		cancelButton.Hide();
		pushButton.Hide();

		foreach (exPlane plane in this.GetComponentsInChildren<exPlane>()) {
			plane.enabled = false;
		}
	}

	public void Show() {
		foreach (exPlane plane in this.GetComponentsInChildren<exPlane>()) {
			plane.enabled = true;
		}

		enablerButton.Show();
		resetButton.Show();
		cancelButton.Show();
		pushButton.Show();
	}

	private void Awake() {
		Instance = this;

		sprite = GetComponent<exSprite>();

		cam = Camera.allCameras[0];

		// Viewport x 0.275 is the centre of the left 55% of the screen. The panel sits 5 units in
		// front of the camera.
		transform.position = cam.ViewportToWorldPoint(new Vector3(0.275f, 0.5f, 5.0f));

		float width = cam.ViewportToWorldPoint(new Vector3(0.55f, 0.0f, 0.0f)).x - 
						cam.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, 0.0f)).x;
		// This is twice the world y of the viewport's top edge. It equals the view height only
		// when the camera is centred at y = 0.
		float height = cam.ViewportToWorldPoint(new Vector3(0.0f, 1.0f, 0.0f)).y * 2.0f;
		// The sprite is stretched 10 extra units in height past the computed height.
		sprite.scale = new Vector2(width / sprite.width, (height + BUTTONS_IN_SCREEN) / sprite.height);
		sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
    
		// For an orthographic size of 5 and a button sprite 100 high, the scale is 10 / (10 × 100)
		// = 0.01. The body text gets 60% of that.
		float scale = cam.orthographicSize * 2.0f / (BUTTONS_IN_SCREEN * enablerButton.SpriteHeigth);

		text.scale = new Vector2(scale, scale) * 0.6f;
		headText.scale = new Vector2(scale, scale);

		// Children are placed at fractions of the panel height, from +0.45 at the top to -0.4 at
		// the bottom. All of them sit 2 units in front of the panel.
		enablerButton.transform.localPosition = new Vector3(0.0f, height * -0.25f, -2.0f);
		resetButton.transform.localPosition = new Vector3(0.0f, height * 0.45f, -2.0f);
		cancelButton.transform.localPosition = new Vector3(0.0f, height * -0.4f, -2.0f);

		headText.transform.localPosition = new Vector3(0.0f, height * 0.3f, -2.0f);
		text.transform.localPosition = new Vector3(0.0f, height * 0.15f, -2.0f);
		// Text 
    
		headText.text = "Cloud";
		text.text = "SAVE or LOAD\nwith the Cloud";

		pushButton.transform.localPosition = new Vector3(0.0f, height * 0.05f, -2.0f);
		// The scale is set on the buttons before the mesh rebuild loop below, so the rebuilt
		// meshes use it.
		pushButton.SetScale(scale);
		enablerButton.SetScale(scale);
		resetButton.SetScale(scale);
		cancelButton.SetScale(scale);

		// Update meshes.
		exSprite[] sprites = GetComponentsInChildren<exSprite>();

		foreach (exSprite sprt in sprites) {
			sprt.ForceUpdateMesh(sprt.transform.GetComponent<MeshFilter>().sharedMesh);
		}

		exSpriteFont[] texts = GetComponentsInChildren<exSpriteFont>();

		foreach (exSpriteFont txt in texts) {
			txt.ForceUpdateMesh(txt.transform.GetComponent<MeshFilter>().sharedMesh);
		}
	}
}
