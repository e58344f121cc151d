/*
 * Button over a locked location that shows its price in two text layers and, when clicked, passes
 * the next location to LocationManager. It adds itself to the BoxButtonListener in Awake, rests at
 * 1.1 scale after Out and grows to 1.2 while pressed.
 */
using UnityEngine;

public class MainMenuLockButton : BoxButton
{
	[SerializeField]
	private FontDrawer price;
	
	[SerializeField]
	private FontDrawer priceShadow;
	
	public string Price
	{
		get
		{
			return price.Text;
		}
		set
		{
			// Skips rewriting both layers when the value is unchanged, since MainMenuLocker sets
			// it every frame.
			if (price.Text == value)
			{
				return;
			}
			price.Text = value;
			priceShadow.Text = value;
		}
	}
	
	private Transform selfTransform;
	
	void Awake()
	{
		selfTransform = transform;
        BoxButtonListener.GetInstance().AddButton(this, 1);
	}
    
    public override void Down()
    {
		selfTransform.localScale = new Vector3(1.2f, 1.2f, 1f);
    }

    public override void Click()
    {
        Out();
		
		// A player ID is generated only if none is stored, before the client is initialized.
		if (string.IsNullOrEmpty(PushNotifications.PlayerID))
		{
				PushNotifications.PlayerID = PushNotifications.GetUniqueID();
		}
		Client.Instance.Initialize();
		
		// When LocationManager accepts the press, level 0 of the survival pack is opened.
		if (LocationManager.PlayButtonPress(DataTransporter.GetData<LocationType>(DataTransKey.NextLocation)))
		{
			MainMenuStats.LastLevelPack = 0; 
			LevelLoader.Instance.OpenLevel(Constants.LevelPack.SURVIVAL, 0);
		}
    }

    public override void Out()
    {
		selfTransform.localScale = new Vector3(1.1f, 1.1f, 1f);
	}
}
