/*
 * Grants random gifts through gift popups: either a coin pack chosen by weighted chance or an
 * event helmet. TakeRandomGift decides between the two, and TakeGiftHelmet falls back to coins
 * when no helmet can be given. Both gift methods build an icon and open the popup through
 * PopupManager. The reward is granted in the popup's callback, and only when it reports OUT_POPUP
 * or ESCAPE. The instance is exposed through Instance, set in Awake and cleared in OnDestroy,
 * which also frees the shared helmet icon material.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PopupGiftManager : MonoBehaviour {

	[Serializable]
	private class CoinsGift{
		public int coinsCount;
		public int chance;
	}

	/// <summary>
	/// PlayerPrefs key for the first-gift flag: 1 or missing until a helmet gift is attempted, then
	/// 0.
	/// </summary>
	private const string PREFS_GIFT_IS_FIRST = "gft_isfst";

	private static PopupGiftManager instance = null;
	public static PopupGiftManager Instance { get { return instance; } }

	private System.Random random = new System.Random();

	/// <summary>
	/// Relative weights, not percentages: rand is drawn from 0 to their sum.
	/// </summary>
	[SerializeField] private int coinsChance = 70;
	[SerializeField] private int helmetChance = 30;

	/// <summary>
	/// Weighted coin packs; each chance is a weight relative to the sum of all chances.
	/// </summary>
	[SerializeField] private CoinsGift[] coinPacksChances;
	[SerializeField] private GameObject giftCoinPrefab;
	[SerializeField] private int CoinsCountIfNoHelmets = 1000;

	private Material helmetsIconsMaterial;

	void Awake(){
		instance = this;
	}

	void OnDestroy(){
		if(helmetsIconsMaterial != null){
			Destroy(helmetsIconsMaterial);
		}
		instance = null;
	}

	public void TakeGiftCoin(int count){
		GameObject coinGift = (GameObject)Instantiate(giftCoinPrefab);
		Vector3 iconOffset = new Vector3(0, -0.4f);
		Vector3 textOffset = new Vector3(0, -1.5f);
		coinGift.transform.localScale = new Vector3(1.5f, 1.5f, 1);


		// Coins are credited only when the popup closes by an outside click or escape.
		bool success = PopupManager.ShowGift("", count.ToString(), coinGift, iconOffset, textOffset, 0.020f, TextAnchor.MiddleCenter,
			delegate(int id, Popup.ClickType clickType, string info){
				if(clickType == Popup.ClickType.OUT_POPUP || clickType == Popup.ClickType.ESCAPE){
					GameInfo.GetInstance().AddCoin(count);
				}
			});

		// If the popup could not be shown the icon is unused, so it is destroyed here.
		if(!success){
			Destroy(coinGift);
		}

	}

	public void TakeGiftHelmet(){
		const OutfitItemAchieveType achieveType = OutfitItemAchieveType.EVENT;
		Dictionary<OutfitType, OutfitItem[]> possibleToAchive = OutfitManager.GetPossibleToAchive(achieveType);
		// The indexer throws KeyNotFoundException if no HELMET entry is returned.
		OutfitItem[] helmets = possibleToAchive[OutfitType.HELMET];
		if(helmets.Length < 1){
			// With no helmets to give, a coin gift is forced instead.
			TakeRandomGift(true);
			return;
		}

		int randomHelmet = 0;
		GameObject helmetIcon = null;
		OutfitItem outFit = null;
		int helmetHavedCount = 0;

		// Counts entries with the excluded path so the loop below can tell when every candidate is
		// excluded.
		foreach(var item in helmets){
			if(item.outfitPath == "_outfit/HELMET/HermesHelmet"){
				helmetHavedCount++;
			}
		}

		// Picks random helmets until one is not the excluded path; from the second pass on, if
		// every candidate is excluded, coins are given instead. Next() is non-negative, so the
		// modulo is a valid index.
		do{
			if(outFit != null && helmets.Length <= helmetHavedCount){
				TakeGiftCoin(CoinsCountIfNoHelmets);
				return;
			}
			randomHelmet = random.Next() % helmets.Length;
			outFit = helmets[randomHelmet];
		}while(outFit.outfitPath == "_outfit/HELMET/HermesHelmet");

		string description = string.Empty;
		if(outFit != null){
			helmetIcon = outFit.BuildUIIcon();

			MeshRenderer[] renderers = helmetIcon.GetComponentsInChildren<MeshRenderer>(true);
			foreach(var item in renderers){
				// One material is made lazily from the first renderer's material with the
				// MarketColored shader and shared by all helmet icons; OnDestroy destroys it.
				if(helmetsIconsMaterial == null){
					Shader shader = Shader.Find("Custom/Market/MarketColored");
					helmetsIconsMaterial = new Material(item.sharedMaterial);
					helmetsIconsMaterial.shader = shader;
				}
				item.sharedMaterial = helmetsIconsMaterial;
			}

			helmetIcon.transform.localScale = new Vector3(2, 2, 1);
			if(outFit.outfitDescList.Length > 0){
				// Each description line is followed by a newline.
				foreach (var description1 in outFit.outfitDescList) {
					description += description1 + '\n';
				}
			}
			else{
				description = outFit.outfitDesc;
			}
		}
		else{
			Debug.LogWarning("TakeGiftHelmet: Empty helmet!");
			return;
		}

		Vector3 offset = Vector3.zero;

		bool success = PopupManager.ShowGift(description + "\nGet in the shop to use!", outFit.outfitName, helmetIcon, offset, offset, 0.015f, TextAnchor.MiddleCenter,
			delegate(int id, Popup.ClickType clickType, string info){
				// Earns the helmet only on an outside click or escape; a refused achieve type is
				// only logged.
				if(clickType == Popup.ClickType.OUT_POPUP || clickType == Popup.ClickType.ESCAPE){
					if(!OutfitManager.EarnOutfit(outFit, achieveType)){
						Debug.LogWarning("PopupGiftManager: can't earn helmet. Not allowed achieve type = " + achieveType.ToString());
					}
				}
			});

		if(!success){
			Destroy(helmetIcon);
		}
	}

	/// <summary>
	/// Grants every helmet available through the EVENT achieve type, ignoring failures.
	/// </summary>
	public void EarnAllHelmets(){
		const OutfitItemAchieveType achieveType = OutfitItemAchieveType.EVENT;
		Dictionary<OutfitType, OutfitItem[]> possibleToAchive = OutfitManager.GetPossibleToAchive(achieveType);
		OutfitItem[] helmets = possibleToAchive[OutfitType.HELMET];

		foreach(var helmet in helmets){
			OutfitManager.EarnOutfit(helmet, achieveType);
		}
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||, so coins come when forced, or when rand is at most
	/// coinsChance and the first gift has already happened; the very first call always takes the
	/// helmet path. With the defaults 70 and 30, rand ranges from 0 to 100 and values 0 to 70 give
	/// coins.
	/// </summary>
	public void TakeRandomGift(bool forceCoins = false){
		int isFirstGift = PlayerPrefs.GetInt(PREFS_GIFT_IS_FIRST, 1);
		int rand = (int)(UnityEngine.Random.value * (coinsChance + helmetChance));
		if(forceCoins || rand <= coinsChance && isFirstGift <= 0){
			float rand1 = UnityEngine.Random.value;
			int coinsCount = 2000;

			int sum = 0;
			if(coinPacksChances != null && coinPacksChances.Length>0){
				foreach(var coinPack in coinPacksChances){
					sum += coinPack.chance;
				}

				float offset = 0;
				// Walks cumulative shares: weights 50, 30 and 20 give ranges 0 to 0.5, 0.5 to 0.8
				// and 0.8 to 1, so rand1 = 0.65 picks the second pack; if none matches, coinsCount
				// stays 2000.
				for(int i = 0; i < coinPacksChances.Length; i++){
					float coinPackMinRange = i == 0 ? 0 : (float)coinPacksChances[i-1].chance / (float)sum;
					float coinPackMaxRange = (float)coinPacksChances[i].chance / (float)sum;
					if(rand1 >= offset && rand1 <= offset + coinPackMaxRange){
						coinsCount = coinPacksChances[i].coinsCount;
						break;
					}
					offset += coinPackMaxRange;
				}

			}
			else{
				Debug.LogWarning("TakeRandomGift WARNING: coin packs not defined! set default coins == " + coinsCount);
			}

			TakeGiftCoin(coinsCount);
		}
		else{
			// Clears the first-gift flag before the helmet attempt, so later calls can pick coins.
			PlayerPrefs.SetInt(PREFS_GIFT_IS_FIRST, 0);
			TakeGiftHelmet();
		}
	}
}
