/*
 * Bridges the game and JavaScript on the hosting page through Application.ExternalEval. A call
 * with a callback name makes the page send the result through SendUnityMessage to that method,
 * which updates a static cache. The static getters fire such a call and return the value cached
 * before it. Purchases run in JS and come back as PurchaseComplete or PurchaseFailed. A downloaded
 * price list is parsed in Update.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sollenex : MonoBehaviour {
    private const string priceUrl = "http://www.sollenex.com/api/items.json?api_key=YOUR_SOLLENEX_API_KEY";

    static string logText = string.Empty;

    private static Sollenex instance = null;
    
    private static bool _isGuest = false;
    private static string _username = string.Empty;
    private static string _userId = "0";
    private static string _gameAuthToken = string.Empty;
    private static string _items = string.Empty;

    static bool jsAPILoaded = false;
    static Dictionary<string, int> prices = new Dictionary<string, int>();

    private static string jsReturnValue;

    public static string LogText { get { return logText; } }

    public static Sollenex Instance { get { return instance; } }

    private void Log(string message) {
        Debug.Log("[Sollenex] : " + message);
        logText += "[Log] : " + message + '\n';
    }

    private void LogWarning(string message) {
        Debug.LogWarning("[Sollenex] : " + message);
        logText += "[Warning] : " + message + '\n';
    }

    private void LogError(string message) {
        Debug.LogError("[Sollenex] : " + message);
        logText += "[Error] : " + message + '\n';
    }

#region Statics
    public static bool isConnected {
        get { return jsAPILoaded; }
    }

	/// <summary>
	/// Requires Awake to have run; returns the value cached before this call, and the JS result
	/// updates it later.
	/// </summary>
	public static bool IsGuest {
		get {
            instance.CallJSFunction("isGuest()", "SetIsGuest");
		    return _isGuest;
		}
	}

    public static string UserName
    {
        get
        {
            instance.CallJSFunction("getUsername()", "SetUsername");
            return _username;
        }
    }

    public static string UserID
    {
        get {
            instance.CallJSFunction("getUserId()", "SetUserId");
            return _userId;
        }
    }

    public static string GameAuthToken
    {
        get
        {
            return _gameAuthToken;
        }
    }

    /// <summary>
    /// Passes no callback, so _items changes only through SetUserItems; an empty _items gives an
    /// empty array.
    /// </summary>
    public static string[] Items
    {
        get {
            instance.CallJSFunction("getUserItems()");
            return string.IsNullOrEmpty(_items) ? new string[]{} : _items.Split(',');
        }
    }
#endregion


#region Commands
    public static void ShowSignIn() {
        instance.CallJSFunction("showSignInBox()");
	}

    public static void SubmitStat(string statistic, int value) {
        instance.CallJSFunction(string.Format("submitStat('{0}', {1})", statistic, value));
    }

    public static void SubmitHighScore(int score) {
        instance.CallJSFunction(string.Format("submitStat('scores', {0})", score));
    }

    public static void PurchaseItem(string item) {
        instance.Log("Attempting purchase of " + item);

        instance.PurchaseJS(item);
    }
#endregion

#region MonoFuncs
    public void Initialize() {}

    void Awake() {
        if(instance != null && instance != this) {
            Destroy(gameObject);
            return;
        }
        
        DontDestroyOnLoad(gameObject);
        
        instance = this;
	}

	void Start() {
        TryGetItemsFromServer();
    }
#endregion

#region JS Callbacks
    void OnLoaded(string error) {
        if (string.IsNullOrEmpty(error)) {
            jsAPILoaded = true;
            Log("Connected :)");
        } else {
            LogError(error);
        }
    }

    /// <summary>
    /// bool.TryParse accepts "True" from bool.ToString; a parse failure leaves _isGuest false. A
    /// guest has the username cleared.
    /// </summary>
    void SetIsGuest(object returnValue) {
        if(bool.TryParse(returnValue.ToString(), out _isGuest) && _isGuest) {
            _username = string.Empty;
        }
    }

    void SetUsername(object returnValue) {
        _username = returnValue.ToString();
    }

    void SetUserId(object returnValue) {
        _userId = returnValue.ToString();
    }

    void SetUserItems(object returnValue) {
        _items = returnValue.ToString();
    }
#endregion

    /// <summary>
    /// Does nothing until the JS API has loaded. With a callback, e.g. ("getUsername()",
    /// "SetUsername"), the evaluated text is var value = getUsername();
    /// SendUnityMessage('SetUsername', String(value)).
    /// </summary>
    void CallJSFunction(string functionCall, string callback=null)
    {
        if(jsAPILoaded)
        {
            if(string.IsNullOrEmpty(callback))
            {
                Application.ExternalEval(functionCall);
            }
            else
            {
                Application.ExternalEval(string.Format(@"
					var value = {0};
					SendUnityMessage('{1}', String(value));
				", functionCall, callback));
            }
        }
    }

    /// <summary>
    /// Adds the prefix so the ID matches the keys used by InAppPurchase and prices; no token is
    /// available here.
    /// </summary>
    public void PurchaseComplete(string itemID) {
        InAppPurchase.PurchaseSuccessful("com.elsarex.sh." + itemID, null);
    }

    /// <summary>
    /// Notifies FM2_PowerUpBase's own pending item, not InAppPurchase's, and clears it.
    /// </summary>
    public void PurchaseFailed(string itemID) {
        if (FM2_PowerUpBase._purchasedItem != null) {
            FM2_PowerUpBase._purchasedItem.PurchaseFailed();
            FM2_PowerUpBase._purchasedItem = null;
        }
    }

    /// <summary>
    /// The item ID is placed inside a single-quoted JS string; the JS callback refreshes user items
    /// and reports the result with that same ID.
    /// </summary>
    public void PurchaseJS(string item) {
        if(jsAPILoaded) {
            Log("PurchaseJS(" + item + ")");
            Application.ExternalEval(@"
				sollenex.mtx.purchaseItems(['" + item + @"'], function(result) {
					Log('Try buy callback');
					
					if  (result.success) {
						Log('purchase complete (" + item + @")');
						getUserItems();
						
						SendUnityMessage('PurchaseComplete', '" + item + @"');
					} else {
						Log('purchase failed (" + item + @")');
						SendUnityMessage('PurchaseFailed', '" + item + @"');
					}
				});
	
				Log('purchase sent....');
			");
        }
        
    }

    /// <summary>
    /// Skips to the next colon, then to the next quote, and collects chars up to the closing quote;
    /// e.g. : "gold5" gives gold5. A missing delimiter runs past the end and throws.
    /// </summary>
    string ReadID(string json, int start)
    {
        while (json[start] != ':') start++;
        while (json[start] != '\"') start++;
        start++;

        string result = string.Empty;
        while (json[start] != '\"') {
            result += json[start];
            start++;
        }

        return result;
    }

    /// <summary>
    /// Collects the text after the colon up to the next comma, e.g. "price": 199, gives " 199",
    /// which int.Parse reads as 199. A value with no comma after it picks up later chars and fails
    /// to parse.
    /// </summary>
    int ReadPrice(string json, int start) {
        while (json[start] != ':') start++;
        start++;

        string result = string.Empty;
        while (json[start] != ',') {
            result += json[start];
            start++;
        }

        return int.Parse(result);
    }

    /// <summary>
    /// -1 marks an unknown ID; the keys carry the prefix added in ParseJsonPrice.
    /// </summary>
    public static int GetPriceOfItem(string id) {
        if (prices != null && prices.ContainsKey(id))
            return prices[id];

        return -1;
    }

    void ParseJsonPrice(string json)
    {
        prices = new Dictionary<string, int>();

        int start = 0;
        int end = -1;

        while ((end = json.IndexOf("\"identifier\"", start)) > -1) {
            // 12 is the length of "identifier" with its quotes, and 7 below is that of "price"
            // with quotes, so each search resumes past the matched key.
            start = end + 12;

            string id = ReadID(json, start);

            // Takes the first price after this identifier; a duplicate ID makes Add throw, leaving
            // only the entries read so far.
            end = json.IndexOf("\"price\"", start);
            int price = ReadPrice(json, end);
            start = end + 7;

            prices.Add("com.elsarex.sh." + id, price);
        }
    }

    void TryGetItemsFromServer()
    {
    }

    private static WWW wwwPrice = null;
    void Update()
    {
        // Polls the download each frame; once it is done, parses it, clears it and disables this
        // component so Update stops.
        if (wwwPrice != null && wwwPrice.isDone) {
            try {
                ParseJsonPrice(wwwPrice.text);
            } catch (System.Exception ex) {
                Debug.LogError("Get items from Sollenex Failed: " + ex.ToString());
            }
            wwwPrice = null;
            enabled = false;
        }
	}

    void OnSollenexAPILoaded(string userInfo)
    {
        Log("API Loaded");
        // Set before SubmitStat below, which sends only once the API is marked loaded.
        jsAPILoaded = true;
        // userInfo is split as id|name|token; id 0 means a guest, and fewer than three parts
        // throws.
        string[] split = userInfo.Split('|');
        int userId = int.Parse(split[0]);
        string username = split[1];
        _gameAuthToken = split[2];
        if (userId == 0)
        {
            SetIsGuest(true);
        }
        else
        {
            SetUserId(split[0]);
            SetUsername(username);
            SetIsGuest(false);
        }
        SubmitStat("initialized", 1);
    }

    public void PopUpError()
    {
        if (StandartDialog.Instance != null)
        {
            StandartDialog.Instance.Show("Your browser's pop-up blocker\nmay have blocked the app page.\nIf it didn't open, make sure to check\nyour blocker settings.");
        }
    }
}
