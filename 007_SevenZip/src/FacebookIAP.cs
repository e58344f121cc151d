/*
 * Keeps one persistent FacebookIAP object and provides helpers that build and parse purchase
 * request IDs. Instance creates the object on first use. Awake destroys duplicates, keeps the
 * survivor across scene loads and turns off its per-frame updates. GetRequestID joins the device
 * ID in hex, the product ID in hex and a time stamp with underscores. ParseRequest gets the
 * product ID back from that string.
 */
using UnityEngine;

public class FacebookIAP : MonoBehaviour {
    private int    purchased;
    private string purchaseData = "none";

    //Singletone
    private static FacebookIAP instance = null;

    /// <summary>
    /// AddComponent runs Awake at once, and Awake stores the new component as instance.
    /// </summary>
    public static FacebookIAP Instance {
        get {
            //创建FacebookIAP物体，用来承载js给发过来的信息
            if (instance == null) instance = new GameObject("FacebookIAP").AddComponent<FacebookIAP>();

            return instance;
        }
    }

    private void Awake() {
        if (instance != null && instance != this) {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        instance = this;
        enabled  = false;

        Initialize();
	}

    public void Initialize(){}

    public static int Purchased {
        get { return Instance.purchased; }
    }

    public static string PurchaseData {
        get { return Instance.purchaseData; }
    }

    #region Слой сокрытия продуктов

    static string GetProductID(string url) {
        return url;
    }

    #endregion

    //Выдача результата из JS: покупки
    public void _purchaseEvent(string data) {
    }
    

    /// <summary>
    /// Each char is written as at least two lowercase hex digits, so only chars up to 0xFF
    /// round-trip through HexToString.
    /// </summary>
    static string StringToHex(string text) {
        string result = string.Empty;
        for (int i = 0, leng = text.Length; i < leng; i++)
            result += string.Format("{0:x2}", System.Convert.ToUInt32(text[i]));

        return result;
    }

    static string ByteArrayToHex(byte[] bytes) {
        string result = string.Empty;
        for (int i = 0, leng = bytes.Length; i < leng; i++)
            result += string.Format("{0:x2}", System.Convert.ToUInt32(bytes[i]));

        return result;
    }

    /// <summary>
    /// Decodes two digits per char; an odd trailing digit is skipped because the loop stops at
    /// Length - 1.
    /// </summary>
    static string HexToString(string hex) {
        string result = string.Empty;
        
        for (int i = 0, leng = hex.Length - 1; i < leng; i += 2)
            result += System.Convert.ToChar(System.Convert.ToUInt32(hex.Substring(i, 2), 16));

        return result;
    }

    static string GetRequestID (string item) {
        string productID_hex = StringToHex(GetProductID(item));
        string deviceID_hex = ByteArrayToHex(Client.DeviceID);

        return deviceID_hex + "_" + productID_hex + "_" + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second + System.DateTime.Now.Millisecond;
    }

    /// <summary>
    /// Hex text holds no underscore, so the text between the first and last '_' is exactly the
    /// product part; e.g. "0a1b_4142_1230" yields "4142", which decodes to "AB".
    /// </summary>
    static string ParseRequest (string requestID) {
        int firstIdx = requestID.IndexOf("_");
        int lastIdx = requestID.LastIndexOf("_");
        string ProductID = HexToString(requestID.Substring(requestID.IndexOf("_") + 1, lastIdx - firstIdx - 1));
        return ProductID;
    }

    /// <summary>
    /// 购物啊。
    /// </summary>
    public static void PurchaseItem(string item) {
    }

    private void LateUpdate() {
    }
    

}
