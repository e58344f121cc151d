/*
 * Handles the start-of-level power-up strip. It builds icons for power-ups the player can afford
 * or already has, lays them out in a row under the UI camera, and executes a power-up when its
 * fully opaque icon is clicked. BuildIcons and KillIcons toggle enabled, so Update runs only
 * between them.
 */
using UnityEngine;

public sealed class FM2_ManagerStart : FM2_Manager 
{
	// Use this for initialization
	void Awake() 
	{
        enabled = false;
	}

    
    /// <summary>
    /// An icon is made when the coins cover the cost or the item is in stock.
    /// </summary>
    protected override bool NeedToCreateIcon(FM2_PowerUpBase powerup)
    {
        return GameInfo.GetInstance().GetCoin() >= powerup.Cost || powerup.InStock;
    }

    public override void BuildIcons() 
	{
        base.BuildIcons();
        
        // Icons start at (distance * count - 1) / 2 and step by distance. With distance 1 and
        // three icons, x is 1, 2 and 3.
        float startX = ((float)distanceBetweenIcons * icons.Count - 1f) * 0.5f;
        for (int i = 0; i < icons.Count; ++i) 
		{
            FM2_Icon icon = icons[i];
            icon.Parent = transformCameraUI;
            icon.LocalPosition = new Vector3(startX, 0f, iconsZ);
            icon.ScaleF = iconsScale;
            
            startX += distanceBetweenIcons;

            if (icon.PowerUp.InStock) // Firewall. Execute InStock (купленные за бесплатно кушанья).
                icon.PowerUp.Execute();
        }

        enabled = true;
	}

    
	public override void KillIcons() 
	{
        base.KillIcons();
        enabled = false;
	}

	void Update() 
	{
        if (Input.GetMouseButtonDown(0)) 
		{
            Vector2 mousePosition = cameraUI.ScreenToWorldPoint(Input.mousePosition);
            foreach (FM2_Icon icon in icons) {
                // A clicked icon drops to 0.5 transparency, so this check skips it on later clicks
                // and each icon fires once. The rectangle test is strict, so a click exactly on an
                // edge misses.
                if (icon.Transparency < 1)
                    continue;

				var boundingRect = icon.BoundingRect;
				if (mousePosition.x > boundingRect.xMin && mousePosition.x < boundingRect.xMax && mousePosition.y > boundingRect.yMin && mousePosition.y < boundingRect.yMax) 
				{
					icon.PowerUp.Execute();
					icon.Transparency = 0.5f;
				}
            }
        }
	}

    [SerializeField]
    private float iconsZ = 0f;
    [SerializeField]
    private float distanceBetweenIcons = 1f;
    [SerializeField]
    private float iconsScale = 1f;
}
