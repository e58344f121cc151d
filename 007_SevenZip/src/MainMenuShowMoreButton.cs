/*
 * Opens and closes a group of MainMeniInterpolator buttons from the main menu. The opened state is
 * static and exposed through Opened and OpenedStatic. Awake puts this button and the group 2.5
 * units in from the camera's right edge. Click flips the state and tells each interpolator to show
 * or hide. Update rotates the button from 0 to 180 degrees following the first interpolator's
 * Interpol, keeps the plate counter-rotated, and starts the market hand once each time Interpol
 * reaches exactly 1.
 */
using UnityEngine;

public class MainMenuShowMoreButton : BoxButton, IMainMenuButton
{
	[SerializeField]
	private exSprite plate;
	public bool Opened
	{
		get
		{
			return opened;
		}
	}
	public static bool OpenedStatic
	{
		get
		{
			return opened;
		}
	}
	[SerializeField]
	private MainMeniInterpolator[] buttons;
    private static MainMenuShowMoreButton instance;


	/// <summary>
	/// Static, so it outlives the instance; Awake resets it to false.
	/// </summary>
	private static bool opened = false;
	
	/// <summary>
	/// Edge flag so PlayActiveHand fires once per arrival at 1 and re-arms as soon as Interpol
	/// leaves 1.
	/// </summary>
	private static bool interpolatorEnd = false;
	public void Show()
	{
		BoxButtonListener.GetInstance().AddButton(this, 1);
		GetComponent<exSprite>().enabled = true;
		transform.GetChild(0).GetComponent<exSprite>().enabled = true;
	}

	public void Hide()
	{
		BoxButtonListener.GetInstance().RemoveButton(this);
		GetComponent<exSprite>().enabled = false;
		transform.GetChild(0).GetComponent<exSprite>().enabled = false;
	}

	/// <summary>
	/// The object's own sprite is flipped on y and scaled by 1.1, and the child by 1.2. The hit box
	/// comes from the plate: a plate width of 100 at scale 1 gives ph = 200 and offset_x = -100.
	/// </summary>
	public void SetScale(float scale)
	{
		Vector2 scaleVector = new Vector2(scale, scale);
		Vector2 flippedScale = scaleVector;
		flippedScale.y *= -1f;
		GetComponent<exSprite>().scale = flippedScale * 1.1f;
		GetComponent<exSprite>().ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
		transform.GetChild(0).GetComponent<exSprite>().scale = scaleVector * 1.2f;
		transform.GetChild(0).GetComponent<exSprite>().ForceUpdateMesh(transform.GetChild(0).GetComponent<MeshFilter>().sharedMesh);
		ph = plate.width * scale * 2f;
		height = plate.height * scale * 1.25f;
		offset_x = ph / -2f;
		offset_y = height / -2f;
	}

	public void SetBadgeValue(float f)
	{
	}


	public override void Down()
	{
		transform.localScale = Vector3.one * 1.1f;
	}

	public override void Click()
	{
		Out();
		opened = !opened;
		// Closing also stops the market hand.
		if (!opened)
		{
			MarketHandButton.StopActiveHand();
		}
		foreach (MainMeniInterpolator interpolator in buttons)
		{
			if (opened)
			{
				interpolator.Show(false);
			}
			else
			{
				interpolator.Hide(false);
			}
		}
	}

	public override void Out()
	{
		transform.localScale = Vector3.one;
	}
    
    public static MainMenuShowMoreButton Instance
    {
        get { return instance; }
    }

	private void Awake()
	{
        instance = this;
		opened = false;
		Camera mainCamera = Camera.allCameras[0];
		// Half the visible width of the orthographic camera. For example, size 5 and aspect 1.6
		// give 8, so posX = 5.5.
		float halfWidth = mainCamera.orthographicSize * mainCamera.aspect;
		float posX = halfWidth - 2.5f;
		Vector3 localPosition = transform.localPosition;
		localPosition.x = posX;
		transform.localPosition = localPosition;
		foreach (MainMeniInterpolator interpolator in buttons)
		{
			Vector3 buttonPosition = interpolator.transform.localPosition;
			buttonPosition.x = posX;
			interpolator.transform.localPosition = buttonPosition;
		}
	}

	private void Update()
	{
		// Needs at least one interpolator; the first one drives the rotation.
		float interpol = buttons[0].Interpol;
		transform.rotation = MathUtil.Lerp(Quaternion2DHelper.RotationWithDegrees(0f), Quaternion2DHelper.RotationWithDegrees(180f), interpol);
		// The inverse rotation keeps the plate upright while the button turns.
		plate.transform.localRotation = Quaternion.Inverse(transform.rotation);
		if (interpol == 1f)
		{
			if (!interpolatorEnd)
			{
				MarketHandButton.PlayActiveHand(false, 4);
				interpolatorEnd = true;
			}
		}
		else
		{
			interpolatorEnd = false;
		}
	}
}
