/*
 * Shows the banner for the selected level pack on the level picker, with a progress caption, a
 * Roman numeral and arrow buttons that lead to neighbouring packs. LevelPickerScreen calls
 * SetScale so the banner matches the map buttons, and calls Show when it lists a pack's levels.
 * Show reads the pack and the UI camera from LevelPickerScreen.Instance, so that singleton must
 * already exist. Positions and offsets come from Width and Heigth, which measure the first child's
 * sprite after scaling. The scale must therefore be set before positions are worked out.
 */
using UnityEngine;

public class LevelPackSprite : MonoBehaviour
{
	#region Texture names
	
	private const string SURVIVAL_NAME = "survival_lvl_pack";
	
	private const string RUNNER_NAME = "runner_lvl_pack";
	
	private const string BARRIER_NAME = "barrier_lvl_pack";
	
	private const string SHEEP_NAME = "sheep_lvl_pack";

	private const string POWERLIFTER_NAME = "powerlifter_lvl_pack";

    private const string ROPERS_NAME = "sheeppullers_lvl_pack";

    private const string BULLMAN_NAME = "cowthrower_lvl_pack_new";

    private const string HERMES_NAME = "germes_lvl_pack";
	
	#endregion
	
	[SerializeField]
	private NextLevelPackButton		leftButton;
	
	[SerializeField]
	private NextLevelPackButton		rightButton;
	
	[SerializeField]
	private exSpriteFont			progressText;

    [SerializeField]
    private exSprite shadow;

    [SerializeField]
    private Transform[] legs;

    [SerializeField]
    private exSpriteFont numberText;

    [SerializeField]
    private exSprite numberPlank;
	
	private exSprite 				sprite;
	
	private Transform				border;
	
	private Constants.LevelPack		levelPack;
	
	/// <summary>
	/// Reads the first child's sprite, which Awake assigns to border, so this and Width throw until
	/// Awake has run.
	/// </summary>
	public float Heigth {get{ return border.GetComponent<exSprite>().height * border.GetComponent<exSprite>().scale.y;}}
	
	public float Width {get{return border.GetComponent<exSprite>().width *border.GetComponent<exSprite>().scale.x;}}
	
	public void SetScale(float scale)
	{
		// SetScale can run before this component's Awake, while sprite is still null, so Awake is
		// called here to fetch the sprite and border first.
		if(sprite == null)
			Awake();
		foreach(exSprite s in transform.GetComponentsInChildren<exSprite>())
		{
			s.scale = new Vector2(scale, scale);
		}
		rightButton.SetScale(scale);
		leftButton.SetScale(scale);

        // The caption is drawn at 0.3 of the pack scale, so a scale of 2 gives 0.6.
        progressText.scale = new Vector2(scale, scale) * 0.3f;
	
        // Rebuilding the meshes makes the new scale visible at once rather than on the next
        // update.
        sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
        border.GetComponent<exSprite>().ForceUpdateMesh(border.GetComponent<MeshFilter>().sharedMesh);
        progressText.ForceUpdateMesh(progressText.transform.GetComponent<MeshFilter>().sharedMesh);

        shadow.scale = new Vector2(scale, scale) * 2.0f;
        // This comes after the scaling above because Width and Heigth include the scale. The
        // shadow sits 55% of the width to the right and 25% of the height below.
        shadow.transform.localPosition = new Vector3(Width * 0.55f, Heigth * -0.25f, 0.6f);

        foreach(Transform t in legs)
        {
            // Every leg gets the same local position, 5% of the banner height below the origin.
            t.localPosition = new Vector3(0.0f, Heigth * -0.05f, 0.1f);
        }

        numberText.scale = new Vector2(scale, scale) * 0.25f;
        numberText.transform.localPosition = new Vector3(Width * 0.38f, Heigth * 0.37f, -0.6f);
        numberPlank.ForceUpdateMesh(numberPlank.transform.GetComponent<MeshFilter>().sharedMesh);
        numberText.ForceUpdateMesh(numberText.transform.GetComponent<MeshFilter>().sharedMesh);
    }

    public void Show()
    {
        // Hide also hides both arrows, so after this only SetLevelPack decides which arrows
        // reappear.
        Hide();
        foreach (exSprite s in transform.GetComponentsInChildren<exSprite>())
        {
            s.enabled = true;
        }
        numberText.enabled = progressText.enabled = true;
        // Puts the banner at the horizontal centre, 80% up the UI camera's viewport, and keeps its
        // own depth.
        Vector3 pos = LevelPickerScreen.Instance.CurrentCamera.ViewportToWorldPoint(new Vector3(0.5f, 0.8f, 0.0f));
        pos.z = transform.position.z;
        transform.position = pos;
        SetLevelPack(LevelPickerScreen.Instance.LevelPack);
        // Survival shows a distance, so progress 120 gives "120m". Other packs show done/total,
        // such as "3/10".
        if (levelPack == Constants.LevelPack.SURVIVAL)
            progressText.text = LevelLoader.Instance.GetLevelPackProgress(levelPack).ToString() + "m";
        else
            progressText.text = LevelLoader.Instance.GetLevelPackProgress(levelPack) + "/" + LevelLoader.Instance.GetLevelPackSize(levelPack);
        progressText.ForceUpdateMesh(progressText.transform.GetComponent<MeshFilter>().sharedMesh);

        // Where the caption sits depends on the pack art. Unmatched packs put it at the local
        // origin, and the caption keeps its original z.
        switch(levelPack)
        {
            case Constants.LevelPack.RUNNER:
            case Constants.LevelPack.BARRIER:
            case Constants.LevelPack.SHEEP:
            case Constants.LevelPack.BULLMAN:
            case Constants.LevelPack.HERMES:
                pos = new Vector3(Width * 0.3f, Heigth * -0.3f);  
                break;
            case Constants.LevelPack.POWERLIFTER:
            case Constants.LevelPack.ROPERS:
                pos = new Vector3(0.0f, Heigth * 0.3f);
                break;
            case Constants.LevelPack.SURVIVAL:
                pos = new Vector3(Width * 0.25f, Heigth * 0.3f);  
                break;
            default:
                pos = Vector3.zero;
                break;
        }
        pos.z = progressText.transform.localPosition.z;
        progressText.transform.localPosition = pos;
    }

    public void Hide()
    {
        foreach (exSprite s in transform.GetComponentsInChildren<exSprite>())
        {
            s.enabled = false;
        }
        numberText.enabled = progressText.enabled = false;
        HideButtons();
    }
	
	public void SetLevelPack(Constants.LevelPack id)
	{
		HideButtons();

		levelPack = id;
		sprite.SetSprite(sprite.atlas, sprite.atlas.GetIndexByName(LevelPackName(id)), false);
		sprite.ForceUpdateMesh(GetComponent<MeshFilter>().sharedMesh);
		border.GetComponent<exSprite>().ForceUpdateMesh(border.GetComponent<MeshFilter>().sharedMesh);
		
		// Survival gets no arrows and no new numeral, so numberText keeps its previous text.
		if(levelPack == Constants.LevelPack.SURVIVAL)
			return;
		
		
		// Neighbours are found by enum order. RUNNER has no left arrow, HERMES has no right arrow,
		// and the right arrow needs the next enum value to be opened.
		if(levelPack != Constants.LevelPack.RUNNER)
			leftButton.Show();
		
		if ( levelPack != Constants.LevelPack.HERMES && LevelLoader.Instance.LevelPackOpened(levelPack+1))
			rightButton.Show();

        // The numeral comes from the pack's integer enum value.
        numberText.text = LevelPackButton.RomeByInt((int)id);
        numberText.ForceUpdateMesh(numberText.transform.GetComponent<MeshFilter>().sharedMesh);
	}
	
	protected void HideButtons()
	{
		rightButton.Hide();
		leftButton.Hide();
	}
	
	protected string LevelPackName(Constants.LevelPack id)
	{
		switch(id)
		{
            case Constants.LevelPack.SURVIVAL:
                return SURVIVAL_NAME;
            case Constants.LevelPack.RUNNER:
                return RUNNER_NAME;
            case Constants.LevelPack.BARRIER:
                return BARRIER_NAME;
            case Constants.LevelPack.SHEEP:
                return SHEEP_NAME;
			case Constants.LevelPack.POWERLIFTER:
				return POWERLIFTER_NAME;
            case Constants.LevelPack.ROPERS:
                return ROPERS_NAME;
            case Constants.LevelPack.BULLMAN:
                return BULLMAN_NAME;
            case Constants.LevelPack.HERMES:
                return HERMES_NAME;
            default:
                return string.Empty;
		}
	}
	
	
	/// <summary>
	/// Width and Heigth depend on the border being child index 0.
	/// </summary>
	private void Awake()
	{
		sprite = transform.GetComponent<exSprite>();
        border = transform.GetChild(0);
	}
}
