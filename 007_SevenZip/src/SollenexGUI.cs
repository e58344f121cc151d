/*
 * Draws a debug IMGUI panel with two parts. The left shows connection state, the user's items, a
 * test purchase button and the coin total. The right shows the accumulated Sollenex log.
 */
using UnityEngine;


public class SollenexGUI : MonoBehaviour{
    private float scroll;

    private string[] items = null;

    private void Awake() {
    }

    private void OnGUI() {
        GUILayout.BeginHorizontal();

        GUILayout.BeginVertical();

        if (Sollenex.isConnected) {
            GUILayout.Label("Connected :)", GUILayout.ExpandWidth(false));
            GUILayout.Space(10f);

            GUILayout.Space(10f);
            // Items are fetched again every frame while the cached array is empty; once it is
            // non-empty, it is kept and not refreshed.
            if (items == null || items.Length <= 0) items = Sollenex.Items;

            if (items != null && items.Length > 0) {
                GUILayout.Label("Items:", GUILayout.ExpandWidth(false));
                for (int i = 0; i < items.Length; i++) {
                    GUILayout.Label("\t[" + i + "] = " + items[i], GUILayout.ExpandWidth(false));
                }
            } else
                GUILayout.Label("Items is empty", GUILayout.ExpandWidth(false));
            
            GUILayout.Space(10f);
            // Buys a fixed item through the JS purchase path.
            if (GUILayout.Button("Try to buy the goldPack", GUILayout.ExpandWidth(false)))
                Sollenex.PurchaseItem("coinpack05");

            GUILayout.Label("Total coins: " + GameInfo.TotalCoin, GUILayout.ExpandWidth(false));
        } else {
            GUILayout.Label("Not Connected", GUILayout.ExpandWidth(false));
            GUILayout.Space(10f);
            if (GUILayout.Button("Try to connect again", GUILayout.ExpandWidth(false))) {
                Sollenex.Instance.Initialize();
            }
        }

        GUILayout.EndVertical();

        GUILayout.Space(100f);
        GUIStyle style = new GUIStyle();
        style.normal.textColor = Color.yellow;
        style.alignment = TextAnchor.UpperRight;

        // A huge y offset passed every frame keeps the view scrolled to the end of the log; the
        // returned position stored in scroll is not read back.
        scroll = GUILayout.BeginScrollView(new Vector2(0, 100500)).y;
            GUILayout.Label(Sollenex.LogText, style);
        GUILayout.EndScrollView();

        GUILayout.EndHorizontal();
    }
}
