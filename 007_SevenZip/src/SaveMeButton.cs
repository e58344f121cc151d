/*
 * Resurrect button on the save-me menu, kept as one static instance. Show registers it, dims the
 * icon when spendable coins fall short of the cost, and may add an ad button whose click also
 * resurrects. Click either pays with coins and resurrects, or opens the market for the shortfall.
 * Resurrect plays the buy sound, revives the player and hides the menu. The static isResurrect
 * flag blocks a second paid resurrect until the next Show clears it.
 */
using UnityEngine;

public class SaveMeButton : BoxButton {
	const string BUYCLICK = "Market/Buy";
	private static bool isResurrect = false;
	private static int buyIndex;

	[SerializeField] private ResurrectButtonAnim resurrectButtonAnim;

	[SerializeField] private AdButton adButtonPrefab;
	private AdButton adButton;

	private bool showed = false;
	protected static SaveMeButton instance = null;
	
	private void Awake() {
		instance = this;
		showed = false;
		Hide();
			
		// The sound folder index is looked up once here and reused by every Resurrect call.
		buyIndex = SoundsManager.Instance.GetFolderIndex(BUYCLICK);
	}
	
	public static SaveMeButton GetInstance() {
		return instance;
	}
	
	public bool IsResurrect {
		get {
			return isResurrect;
		}
	}
	
	public void Show() {
		showed = true;
		isResurrect = false;
		BoxButtonListener.GetInstance().AddButton(this, 1);

		if(resurrectButtonAnim != null) {
			resurrectButtonAnim.gameObject.SetActiveRecursively(true);
			resurrectButtonAnim.Play();
		}

		// Spendable coins are the total minus the coins counted for objectives. Example: 120
		// total, 30 for objectives and cost 100 leave 90, so the icon is dimmed.
		if(GameInfo.GetTotalCoin() - GameInfo.GetInstance().GetTotalCoinObjectives() < PlayerRevival.Instance.GetResurrectCost()) {
			resurrectButtonAnim.SetOpacity( PlayerRevival.Instance.IconOpacity );
		} else {
			resurrectButtonAnim.SetOpacity(1);
		}
		AdvertiseShow();
	}
	
	public void Hide() {
		showed = false;
		if(adButton) {
			// Unsubscribes before destroying, so the old ad button no longer triggers Resurrect.
			adButton.onClickEvent -= Resurrect;
			adButton.Hide();
			Destroy(adButton.gameObject);
		}
		
		BoxButtonListener buttonListener = BoxButtonListener.GetInstance();
		if(buttonListener != null) {
			buttonListener.RemoveButton(this);
		}
		if(resurrectButtonAnim != null) {
			resurrectButtonAnim.Hide();
		}
	}
	
	public override void Down() {
		resurrectButtonAnim.Press();
	}
	
	public void Resurrect() {
		SoundsPlayer.Instance.PlayFolder(UISourcesStorage.Instance.AudioSourceClick, buyIndex, QueueType.NotEnqueueForce);
		
		isResurrect = true;
		PlayerRevival.Instance.Resurrect();
		SaveMeMenu.GetInstance().HideMenu(false);
		// The resurrect analytics event is sent once, and then its flag is cleared.
		if(FlurryManager.Ressurect) {
			Flurry.Send("users_resurrect", null);
			FlurryManager.Ressurect = false;
		}
	}
	
	public override void Click() {
		resurrectButtonAnim.Release();
		if(isResurrect)
			return;
			if(GameInfo.GetTotalCoin() - GameInfo.GetInstance().GetTotalCoinObjectives() >= PlayerRevival.Instance.GetResurrectCost()) {
				// Sets the market's coin display to the total after paying, minus objective coins,
				// before the purchase itself is recorded.
				MarketPlace.Instance.SetCoin(GameInfo.GetTotalCoin() - PlayerRevival.Instance.GetResurrectCost() - GameInfo.GetInstance().GetTotalCoinObjectives(), false);
				GameInfo.PurchaseForCoin( PlayerRevival.Instance.GetResurrectCost() );
				Elsarex.Statistics.Statistics.LogEvent( "purchase_for_coins", PlayerRevival.Instance.GetResurrectCost(), "Resurrect" );

				// Keeps the start-of-run total from staying above the new, lower total.
				if(GameInfo.GetInstance().GetTotalCoinInStart() > GameInfo.GetTotalCoin()) {
					GameInfo.GetInstance().SetTotalCoinInStart(GameInfo.GetTotalCoin());
				}
				
				Resurrect();
			}
			else {
				// Passes the shortfall, which is the cost minus spendable coins. With cost 100,
				// total 80 and objectives 30, it is 50.
				MarketDialog.Instance.Show( PlayerRevival.Instance.GetResurrectCost() - GameInfo.GetTotalCoin() + GameInfo.GetInstance().GetTotalCoinObjectives() );
			}
	}
	
	public override void Out() {
		resurrectButtonAnim.Release();
	}
	
	private void Update() {
		if(showed) {
			// While the market is open or time is nearly stopped, the shared button listener is
			// turned off, and it is turned back on otherwise.
			if(MarketVisualModel.Instance.Showed || Time.timeScale < 0.1) {
				BoxButtonListener.GetInstance().enabled = false;
			}
			else {
				BoxButtonListener.GetInstance().enabled = true;
			}
		}
	}
	
	private void AdvertiseShow() {
		// Any ad button left from an earlier Show is destroyed before a new one is made.
		if(adButton) {
			Destroy(adButton.gameObject);
		}
		if(!ElsarexAndroidPlugin.Instance.IsAdvertiseAvailable()) {
			return;
		}
		adButton = Instantiate(adButtonPrefab) as AdButton;
		// The ad is offered only while AdvertiseCountInRun is below the button's
		// maxAdvertiseInRun. Otherwise the new copy is destroyed at once.
		if(GameInfo.GetInstance().AdvertiseCountInRun < adButton.maxAdvertiseInRun ) {
			adButton.transform.parent = transform;
			adButton.targetOffset = new Vector3(5f, -2f);
			adButton.transform.localPosition = Vector3.zero;
			// Removing first keeps Resurrect subscribed only once.
			adButton.onClickEvent -= Resurrect;
			adButton.onClickEvent += Resurrect;
			adButton.Show();
		}
		else {
			Destroy(adButton.gameObject);
		}
	}
}
