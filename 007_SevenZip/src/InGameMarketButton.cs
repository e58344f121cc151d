/*
 * A market button with normal, pushed and locked icons that opens the market on click. Update
 * keeps the locked icon while MarketPlace.Instance.CanPress is false. Down and Out change the icon
 * only when pressing is allowed, so they never overwrite the lock. Click uses the player object's
 * type to decide whether to open the market.
 */
#region using

using UnityEngine;

#endregion

public class InGameMarketButton : BoxButton
{

	#region Constants

	const string ICON_NORMAL = "market";
	const string ICON_PUSHED = "matket_pushed";
	const string ICON_LOCKED = "locked";

	#endregion


	#region IDs

	int id_icon_normal;
	int id_icon_pushed;
	int id_icon_locked;

	#endregion


	#region Editor's

	[SerializeField]
	MarketUI_Opening marketOpenAnimation;

	#region Button visuals

	[SerializeField]
	exSprite iconSprite;
	[SerializeField]
	exSprite plateSprite;

	#endregion

	#endregion


	#region MonoBehaviour's

	void Awake ()
	{
		id_icon_normal = iconSprite.atlas.GetIndexByName ( ICON_NORMAL );
		id_icon_pushed = iconSprite.atlas.GetIndexByName ( ICON_PUSHED );
		id_icon_locked = iconSprite.atlas.GetIndexByName ( ICON_LOCKED );
	}


	void SetIcon ( int iconID )
	{
		iconSprite.SetSprite ( iconSprite.atlas, iconID );
		iconSprite.ForceUpdateMesh ( iconSprite.GetComponent <MeshFilter> ().sharedMesh );
		// Only the pushed icon enlarges the button to 1.1; every other icon restores scale one.
		transform.localScale = iconID == id_icon_pushed ? Vector3.one * 1.1f : Vector3.one;
	}

	#endregion


	#region Logic

	public override void Down ()
	{
		if ( MarketPlace.Instance.CanPress )
		{
			SetIcon ( id_icon_pushed );
		}
	}

	public override void Click ()
	{
		// Clicks are ignored while Time.timeScale is zero or below.
		if ( Time.timeScale <= 0.0f )
		{
			return;
		}

		Out ();

		var player = GameInfo.GetInstance ().Player;

		if ( player is PerseyStart )
		{
			( player as PerseyStart ).OpenMarket ();
			return;
		}
		else if ( player is PlayerFall
			&& RevivalTimer321.Instance != null )
		{
			// For a falling player, the revival countdown stops and the pause menu sprite is
			// re-enabled, then the market opens below. Other players return here while a level is
			// playing.
			RevivalTimer321.Instance.Stop ( false );

			if ( InGamePauseMenu.GetInstance () != null )
				InGamePauseMenu.GetInstance ().transform.GetComponent <exSprite> ().enabled = true;
		}
		else if ( MainThread.GetInstance ().IsLevelPlaying ) return;

		if ( MarketVisualModel.Instance.CanChangeShowed )
		{
			// Disactivate rooms singleton.
			RSMain.Active = false;

			MarketVisualModel.Instance.Showed = true;

			FlurryManager.SendShop ();
		}

	}


	public override void Out ()
	{
		if ( MarketPlace.Instance.CanPress )
		{
			SetIcon ( id_icon_normal );
		}
	}


	void Update ()
	{
		if ( MarketPlace.Instance.CanPress )
		{
			if ( iconSprite.index == id_icon_locked )
			{
				SetIcon ( id_icon_normal );
			}
		}
		else
		{
			if ( iconSprite.index != id_icon_locked )
			{
				SetIcon ( id_icon_locked );
			}
		}
	}

	#endregion

}
