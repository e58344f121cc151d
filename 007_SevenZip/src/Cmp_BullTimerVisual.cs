/*
 * Places a text sprite at a fixed world height as seen by the main camera, although the sprite is
 * drawn through the UI camera, and registers with the BullTimer play object as its listener. Each
 * Initialize enables the sprite, adds the listener and recomputes the base point, then hides the
 * sprite at once. TickTime is empty, so timer ticks change nothing here.
 */
using UnityEngine;

public class Cmp_BullTimerVisual : ComponentBase, IBullTimer
{
	exSpriteFont textSprite = null;
	
	float world_y;
	Vector3 pos;
	Vector3 scr;

    UIComponentCamera cam;
    BullTimer bullTimer;

    Transform uiCam;
    Transform mainCam;
    Transform curentTransform;

    public override void Initialize(bool firstInit)
    {
        if (firstInit)
        {
            bullTimer = playObject as BullTimer;
            textSprite = GetComponent<exSpriteFont>();

            cam = UIComponentCamera.GetInstance();
            uiCam = cam.transform;
            curentTransform = transform;
            mainCam = Camera.mainCamera.transform;

            scr = new Vector3(16f, 0f, 0f);
            world_y = Ground.GetInstance().GetHeighGround() + 5f;
        }

        textSprite.enabled = true;
        bullTimer.AddListener(this);
        // The x of this screen-to-world point, taken from screen (16, 0) through the UI camera,
        // stays as the sprite's x; Update overwrites only y and z.
        pos = cam.camera.ScreenToWorldPoint(scr);

        Hide();
    }

	public void Hide()
	{
		textSprite.enabled = false;
	}

	public void TickTime(int seconds)
	{
		
	}

	void Update()
	{
		float dist = mainCam.position.y - uiCam.position.y;
		
		// Subtracting the height gap between the main camera and the UI camera keeps the sprite at
		// world_y (ground + 5) relative to the main view.
		pos.y = world_y - dist;
		pos.z = 0f;

		curentTransform.position = pos;
	}
}
