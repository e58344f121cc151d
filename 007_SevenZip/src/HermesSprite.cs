/*
 * Badge on the level picker that shows how many of 7 stars the picked pack has and switches
 * between locked and opened art at 7. It stays hidden for the UNKNOWN and HERMES packs. SetScale
 * resizes every child sprite, with the text at half scale, and rebuilds their meshes.
 */
using UnityEngine;

public class HermesSprite : MonoBehaviour
{
    private const string LOCKED_NAME = "lvl_grm";

    private const string OPENED_NAME = "lvl_grm_opened";

    [SerializeField]
    private exSpriteFont text;

    private exSprite sprite;

    public static HermesSprite Instance
    {
        get;
        private set;
    }

    public void Show()
    {
        // Hidden first, so the early return below leaves the badge off.
        Hide();

        if (LevelPickerScreen.Instance.LevelPack == Constants.LevelPack.UNKNOWN ||
            LevelPickerScreen.Instance.LevelPack == Constants.LevelPack.HERMES)
        {
            return;
        }

        text.enabled = true;

        var starsCount = LevelLoader.Instance.GetMaxStarsCount(LevelPickerScreen.Instance.LevelPack);
        // e.g. 5 stars gives "5/7" with the locked art; 7 or more gives the opened art.
        text.text = starsCount + "/" + 7;
        text.ForceUpdateMesh(text.GetComponent<MeshFilter>().sharedMesh);

        sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(starsCount >= 7 ? OPENED_NAME : LOCKED_NAME));

        // Enables and rebuilds every child sprite so the new frame and text show.
        foreach (var ex in GetComponentsInChildren<exSprite>())
        {
            ex.enabled = true;
            ex.ForceUpdateMesh(ex.GetComponent<MeshFilter>().sharedMesh);
        }
    }

    public void Hide()
    {
        foreach (var ex in GetComponentsInChildren<exSprite>())
        {
            ex.enabled = false;
        }
        text.enabled = false;
    }

    public void SetScale(float scale)
    {
        var sc = new Vector2(scale, scale);
        foreach (var ex in GetComponentsInChildren<exSprite>())
        {
            ex.scale = sc;
        }
        // The text is kept at half the sprite scale, e.g. 0.8 for sprites and 0.4 for the text.
        text.scale = sc * 0.5f;

        UpdateMesh();
    }

    private void UpdateMesh()
    {
        foreach (var ex in GetComponentsInChildren<exSprite>())
        {
            ex.ForceUpdateMesh(ex.GetComponent<MeshFilter>().sharedMesh);
        }

        text.ForceUpdateMesh(text.GetComponent<MeshFilter>().sharedMesh);
    }

    private void Awake()
    {
        Instance = this;
        sprite = GetComponent<exSprite>();
        Hide();
    }
}
