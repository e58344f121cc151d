/*
 * A dialog that compares cloud save data with this device's data. Awake lays out and scales the
 * backdrop, heading, two text columns and three choice buttons from the first camera's viewport,
 * rebuilds every child mesh and starts hidden. ShowDateDialog fills the cloud column from its
 * arguments and the device column from local game state. Power-ups and helmets are counted from
 * their serialised strings by CountPowerUps and CountHelmets. The device, cloud and off buttons
 * each hide the dialog when clicked.
 */
using UnityEngine;
using System;

public class iCloudQuestion : MonoBehaviour
{
    [SerializeField]
    iCloudDeviceButton deviceButton;
    [SerializeField]
    iCloudiCloudButton icloudButton;
    [SerializeField]
    iCloudOffButton offerButton;
    [SerializeField]
    LBButtonPlate plateButton;
    [SerializeField]
    exSpriteFont headText;
    [SerializeField]
    exSpriteFont iCloudText;
    [SerializeField]
    exSpriteFont deviceText;

    exSprite sprite;
    Camera cam;

    int deviceCoins;
    int deviceMeters;

    /// <summary>
    /// The screen height is divided into this many button-sprite heights to get head_scale.
    /// </summary>
    const float BUTTONS_IN_SCREEN = 10f;

    public static iCloudQuestion Instance
    {
        get;
        private set;
    }

    /// <summary>
    /// Reads the backdrop sprite, which Hide disables along with every other child plane.
    /// </summary>
    public bool Showed
    {
        get
        {
            return sprite.enabled;
        }
    }

    void Show()
    {
    }

    /// <summary>
    /// Disables every child plane and removes the four buttons from the listener.
    /// </summary>
    public void Hide()
    {
        exPlane[] planes = GetComponentsInChildren<exPlane>();
        foreach (exPlane pl in planes)
            pl.enabled = false;
        deviceButton.Hide();
        icloudButton.Hide();
        offerButton.Hide();
        plateButton.Hide();
    }

    public void ShowDateDialog(DateTime iCloudDate, DateTime deviceDate, int coins, float meters, string powerUps, string helmets, string deviceName)
    {
        Debug.Log("Show Diff dialog");
        iCloudText.text = System.String.Concat("Cloud:",
			Environment.NewLine, deviceName, Environment.NewLine,
			"Date: ", iCloudDate.ToShortDateString(), Environment.NewLine,
			"Time: ", iCloudDate.ToShortTimeString(), " UTC", Environment.NewLine,
			"Coins: ", coins, Environment.NewLine,
			"Power-ups: ", CountPowerUps(powerUps), "/39", Environment.NewLine,
			"Helmets acquired: ", CountHelmets(helmets), Environment.NewLine,
			"Highscore: ", meters, "m");
        iCloudText.ForceUpdateMesh(iCloudText.GetComponent<MeshFilter>().sharedMesh);
        string name = SystemInfo.deviceName;
            name = SystemInfo.deviceModel;
        deviceText.text = System.String.Concat("Device:", Environment.NewLine, name,
			Environment.NewLine,
			"Date: ", deviceDate.ToShortDateString(), Environment.NewLine,
			"Time: ", deviceDate.ToShortTimeString(), " UTC", Environment.NewLine,
			"Coins: ", GameInfo.GetTotalCoin(), Environment.NewLine,
			"Power-ups: ", CountPowerUps(FM2_iCloudUpgrades.Instance.SaveTo_iCloud()), "/39", Environment.NewLine,
			"Helmets acquired: ", CountHelmets(OutfitManager.BuildiCloudString()), Environment.NewLine,
			"Highscore: ", LevelLoader.Instance.GetLevelProgress(Constants.LevelPack.SURVIVAL, 0), "m");
        deviceText.ForceUpdateMesh(deviceText.GetComponent<MeshFilter>().sharedMesh);
        Show();
    }

    /// <summary>
    /// Splits on '#' and returns the token after "_outfit/inventory/count" minus one; for example
    /// "a#_outfit/inventory/count#4" gives 3. It returns 0 when the key is absent. A value that
    /// does not parse is skipped, and the search carries on.
    /// </summary>
    static int CountHelmets(string helmets)
    {
        string[] o = helmets.Split(new char[] { '#' });
        int retval = 0;
        for (int u = 0; (u < o.Length - 1); u++)
        {
            if (o[u] == "_outfit/inventory/count" && int.TryParse(o[u + 1], out retval))
            {
                return retval - 1;
            }
        }
        return retval;
    }

    /// <summary>
    /// Fields are separated by '|'. From the third '|' onward, each field closed by a '|' is parsed
    /// and added. The last character is never read. For example, "a|b|2|3|x" gives 2 + 3 = 5.
    /// </summary>
    static int CountPowerUps(string powerUps)
    {
        int count = 0;
        string powerUp = System.String.Empty;
        int part = 0;
        for (int i = 0; i < powerUps.Length - 1; i++)
        {
            if (powerUps[i] == '|')
            {
                part++;
                if (part > 2)
                {
                    int tmp = 0;
                    if (int.TryParse(powerUp, out tmp))
                        count += tmp;
                }
                powerUp = System.String.Empty;
            }
            else 
            {
                powerUp += powerUps[i].ToString();
            }
        }
        return count;
    }

    void Awake()
    {
        Instance = this;
        sprite = GetComponent<exSprite>();
        // Uses the first listed camera and places the dialog at viewport x 0.275, mid-height, 5
        // units deep.
        cam = Camera.allCameras[0];
        transform.position = cam.ViewportToWorldPoint(new Vector3(0.275f, 0.5f, 5f));
        // top is twice the world y of the viewport's top edge; halfWidth is the world width of 55%
        // of the viewport.
        float top = cam.ViewportToWorldPoint(new Vector3(0f, 1f, 0f)).y * 2f;
        float halfWidth = cam.ViewportToWorldPoint(new Vector3(.55f, 0f, 0f)).x - cam.ViewportToWorldPoint(new Vector3(0f, 0f, 0f)).x;
        // The x scale makes the backdrop three screen widths wide.
        sprite.scale = new Vector2(cam.orthographicSize * 2f * cam.aspect * 3f / sprite.width, cam.orthographicSize * 2f * cam.aspect / sprite.height);
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);

        // For example, an orthographic size of 5 and a button sprite 20 high give 10 / (10 × 20) =
        // 0.05. The buttons get 0.8 of this value.
        float head_scale = cam.orthographicSize * 2f / (BUTTONS_IN_SCREEN * deviceButton.SpriteHeigth);
        headText.scale = new Vector2(head_scale, head_scale) * 0.5f;
        deviceText.scale = new Vector2(head_scale, head_scale) * 0.3f;
        iCloudText.scale = new Vector2(head_scale, head_scale) * 0.3f;
        headText.transform.localPosition = new Vector3(0, top * 0.3f, -2f);
        deviceText.transform.localPosition = new Vector3(halfWidth * -0.47f, top * -0.015f, -2f);
        iCloudText.transform.localPosition = new Vector3(halfWidth * 0.03f, top * -0.015f, -2f);
        deviceButton.transform.localPosition = new Vector3(halfWidth * -0.25f, top * -0.25f, -2f);
        icloudButton.transform.localPosition = new Vector3(halfWidth * 0.25f, top * -0.25f, -2f);
        offerButton.transform.localPosition = new Vector3(0, top * -0.4f, -2f);

        deviceButton.SetScale(head_scale * 0.8f);
        icloudButton.SetScale(head_scale * 0.8f);
        offerButton.SetScale(head_scale * 0.8f);

        // Meshes are rebuilt after all the scale and position changes so they match.
        exSprite[] spr = GetComponentsInChildren<exSprite>();
        foreach (exSprite s in spr)
            s.ForceUpdateMesh(s.transform.GetComponent<MeshFilter>().sharedMesh);
        exSpriteFont[] txt = GetComponentsInChildren<exSpriteFont>();
        foreach (exSpriteFont t in txt)
            t.ForceUpdateMesh(t.transform.GetComponent<MeshFilter>().sharedMesh);
        Hide();
    }
}
