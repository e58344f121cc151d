/*
 * Offers a coin pack when a purchase is short of coins. Show picks a pack, builds the message,
 * opens an Android alert and pauses the game. AfterShow handles the click, resumes the game and
 * starts the purchase.
 */
using UnityEngine;

public class MarketDialog : MonoBehaviour
{
	public static MarketDialog Instance { get; private set; }

	public void Show(int delta)
	{
        if (delta <= 0)
            return;
        
		goldPack = ChooseGoldPack(delta);
		
		string[] buttons;
		string message;

        // A blank store price, or one containing "...", counts as no price. In that case no pack
        // is offered and the message only suggests connecting.
        if (goldPack.AppStore.formattedPrice != string.Empty && ! goldPack.AppStore.formattedPrice.Contains("..."))
        {
            // Connection to Appstore is fine
            buttons = new string[] {"Cancel", "Buy"};
            message = string.Format("You need {0} more coins to complete your purchase. Get {1} coins for {2} {3} with {4}% more free coins?", delta, goldPack.GetCurrentUpgrade<FM2_GoldPackUpgrade>().Coins, goldPack.AppStore.formattedPrice, goldPack.AppStore.currencyCode, goldPack.GetCurrentUpgrade<FM2_GoldPackUpgrade>().Persent);
        }
        else
        {
            goldPack = null;
            buttons = new string[] {"Cancel"};
            message = string.Format("You need {0} more coins to complete your purchase. You can connect to the Internet and buy more in the Store", delta);
        }
        
		EtceteraAndroidManager.alertButtonClickedEvent += AfterShow;
		EtceteraAndroid.showAlert("Not enough coins!", message, "Buy", "Cancel");
		InAppPurchase.PauseGame();
	}
	
	/// <summary>
	/// Returns the first pack in array order whose coins cover the need, or the last pack
	/// otherwise. With packs of 500, 1200 and 3000 coins, a need of 800 gives the 1200 pack and a
	/// need of 5000 gives the 3000 pack.
	/// </summary>
	private FM2_GoldPack ChooseGoldPack(int coins)
	{
		for(int i = 0; i < packs.Length; i++)
		{
			if(packs[i].GetCurrentUpgrade<FM2_GoldPackUpgrade>().Coins >= coins)
				return packs[i];
		}
		return packs[packs.Length - 1];
	}
	
	private void AfterShow(string button)
	{
		// Unsubscribes first, so each alert leads to exactly one handler call. A purchase starts
		// only on Buy with a pack chosen.
		EtceteraAndroidManager.alertButtonClickedEvent -= AfterShow;
		InAppPurchase.ResumeGame();
		if(button == "Buy" && goldPack != null)
			goldPack.TryPurchase();
		goldPack = null;
	}
	
	void Awake()
	{
		Instance = this;
	}
	
    [SerializeField]
    private FM2_GoldPack[] packs;
	private FM2_GoldPack goldPack;
}
