/*
 * Drives one numbered level tile on the level picker. It sizes the tile to the UI camera, swaps
 * its atlas sprite by locked/extreme state, shows a digit sprite and up to three star children,
 * and answers press, release and click input. Awake sets the scale, which also draws the number
 * and loads the saved stars, so the tile is filled before any setter runs. Opened and Extreme
 * redraw the frame through UpdateOpened, and every visual change ends with UpdateMesh. Level 1
 * first plays a pack-specific comic, and the level opens when the comic raises "hide".
 */
using System.Collections.Generic;
using UnityEngine;

//Generic kind of level button. Changes its appearance and reaction according to the level pack current.
public class LevelButton : BoxButton, IComicsListener
{
    private const string OPEN_LVL        = "lvl";
    private const string CLOSE_LVL       = "lvl_locked";

    private const string OPEN_EXTR_LVL   = "extreme_lvl";
    private const string CLOSE_EXTR_LVL  = "extreme_locked";


    /// <summary>
    /// Template star object; SetStars clones it once per earned star, and SetScale scales it so the
    /// clones start at the tile's scale.
    /// </summary>
    [SerializeField]
    private GameObject star;

    private int number   = 1;
    private bool opened  = false;
    private bool extreme = false;

    private exSprite sprite;
    private exSprite number1;

    private List<GameObject> starsList;

	private const float BUTTONS_IN_SCREEN = 5.8f;

    /// <summary>
    /// Registers with the shared button listener (second argument 1), caches the frame and the
    /// digit sprite from child 0, then scales the tile.
    /// </summary>
    void Awake()
    {
        BoxButtonListener.GetInstance().AddButton(this, 1);
        sprite  = GetComponent<exSprite>();
        number1 = transform.GetChild(0).GetComponent<exSprite>();
        sprite.updateFlags = exPlane.UpdateFlags.Color;
		
		// The orthographic view is 2*orthographicSize tall, so this scale fits 5.8 tiles
		// vertically; e.g. size 5 and sprite height 100 give 10/(5.8*100) ≈ 0.0172.
		SetScale(GameObject.FindGameObjectWithTag("UI_Camera").camera.orthographicSize * 2.0f / (BUTTONS_IN_SCREEN * GetComponent<exSprite>().height));
    }

    public int Number
    {
        set
        {
            // Values outside 1..74 are silently ignored and keep the old number.
            if (value >= 1 && value <= 74)
            {
                number = value;
                UpdateNumber();
            }
        }
        get { return number; }
    }

    public bool Opened
    {
        set
        {
            opened = value;
            UpdateOpened();
        }
        get { return opened; }
    }

    public bool Extreme
    {
        set
        {
            extreme = value;
            UpdateOpened();
        }
        get { return extreme; }
    }

    public float Width
    {
        get
        {
            // On-screen size is the atlas size times the current scale; SetStars uses Height to
            // place stars.
            return sprite.width * sprite.scale.x;
        }
    }

    public float Height
    {
        get
        {
            return sprite.height * sprite.scale.y;
        }
    }

    /// <summary>
    /// Counts outside 0..3 leave the current stars as they are. Otherwise every old star is
    /// destroyed and the list is rebuilt.
    /// </summary>
    public void SetStars(int stars)
    {
        if (stars < 0 || stars > 3)
            return;

        if (starsList != null)
            while (starsList.Count > 0)
            {
                Destroy(starsList[0].gameObject);
                starsList.Remove(starsList[0]);
            }
        starsList = new List<GameObject>();

        for (int i = 0; i < stars; i++)
        {
            starsList.Add(Instantiate(star) as GameObject);
            starsList[i].transform.parent = transform;
            var starSprite = starsList[i].GetComponent<exSprite>();
            // x = starWidth*(i-1), so three stars sit at -w, 0 and +w around the tile centre. They
            // sit lower on extreme tiles (0.38 vs 0.43 of Height), with z -0.01 drawing them in
            // front.
            starSprite.transform.localPosition = new Vector3(starSprite.width * starSprite.scale.x * (i - 1), Height * (extreme ? -0.38f : -0.43f), -0.01f);
        }

        UpdateMesh();
    }

    /// <summary>
    /// Re-registers with the listener that Hide removed it from, and reactivates the whole
    /// hierarchy.
    /// </summary>
    public void Show()
    {
        BoxButtonListener.GetInstance().AddButton(this, 1);
        sprite.enabled = true;
        this.gameObject.SetActiveRecursively(true);
    }

    public void Hide()
    {
        BoxButtonListener.GetInstance().RemoveButton(this);
        sprite.enabled = false;
        this.gameObject.SetActiveRecursively(false);
    }

    public override void Down()
    {
		transform.localScale = Vector3.one * 1.1f;
    }

    public override void Click()
    {
		// Restores the scale that Down enlarged before any branch returns.
		Out();
        if (!opened)
        {
            return;
        }
        // Only level 1 gets a comic. Packs not in the switch keep the Runner picture.
        if (number == 1)
        {
            ComicsPicture comicsPicture = ComicsPicture.Runner;
            switch (LevelPickerScreen.Instance.LevelPack)
            {
                case Constants.LevelPack.BARRIER:
                    comicsPicture = ComicsPicture.Barrier;
                    break;
                case Constants.LevelPack.SHEEP:
                    comicsPicture = ComicsPicture.Sheep;
                    break;
                case Constants.LevelPack.POWERLIFTER:
                    comicsPicture = ComicsPicture.PowerLifter;
                    break;
                case Constants.LevelPack.ROPERS:
                    comicsPicture = ComicsPicture.Pullers;
                    break;
                case Constants.LevelPack.BULLMAN:
                    comicsPicture = ComicsPicture.Bullman;
                    break;
                case Constants.LevelPack.HERMES:
                    comicsPicture = ComicsPicture.Hermes;
                    break;
            }
            if (comicsPicture != ComicsPicture.None)
            {
                Comics.Instance.ShowTexture(comicsPicture);
                // Registers as comic listener so that ComicsAnimEvent opens the level once the
                // comic signals "hide".
                Comics.Instance.AddListener(this);
            }
            else
                OpenLevel();
        }
        else
            OpenLevel();
    }

    public override void Out()
    {
		transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Numbers above 9 all show the "0_red" digit; e.g. 12 uses index 0. The stars come from
    /// LevelLoader with the zero-based level index number-1.
    /// </summary>
    private void UpdateNumber()
    {
        number1.enabled = true;
        int index = number;
        if (index > 9)
            index = 0;
        number1.SetSprite(number1.atlas, number1.atlas.GetIndexByName(index.ToString() + "_red"));
        SetStars(LevelLoader.Instance.GetLevelProgress(LevelPickerScreen.Instance.LevelPack, number-1));
        UpdateMesh();
    }

    //Set scale and ajusting the size.
    private void SetScale(float scale)
    {
        // Sets the tile scale and the hit box; e.g. width 100 at scale 0.5 gives ph 50 and
        // offset_x -25, so offsets are minus half of each size.
        sprite.updateFlags = exPlane.UpdateFlags.Color;
        sprite.scale = new Vector2(scale, scale);
        star.GetComponent<exSprite>().scale = new Vector2(scale, scale);

        UpdateNumber();

        offset_x = (ph = sprite.width*scale)/(-2.0f);
        offset_y = (height = sprite.height*scale)/(-2.0f);
    }

    /// <summary>
    /// Rebuilds the shared meshes of the frame, the digit and each star after a sprite or scale
    /// change, so the new look is drawn.
    /// </summary>
    private void UpdateMesh()
    {
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        number1.ForceUpdateMesh(number1.transform.GetComponent<MeshFilter>().sharedMesh);
        if (starsList != null)
            foreach (var star in starsList)
                star.GetComponent<exSprite>().ForceUpdateMesh(star.transform.GetComponent<MeshFilter>().sharedMesh);
    }

    /// <summary>
    /// Picks one of four atlas frames from extreme × opened. An open tile re-runs UpdateNumber to
    /// re-enable the digit and refresh its stars. A locked tile hides the digit.
    /// </summary>
    private void UpdateOpened()
    {
        if (extreme)
        {
            if (opened)
            {
                sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(OPEN_EXTR_LVL));
                UpdateNumber();
            }
            else
            {
                sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(CLOSE_EXTR_LVL));
                number1.enabled = false;
            }
        }
        else
        {
            if (opened)
            {
                sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(OPEN_LVL));
                UpdateNumber();
            }
            else
            {
                sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(CLOSE_LVL));
                number1.enabled = false;
            }
        }

        UpdateMesh();
    }

    private void OpenLevel()
    {
        // LevelLoader takes zero-based level indices, so tile 1 opens index 0.
        LevelLoader.Instance.OpenLevel(LevelPickerScreen.Instance.LevelPack, number - 1);
    }

    #region IComicsListener implementation

    public void ComicsAnimEvent(string eventName)
    {
        switch (eventName)
        {
            case "hide":
                // All cameras are switched off before the level loads; nothing happens if the tile
                // is no longer open.
                if (opened)
				{
                    var cameras = Camera.allCameras;
                    for (int i = 0, iMax = cameras.Length; i < iMax; i++)
                    {
                        cameras[i].enabled = false;
                    }
                    OpenLevel();
                }
                break;
        }
    }

    #endregion
}
