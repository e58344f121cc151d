/*
 * Holds the in-game store catalog. Items (Stuff), item groups and slots are read from JSON text
 * assets under Resources and indexed by ID. Per-player data — each item's owned count and the item
 * placed in each slot — is stored through PlayerPrefsWrapper under keys built from those IDs.
 * InGameStorage is a lazily created singleton; items load first because groups and slots resolve
 * item IDs through GetInstance while loading. Purchase and Reduce change an item's count and save
 * it at once.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;
using System;

namespace GameStore
{

	public class InGameStorage
	{

		private const string STUFF_FOLDER = "_appStore/_stuff";
		private const string STUFF_GROUP_FOLDER = "_appStore/_group";
		private const string SLOT_FOLDER = "_appStore/_slot";

		private static InGameStorage instance = null;
		
		/// <summary>
		/// Items keyed by ID; stuffByAppID holds only the items whose JSON has an appID.
		/// </summary>
		private Dictionary<string, Stuff> stuff = new Dictionary<string, Stuff>();

		private Dictionary<string, Stuff> stuffByAppID = new Dictionary<string, Stuff>();

		private Dictionary<string, StuffGroup> stuffGroup = new Dictionary<string, StuffGroup>();

		private Dictionary<string, Slot> slot = new Dictionary<string, Slot>();

		public InGameStorage()
		{
		}

		public static InGameStorage GetInstance()
		{
			if (instance == null)
			{
				// Instance is assigned before Load, so the nested GetInstance calls made while
				// loading slots and groups return this object instead of building another.
				instance = new InGameStorage();
				instance.Load();
				instance.Enable();
				instance.Synchronize();
			}
			
			return instance;
		}

		~InGameStorage()
		{
			Disable();
		}
		
		/// <summary>
		/// A null or unknown id yields null rather than throwing.
		/// </summary>
		public Stuff GetStuffByID(string id)
		{
			Stuff s = null;
			
			if (id != null)
			{
				stuff.TryGetValue(id, out s);
        	}
			
			return s;
		}
		
		private void Load()
		{
			// Items must load first, since groups and slots look them up by ID.
			LoadAllStuff(STUFF_FOLDER);

			LoadAllStuffGroup(STUFF_GROUP_FOLDER);

			LoadAllSlot(SLOT_FOLDER);
		}
		
		private void LoadAllStuff(string floderPath)
		{
			UnityEngine.Object[] textAssets = Resources.LoadAll(floderPath, typeof(TextAsset));
					
			foreach(TextAsset t in textAssets)
			{
				Stuff s = Stuff.LoadFromJSON(t.text);
				
				// Dictionary.Add throws on a duplicate key, so two assets with the same id or
				// appID stop loading.
				this.stuff.Add(s.GetID(), s);

				string aid = s.GetAppId();
				if(aid != null)
				{
					this.stuffByAppID.Add(s.GetAppId(), s);
				}
			}
		}

		private void LoadAllStuffGroup(string floderPath)
		{
			UnityEngine.Object[] textAssets = Resources.LoadAll(floderPath, typeof(TextAsset));
			
			foreach(TextAsset t in textAssets)
			{
				StuffGroup sg = StuffGroup.LoadFromJSON(t.text);
				
				this.stuffGroup.Add(sg.GetID(), sg);
			}
		}

		private void LoadAllSlot(string floderPath)
		{
			UnityEngine.Object[] textAssets = Resources.LoadAll(floderPath, typeof(TextAsset));
			
			foreach(TextAsset t in textAssets)
			{
				Slot sl = Slot.LoadFromJSON(t.text);
				
				this.slot.Add(sl.GetID(), sl);
			}
		}
		
		public void CheckUser()
		{
			return;
		}
		
		public void Synchronize()
		{
			
		}
		
		public void RestorePurchase()
		{
			
		}
		
		
		
		private void Enable()
		{
		}
		
		
		private void Disable()
		{
		}
		
		private void productListRequestFailed(string error)
		{
		}
		
		private void receiptValidationSuccessful()
		{
		}
		
		private void receiptValidationFailed(string error)
		{
		}
		
		private void receiptValidationRawResponseReceived(string response)
		{
		}
		
	}
	
	/// <summary>
	/// Named place holding one item or none; its content survives restarts through
	/// PlayerPrefsWrapper.
	/// </summary>
	public class Slot
	{
		private const string ID = "id";
		private const string NAME = "name";
		private const string STUFF_ID = "stuffID";
		
		private string id;
		
		private string name;
		
		private Stuff stuff;
		
		private Slot(string id, string name, Stuff stuff)
		{
			this.id = id;
			this.name = name;
			this.stuff = stuff;
		}

		public string GetID()
		{
			return this.id;
		}
		
		public string GetName()
		{
			return this.name;
		}
		
		public Stuff GetStuff()
		{
			return this.stuff;
		}

		internal static Slot LoadFromJSON(string json)
		{
			JSONObject s = new JSONObject(json);
			string id = s.GetField(ID).str;
			string name = s.GetField(NAME).str;
			string sid = null;
			
			// The slot's item is stored under the slot id plus "_stuffID"; with no key the slot
			// loads empty.
			string ssid = id + "_" + STUFF_ID;
			if(PlayerPrefsWrapper.HasKey(ssid))
			{
				sid = PlayerPrefsWrapper.GetString(ssid, string.Empty);
			}
			
			Stuff stuff = InGameStorage.GetInstance().GetStuffByID(sid);

			return new Slot(id, name, stuff);
		}

		#region FileWrapper
		
		private void Save()
		{
			string sid = (stuff == null) ? null : stuff.GetID();
			string ssid = id + "_" + STUFF_ID;
			
			// Emptying a slot deletes its key so the next load finds none.
			if(sid == null)
			{
				PlayerPrefsWrapper.DeleteKey(ssid);
			}
			else
			{
				PlayerPrefsWrapper.SetString(ssid, sid);
			}
			
		}
		#endregion
		
		#region Visitor
		
		public void SetStuff(Stuff stuff)
		{
			this.stuff = stuff;
			
			Save();
		}

		/// <summary>
		/// An unknown ID resolves to null and so clears the slot.
		/// </summary>
		public void SetStuff(string stuffID)
		{
			Stuff s = InGameStorage.GetInstance().GetStuffByID(stuffID);
			
			this.SetStuff(s);
		}	
		#endregion	
	}
	
	public class Stuff
	{
		private const string ID = "id";
		private const string APP_ID = "appID";
		private const string NAME = "name";
		private const string GOLD = "gold";
		private const string COUNT = "count";
		private const string MAX_COUNT = "maxCount";
		
		private string id;
		
		private string appID;
		
		private string name;
		
		private string price;
		
		private int gold;
		
		private int count;
		
		private int maxCount;
		
		public Stuff(string id, string appID, string name, string price, int gold, int count, int maxCount)
		{
			this.id = id;
			this.appID = appID;
			this.name = name;
			this.price = price;
            this.gold = gold;
			this.count = count;
			this.maxCount = maxCount;
						
			Enable();
		}
		
		public string GetID()
		{
			return this.id;
		}
		
		public string GetAppId()
		{
			return this.appID;
		}
		
		public string GetName()
		{
			return this.name;
		}
		
		public string GetPrice()
		{
			return this.price;
		}

		internal void SetPrice(string price)
		{
			this.price = price;
		}

		public int GetGold()
		{
			return this.gold;
		}

		public int GetCount()
		{
			return this.count;
		}
		
		public int GetMaxCount()
		{
			return this.maxCount;
		}
		
		~Stuff()
		{
			Disable();
		}
		
		internal static Stuff LoadFromJSON(string json)
		{
			JSONObject s = new JSONObject(json);
			
			string id = s.GetField(ID).str;
			string appID = s.GetField(APP_ID).str;
			string price = null;
			// Only items with an appID get a price string; coin items keep a null price.
			if(appID != null)
			{
				price = "xxxx$";
			}	

			
			string name = s.GetField(NAME).str;
			
			int gold = (int)s.GetField(GOLD).n;
			
			int count;
			
			// A saved count overrides the JSON count, which is only the starting value until the
			// first Save.
			string sfcount = id + "_count";
			if(PlayerPrefsWrapper.HasKey(sfcount))
			{
				count = PlayerPrefsWrapper.GetInt(sfcount, 0);
			}
			else
			{
				count = (int)s.GetField(COUNT).n;
			}
			
			int maxCount = (int)s.GetField(MAX_COUNT).n;
			
			return new Stuff(id, appID, name, price, gold, count, maxCount);
		}
		
		#region FileWrapper
		
		private void Save()
		{
			string sfcount = id + "_count";
			
			PlayerPrefsWrapper.SetInt(sfcount, count);
		}
		
		#endregion
		
		#region Visitor
		
		public bool Purchase()
		{
			// A maxCount of zero or less means no limit; with maxCount 3 and count 3 nothing
			// happens and false is returned.
			if(count < maxCount || maxCount <= 0)
			{
				if(appID != null)
				{
					
				}
				else
				{
					// For items without an appID, gold is the coin cost; count grows and is saved
					// only when the coins are taken.
					if(GameInfo.PurchaseForCoin(gold))
					{
						count++;						
						Save();
						return true;
					}
					else
					{
						
					}
				}
			}
			
			return false;
		}
		
		public bool Reduce(int size)
		{
			// With count 5, Reduce(2) leaves 3 and saves; Reduce(6) returns false and leaves count
			// unchanged.
			int dif = count - size;
			
			if(dif >= 0)
			{
				count = dif;

				Save();
				return true;
			}
			
			return false;
		}

		public void Restore()
		{
			
		}
		
		#endregion
		
		#region Event
		
		private void Enable()
		{
			
		}
		
		private void Disable()
		{
			
		}

		#endregion
	}
	
	/// <summary>
	/// Named list of items, resolved from the JSON array of item IDs when loaded.
	/// </summary>
	public class StuffGroup
	{
		private const string ID = "id";
		private const string NAME = "name";
		private const string STUFF_ID = "stuffID";
		
		private string id;
		
		private string name;
		
		private List<Stuff> stuff;//unSave
		
		private StuffGroup(string id, string name, List<Stuff> stuff)
		{
			this.id = id;
			this.name = name;
			this.stuff = stuff;
		}
		
		public string GetID()
		{
			return this.id;
		}
		
		public string GetName()
		{
			return this.name;
		}
		
		public List<Stuff> GetStuff()
		{
			return this.stuff;
		}

		internal static StuffGroup LoadFromJSON(string json)
		{
			JSONObject s = new JSONObject(json);
			
			string id = s.GetField(ID).str;
			string name = s.GetField(NAME).str;
			
			JSONObject jstuff = s.GetField(STUFF_ID);

			List<Stuff> stuff = new List<Stuff>();
			
			// IDs that match no item add null entries, so list positions follow the JSON order.
			for(int  i = 0; i < jstuff.list.Count; i++)
			{
				string sid = jstuff[i].str;

				Stuff stu = InGameStorage.GetInstance().GetStuffByID(sid);
				
				stuff.Add(stu);
			}
			
			return new StuffGroup(id, name, stuff);
		}
	}

}
