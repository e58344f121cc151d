/*
 * Runs the corner button that opens an external SDK window. It is placed on screen from the screen
 * size, and animated in by an Interpolator that is assigned, found or added. Start registers it
 * with the shared button listener, moves it off to its start point and starts the delayed slide.
 * Down and Out swap between the pushed and normal atlas sprites and change the press scale. Click
 * first puts the button back to normal, then opens the window.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Corner button that opens the Sollenex window and slides in 1.5 seconds after start.
/// </summary>
public class MainMenuAchieveButton : BoxButton, IMainMenuButton {
	private const string PUSHED = "sollenex_pushed";
	private const string NORMAL = "sollenex";

	private exSprite sprite;
	[SerializeField] private Transform fButton;


	[SerializeField] private Interpolator animator;
	private Vector3 startPosition;
	private Vector3 targetPosition;

	public void Show() {
		BoxButtonListener.GetInstance().AddButton(this, 0);

		// The size follows the sprite scale of the assigned fButton, not the value the background
		// passes in.
		SetScale(fButton.GetComponent<exSprite>().scale.x);
	}
	
	public void Hide() {
		BoxButtonListener.GetInstance().RemoveButton(this);
	}

	public void SetScale(float scale) {
		// The icon is drawn at 90% of the given scale, and its first child at 125% of that. The
		// hit box is twice the child's width and 1.25 times its height. For scale 1 and a child
		// 100 wide, the width is 180 and offset_x is -90, so the box is centred on the button.
		scale *= 0.9f;
		Vector2 sc = new Vector2(scale, scale);
		GetComponent<exSprite>().scale = sc;
		transform.GetChild(0).GetComponent<exSprite>().scale = sc * 1.25f;

		// Every child sprite has its mesh rebuilt so the new scale shows up.
		foreach(exSprite sprtie in transform.GetComponentsInChildren<exSprite>()) {
			sprtie.ForceUpdateMesh(sprtie.transform.GetComponent<MeshFilter>().sharedMesh);
		}

		width = transform.GetChild(0).GetComponent<exSprite>().width * scale * 2.0f;
		offset_x = width / -2.0f;
		height = transform.GetChild(0).GetComponent<exSprite>().height * scale * 1.25f;
		offset_y = height / -2.0f;
	}

	public void SetBadgeValue(float f) {

	}
	
	public override void Down() {
		transform.localScale = Vector3.one * 1.1f;
		
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(PUSHED), false);
	}
	
	public override void Click() {
		Out();

		// Any exception from the Sollenex SDK is swallowed so that a press never breaks the
		// menu.
		try {
			SollenexSDK.Instance.OpenWindow();
		}
		catch {
		}
	}
	
	public override void Out() {
		transform.localScale = Vector3.one;
		
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(NORMAL), false);
	}
	
	private void Awake() {
		sprite = transform.GetComponent<exSprite>();

		// The button is pinned at 7% of the screen width and 30% of the screen height, converted
		// to world space. Its scene z is kept.
		Vector3 pos = Camera.allCameras[0].ScreenToWorldPoint(new Vector3(Screen.width * 0.07f, Screen.height * 0.3f));
		Vector3 oldPos = transform.position;
		pos.z = oldPos.z;
		transform.position = pos;


		if (animator == null) {
			animator = gameObject.GetComponent<Interpolator>();
			if (animator == null) {
				animator = gameObject.AddComponent<Interpolator>();
			}

		}
		targetPosition = pos;
		// The slide starts 5 units left of the resting point and 2 units below it.
		startPosition = pos - new Vector3(5, 2);
	}

	private void Start() {
		Show();
		
		transform.position = startPosition;
		StartCoroutine(ShowWithDelay(1.5f));
	}

	private IEnumerator ShowWithDelay(float delay) {
		yield return new WaitForSeconds(delay);

		if (animator != null) {
			animator.LerpPosition = true;
			animator.SetFrom(startPosition);
			animator.SetTo(targetPosition);
			// The animator is set up only after the wait, so any settings it had before are
			// replaced here.
			animator.Speed = 3;
			animator.SetState(InterpolationState.ShowUp);
			animator.Play();
		}
	}
}
