/*
 * Shares a screenshot from the round screen. Awake records the static instance and hides the
 * button. Show registers it with BoxButtonListener and shows the normal sprite, with no slide
 * animation. Click resets the look, logs a share tap and starts a coroutine that waits for the end
 * of the frame, reads the whole screen into a texture, writes it as a PNG under persistentDataPath
 * and hands the file path to an Android share plugin, then may send an analytics event once. The
 * Enabled property adds the button to the listener or removes it to match its value.
 */
using UnityEngine;
using System.Collections;

public class RSShareButton : BoxButton
{
    //our instance
    protected static RSShareButton instance;

    //sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME);
    private const string FIRST_SPRITE_NAME = "shared_sreen";

    //sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME);
    private const string SECOND_SPRITE_NAME = "shared_sreen_pushed";

    //sprite
    private exSprite sprite;

    //plate
    [SerializeField] private exSprite plate;

    /// <summary>
    /// Backing field for Enabled; setting it does not change whether the sprites are drawn.
    /// </summary>
    private bool enabled;

    public bool Enabled
    {
        get
        {
            return enabled;
        }
        set
        {
            enabled = value;
            BoxButtonListener blistener = BoxButtonListener.GetInstance();
            // Without a listener, only the flag changes.
            if ( blistener != null)
            { 
                if (value)
                {
                    blistener.AddButton(this, ButtonLayerIDs.LayersIDs.RoundScreen);
                } else {
                    blistener.RemoveButton(this);
                }
            }
        }
    }

    //get our instance
    public static RSShareButton GetInstance()
    {
        return instance;
    }
    
    //Awake
    void Awake()
    {
        //gets instance
        instance = this;

        //get sprite
        sprite = GetComponent<exSprite>();

        Hide();
    }

    //show
    public void Show()
    {
        //add clickable
        BoxButtonListener.GetInstance().AddButton(this, ButtonLayerIDs.LayersIDs.RoundScreen);

        //set activity
        sprite.enabled = true;
        plate.enabled = true;

        //change sprite
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
    }

    //hide
    public void Hide()
    {
        //remove clickable
        BoxButtonListener clickable = BoxButtonListener.GetInstance();
        if (clickable != null)
        {
            clickable.RemoveButton(this);
        }

        // Hide may run before sprite has been cached, so it looks the sprite up here if it is
        // still null.
        if (sprite == null)
            sprite = GetComponent<exSprite>();

        //disable
        sprite.enabled = false;
        plate.enabled = false;
        // Setting Enabled to false also goes through the listener, so the button is removed a
        // second time after the removal above.
        Enabled = false;
    }

    //pressed
    public override void Down()
    {
        //change sprite
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(SECOND_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one * 1.1f;

    }

    //clicked
    public override void Click()
    {
        //change to original
        Out();
        // The screenshot coroutine is started on this component.
        TakeScreenShot(this);
        if (FlurryManager.ShareRS)
        {
            Flurry.Send("photo_lose");
            FlurryManager.ShareRS = false;
        }
    }

    public void TakeScreenShot(MonoBehaviour obj)
    {
        Keen.Send("share_tap", new System.Collections.Generic.Dictionary<string, object>());
        // The coroutine runs on obj, so it stops if obj's game object is deactivated or destroyed.
        obj.StartCoroutine(TakeShot());
    }

    public static IEnumerator TakeShot()
    {

        // Waiting for the end of the frame lets ReadPixels capture the fully rendered frame.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        // RGB24 with no mipmaps, so the capture has no alpha channel.
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        byte[] bytes = tex.EncodeToPNG();
        // Only the PNG bytes are kept, so the texture is destroyed right after encoding.
        GameObject.Destroy(tex);
        // The file name carries a random number so successive shares can write separate files.
        string name = "SHSS" + Random.Range(0,100500).ToString() + ".png";
        string pathToImage = System.IO.Path.Combine(Application.persistentDataPath, name);
        // WriteAllBytes replaces any file already at that path.
        System.IO.File.WriteAllBytes(pathToImage, bytes);
        // The saved path is passed as a file URI, together with fixed title and message text.
        ElsarexAndroidPlugin.Instance.ShareScreen("file://" + pathToImage, "ZalriVik On Android", "It's fun playing #ZalriVik. Join me and experience the total sheepocalypse! Get the free app on Google Play http://game-link.example/share");
    }

    //release
    public override void Out()
    {
        //change to original
        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(FIRST_SPRITE_NAME));
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        transform.localScale = Vector3.one;
    }
}
