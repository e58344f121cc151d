/*
 * Hint panel shown after a run with no stars. Show picks a picture from the killer object's tag,
 * loads it through ImageManager onto a quad mesh, fills the mission heading and slides the panel
 * down from above. Hide unloads the picture again. Awake builds the quad and its material, and
 * this object destroys both in OnDestroy.
 */
using UnityEngine;

public class GameOverTricks : MonoBehaviour, IInterpolationListener
{
    /// <summary>
    /// Pixel size of the hint pictures, used only to give the quad the same aspect ratio.
    /// </summary>
    private const int TRICKS_WIDTH = 457;
    private const int TRICKS_HEIGTH = 347;

    [SerializeField]
    private exSpriteFont text;

    [SerializeField]
    private GameObject tricks;

    [SerializeField]
    private exSpriteFont headText;

    /// <summary>
    /// Order matches the curIndex values 0–5 chosen in Show.
    /// </summary>
    private string[] tricksPaths =
    {
        "_tricks/0_runner_death",
        "_tricks/1_barrier_death",
        "_tricks/2_sheep_death",
        "_tricks/3_powerlifter_death",
        "_tricks/4_laacaon_death",
        "_tricks/5_coethrower_death"
    };

    /// <summary>
    /// Kept so Hide unloads the same path Show loaded.
    /// </summary>
    private int curIndex;

    private Mesh mesh;
    private Material material;

    private Vector3 normalPos;

    private SheepWingsTooltip[] wings;

    private Interpolator inter;

    public static GameOverTricks Instance
    {
        get;
        set;
    }

    public void Show()
    {
        foreach (var r in GetComponentsInChildren<MeshRenderer>())
        {
            r.enabled = true;
        }
        text.enabled = true;

        var mapTag = GameInfo.GetInstance().Killer.tag;

        // An unlisted tag leaves curIndex at its previous value, which starts at 0.
        switch (mapTag)
        {
            case "Runner":
                curIndex = 0;
                break;
            case "Barrier":
                curIndex = 1;
                break;
            case "Sheep":
            case "SheepCorpse":
            case "SheepFly":
            case "SheepFly_Ground":
            case "SheepBag":
            case "SheepBagBang":
                curIndex = 2;
                break;
            case "PowerLifter":
            case "PowerLifterBag":
            case "PowerLifterStick":
                curIndex = 3;
                break;
            case "Ropers":
            case "SheepRope":
                curIndex = 4;
                break;
            case "BullMan":
                curIndex = 5;
                break;
        }

        // The loaded texture goes on the shared material created in Awake.
        material.mainTexture = (Texture)ImageManager.Instance[tricksPaths[curIndex]];
        tricks.renderer.sharedMaterial = material;


        // Only the first wing's control is switched off; InterpolationEnd gives it back.
        wings[0].NeedTooltipControl = false;

        inter.SetTo(normalPos);
        transform.localPosition = normalPos + new Vector3(0f, 12f, 0f);
        inter.SetFrom(transform.localPosition);
        // The state is set here but Play waits until the heading is updated.
        inter.SetState(InterpolationState.ShowUp);

        if (LevelController.IsMission)
        {
            headText.enabled = true;

            var _levelPack = -1;
            var level = -1;

            LevelController.GetLevelPackLevel(out _levelPack, out level);

            if (_levelPack >= 0 && level >= 0)
            {
                // Level index is zero-based, e.g. pack 1 and level 4 give "Level 1-5".
                headText.text = "Level " + _levelPack + "-" + (level + 1);
            }
            else
            {
                headText.text = string.Empty;
            }

            headText.ForceUpdateMesh(headText.GetComponent<MeshFilter>().sharedMesh);
        }
        else
        {
            headText.enabled = false;
        }

        inter.Play();
    }

    public void Hide()
    {
        foreach (var r in GetComponentsInChildren<MeshRenderer>())
        {
            r.enabled = false;
        }
        headText.enabled = text.enabled = false;

        // Unloads only when a texture is set, so the Hide called from Awake unloads nothing.
        if (tricks.renderer.material.mainTexture != null)
        {
            tricks.renderer.material.mainTexture = null;
            ImageManager.Instance.UnLoad(tricksPaths[curIndex]);
        }
    }

    public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        if (state == InterpolationState.ShowUp)
        {
            wings[0].NeedTooltipControl = true;
        }
    }

    private void Awake()
    {
        Instance = this;
        // Half-extents: width 4.25, height 4.25 × 347 / 457 ≈ 3.227, so the quad is about 8.5 by
        // 6.45 units.
        float TRICKS_WIDTH_WORLD = 4.25f;
        float TRICKS_HEIGHT_WORLD = TRICKS_WIDTH_WORLD * TRICKS_HEIGTH / TRICKS_WIDTH;
        mesh = new Mesh();

        var v = new Vector3[4];
        var t = new Vector2[4];
        var i = new int[6];

        // Corners run counter-clockwise from bottom-left, with UVs on the matching texture
        // corners.
        v[0] = new Vector3(-1f * TRICKS_WIDTH_WORLD, -1f * TRICKS_HEIGHT_WORLD, 0);
        v[1] = new Vector3(1f * TRICKS_WIDTH_WORLD, -1f * TRICKS_HEIGHT_WORLD, 0f);
        v[2] = new Vector3(1f * TRICKS_WIDTH_WORLD, 1f * TRICKS_HEIGHT_WORLD, 0f);
        v[3] = new Vector3(-1f * TRICKS_WIDTH_WORLD, 1f * TRICKS_HEIGHT_WORLD, 0f);

        t[0] = new Vector2(0, 0);
        t[1] = new Vector2(1, 0);
        t[2] = new Vector2(1, 1);
        t[3] = new Vector2(0, 1);

        // Two triangles, 0-1-2 and 2-3-0, cover the quad.
        i[0] = 0;
        i[1] = 1;
        i[2] = 2;
        i[3] = 2;
        i[4] = 3;
        i[5] = 0;

        mesh.vertices = v;
        mesh.uv = t;
        mesh.triangles = i;

        tricks.GetComponent<MeshFilter>().sharedMesh = mesh;
        material = new Material(Shader.Find("Custom/Atlas/Flat"));
        tricks.renderer.sharedMaterial = material;

        inter = GetComponent<Interpolator>();
        inter.SetListener(this);

        wings = GetComponentsInChildren<SheepWingsTooltip>();

        normalPos = transform.localPosition;

        foreach (var wing in wings)
        {
            wing.NeedTooltipControl = false;
        }

        // Called last because Hide uses the tricks renderer and the text fields prepared above.
        Hide();
    }

    /// <summary>
    /// The mesh and material are created by this object, so they are destroyed here.
    /// </summary>
    private void OnDestroy()
    {
        Destroy(material);
        Destroy(mesh);
    }
}
