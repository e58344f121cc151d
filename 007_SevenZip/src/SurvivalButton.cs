/*
 * Survival pack button. It sizes itself to the UI camera in Awake and then hides itself, so it is
 * invisible and unregistered until Show. Show marks it unlocked, toggles every child sprite and
 * fills the record label from the survival pack progress. Down/Out shrink the medallion and nudge
 * depth. Click plays a wrong-click sound when locked and opens survival level 0 for the survival
 * pack.
 */
using UnityEngine;

/// <summary>
/// Кнопка выбора набора уровней "выживание".
/// </summary>
public class SurvivalButton : LevelPackButton
{
    const int ANIMATION_LENGTH = 15;

    /// <summary>
    /// Canvas size used in SetScale to place the record block relative to the button.
    /// </summary>
    const int CANVAS_WIDTH = 262;
    const int CANVAS_HEIGTH = 260;

    [SerializeField]
    exSprite bigHole;
    [SerializeField]
    Transform medallion;
    [SerializeField]
    Transform record;
    [SerializeField]
    exSpriteFont recordText;

    /// <summary>
    /// Measures bigHole instead of the border, so the hit box set in SetScale follows the hole
    /// sprite.
    /// </summary>
    public override float Heigth
    {
        get { return bigHole.height* bigHole.scale.y; }
    }

    public override float Width
    {
        get { return bigHole.width*bigHole.scale.x; }
    }

    /// <summary>
    /// Stores the pack id and marks it unlocked; SetActive sets the same flag again.
    /// </summary>
    public override void SetLevelPack(Constants.LevelPack id)
    {
        levelPack = id;
        unlocked = true;
        SetActive(true);
    }

    public override void Show()
    {
        Show(true);
    }

    /// <summary>
    /// Показывает кнопку.
    /// </summary>
    public void Show(bool needUnlockCheck = true)
    {
        // Registers with listener argument 0, while LevelButton uses 1.
        BoxButtonListener.GetInstance().AddButton(this, 0);

        if (needUnlockCheck)
            unlocked = true;

        // GetComponentsInChildren includes this object's own sprite, so the next line then sets
        // the root sprite the opposite way, shown only while locked.
        foreach (exSpriteBase e in GetComponentsInChildren<exSpriteBase>())
            e.renderer.enabled = e.enabled = unlocked;

        sprite.renderer.enabled = sprite.enabled = !unlocked;

        // Shows the survival pack's saved progress and rebuilds the label mesh so the new text is
        // drawn.
        recordText.text = LevelLoader.Instance.GetLevelPackProgress(Constants.LevelPack.SURVIVAL).ToString();
        recordText.ForceUpdateMesh(recordText.GetComponent<MeshFilter>().sharedMesh);
    }

    /// <summary>
    /// Скрывает кнопку.
    /// </summary>
    public override void Hide()
    {
        BoxButtonListener.GetInstance().RemoveButton(this);

        foreach (exSpriteBase e in GetComponentsInChildren<exSpriteBase>())
            e.renderer.enabled = e.enabled = false;
    }

    /// <summary>
    /// Показывает кноку как открытую без анимаций.
    /// </summary>
    public override void AnimateOpened()
    {
        Show(true);
    }

    /// <summary>
    /// Устанавливает кнопку доступной для нажатия.
    /// </summary>
    public override void SetActive(bool actived = true)
    {
        unlocked = true;
    }

    /// <summary>
    /// Нажали.
    /// </summary>
    public override void Down()
    {
        // 0.9090909 is about 1/1.1, shrinking the medallion on x and y while z stays 1.
        Vector3 s = Vector3.one * 0.9090909f;
        s.z = 1;
        medallion.localScale = s;
        // Down moves z by -1 and Out by +1, so the two must pair up or the button's depth drifts.
        transform.localPosition += new Vector3(0, 0, -1);

        // Sets the inherited needSound flag to whether the button is unlocked.
        needSound = unlocked;
    }

    /// <summary>
    /// Нажали (отжали палец)
    /// </summary>
    public override void Click()
    {
        Out();

        if (unlocked)
        {}
        else
            SoundsPlayer.Instance.PlayClip(UISourcesStorage.Instance.AudioSourceClick,
                                           SoundsManager.Instance.GetRandomClipFromFolder(WRONG_SOUND),
                                           QueueType.NotEnqueueForce);

        // This opens survival level 0 whenever levelPack is SURVIVAL, even after the locked-branch
        // sound.
        if (levelPack == Constants.LevelPack.SURVIVAL)
        {
            LevelLoader.Instance.OpenLevel(levelPack, 0);
            return;
        }
    }

    /// <summary>
    /// Мышку убрали с кнопки.
    /// </summary>
    public override void Out()
    {
        medallion.localScale = Vector3.one;
        transform.localPosition -= new Vector3(0, 0, -1);
    }

    //Устанавливает размер кнопки.
    protected override void SetScale(float scale)
    {
        defaultScale = scale;

        Vector2 s = new Vector2(scale, scale);

        foreach (exSprite e in GetComponentsInChildren<exSprite>())
            e.scale = s;

        foreach (exSprite e in record.GetComponentsInChildren<exSprite>())
        {
            // Record sprites get scale*ANIMATION_TIME; e.g. scale 0.5 gives 0.15. Their meshes are
            // rebuilt right away.
            e.scale = new Vector2(defaultScale, defaultScale) * ANIMATION_TIME;

            e.ForceUpdateMesh(e.GetComponent<MeshFilter>().sharedMesh);
        }

        foreach (exSpriteFont e in record.GetComponentsInChildren<exSpriteFont>())
        {
            e.scale = new Vector2(defaultScale, defaultScale) * ANIMATION_TIME;

            e.ForceUpdateMesh(e.GetComponent<MeshFilter>().sharedMesh);
        }

        Vector3 p;

        p = record.localPosition;
        // The record block goes right and down of the centre; at scale 1 it lands at (57.64,
        // -114.4).
        p.x = CANVAS_WIDTH*defaultScale*0.22f;
        p.y = CANVAS_HEIGTH*defaultScale*-0.44f;
        record.localPosition = p;

        offset_x = (ph = Width) / (-2.0f);
        offset_y = (height = Heigth) / (-2.0f);
    }

    void Update()
    {}

    void Awake()
    {
        sprite = GetComponent<exSprite>();

        Camera camera = GameObject.FindGameObjectWithTag("UI_Camera").camera;
        float view = camera.orthographicSize * 2;

        // 936 world units of view height give scale 1; e.g. orthographicSize 234 gives a view of
        // 468 and scale 0.5.
        SetScale(view / 936);

        Hide();
    }
}
