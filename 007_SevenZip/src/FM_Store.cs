/*
 * Keeps two item categories, hands out one shared store found through a prefab loaded from
 * Resources, and links its real-money items to the in-app purchase layer.
 * ReceiveItemsInfoFromAppStore gathers the purchase info of both categories into one list and
 * passes it on in a single call. SaveTo_iCloud and LoadFrom_iCloud turn the purchased counts of
 * non-real-money power-ups into a "!tag:count" string and back. Gold items are never written to or
 * read from that string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class FM_Store : MonoBehaviour 
{
	private static FM_Store instance = null;	
	/// <summary>
	/// Returns null if the "StoreInstance" resource is missing or has no FM_StoreInstance on it. In
	/// that case every later access loads the resource again, until a store has been found.
	/// </summary>
	public static FM_Store Instance {
		get {
			if(instance == null){
				GameObject go = Resources.Load("StoreInstance") as GameObject;
				if(go != null){
					FM_StoreInstance storeInstance = go.GetComponent<FM_StoreInstance>();
					if(storeInstance != null)
						instance = storeInstance.storeInstance;
				}
			}
			return instance;
		}
	}
     
   	[SerializeField] 
	public FM_Category GoldCategory;
	
	[SerializeField] 
	public FM_Category PowerUpsCategory;

	/// <summary>
	/// Only items priced in real money that also carry app store info are added, and each one added
	/// is registered as an event listener. A null category adds nothing.
	/// </summary>
	private void CollectAppStoreInfo( FM_Category category , ref List<AppStoreItem> items ){
		if(category != null){
			foreach(FM_Item item in category.items){
				if(item.priceType == FM_Item.PriceType.REAL_MONEY && item.appStoreInfo != null){
					items.Add(item.appStoreInfo);
					item.RegisterItemAsEventListener();
				}
			}
		}
	}
	
	
	void Start () {						
	}
	
	/// <summary>
	/// Nothing is sent when payments can't be made or when neither category has a matching item.
	/// </summary>
	public void ReceiveItemsInfoFromAppStore(){	
		if(InAppPurchase.CanMakePayments ){
			var items = new List<AppStoreItem>();
			CollectAppStoreInfo( GoldCategory , ref items );
			CollectAppStoreInfo( PowerUpsCategory , ref items );		
			if( items.Count > 0 )
				InAppPurchase.ReceiveItemsInfo( items.ToArray() );
		}
	}
	
	private const char charKeyTag = '!';
	private const char charCount = ':';
		
	/// <summary>
	/// Power-ups with any price type other than REAL_MONEY are appended in category order. For
	/// example, counts 3 and 5 give "!a:3!b:5". With no such items the result is empty.
	/// </summary>
	public string SaveTo_iCloud() {
		string icloud = string.Empty;
		foreach(var item in PowerUpsCategory.items) {
			if( item.priceType != FM_Item.PriceType.REAL_MONEY ) {
				icloud += charKeyTag + item.keyTag + charCount + item.PurchasedCount().ToString() ;
			}
		}
		
		Debug.Log( "save to icloud: " + icloud );
		
		return icloud;
	}
	
	/// <summary>
	/// Each '!' closes the pair read so far, ':' switches from tag to count, and any other
	/// character is appended to whichever is active. For "!a:3!b:5", the first '!' adds nothing,
	/// the second stores a=3, and the check after the loop stores b=5.
	/// </summary>
	public void LoadFrom_iCloud(string icloud) {
		Dictionary<string,int> parsedIcloud = new Dictionary<string, int>();
		
		string keyTag = string.Empty;
		string keyCount = string.Empty;
		
		bool parseKeyTag = true;
		for(int i = 0; i < icloud.Length ; ++ i) {
			if( icloud[i] == charKeyTag ) {
				int parsedCount = 0;
				// Pairs with an empty tag or a count that isn't an integer are dropped, and when a
				// tag repeats, the first count is kept.
				if( keyTag != string.Empty && int.TryParse( keyCount , out parsedCount ) )
					if( !parsedIcloud.ContainsKey( keyTag ) )
						parsedIcloud.Add(keyTag, parsedCount ); 
				
				parseKeyTag = true;
				keyTag = string.Empty;
				keyCount = string.Empty;
			}
			else
			if( icloud[i] == charCount ) {
                parseKeyTag = false;
			}
			else {
				if(parseKeyTag)
					keyTag += icloud[i];
				else
					keyCount += icloud[i];
			}
		}
		
		// The last pair has no '!' after it, so it is committed here.
		int lastCount = 0;
		if( keyTag != string.Empty && int.TryParse( keyCount , out lastCount ) )
			if( !parsedIcloud.ContainsKey( keyTag ) )
				parsedIcloud.Add(keyTag, lastCount );
		
		
		var indexies = new string[ parsedIcloud.Keys.Count ];
		parsedIcloud.Keys.CopyTo(indexies, 0);
		
		// Saved tags that match no eligible item are ignored, and items whose tag is missing keep
		// their current count.
		foreach(var item in PowerUpsCategory.items)
		{
			if( item.priceType != FM_Item.PriceType.REAL_MONEY ) {								
				foreach(var key in indexies) {
					if( item.keyTag == key ) {
						item.SetPurchasedCount( parsedIcloud[key] );						
						Debug.Log( "loaded from icloud: " + item.Title + " = " + item.PurchasedCount() );
					}
				}
				
			}
        }
		
	}
}
