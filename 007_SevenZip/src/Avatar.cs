using UnityEngine;

/// <summary>
/// A friend's picture shown ahead of the player during a run with the friend's name and place:
/// it slides down as the player closes in on the friend's score and shrinks away when passed.
/// HighscoreManager gives it its mesh and material.
/// </summary>
public class Avatar : MonoBehaviour
{
	private static Avatar instance;

	[SerializeField]
	private exSpriteFont nameText;

	[SerializeField]
	private exSpriteFont positionText;

	/// <summary>
	/// How far AnimateDown moves it.
	/// </summary>
	[SerializeField]
	private float downDistance = 2f;

	/// <summary>
	/// Units per second down, and share of the scale per second when hiding.
	/// </summary>
	[SerializeField]
	private float speed = 2f;

	private MeshFilter selfMFilter;

	private MeshRenderer selfRenderer;

	private Vector3 normalPos;

	private Vector3 normalScale;

	private bool hiding;

	public static Avatar Instance
	{
		get { return instance; }
	}

	public bool Showed { get; private set; }

	public bool AnimatingDown { get; private set; }

	/// <summary>
	/// The score of the friend shown.
	/// </summary>
	public int CurrentScore { get; private set; }

	public MeshFilter SelfMFilter
	{
		get { return selfMFilter; }
	}

	public MeshRenderer SelfRenderer
	{
		get { return selfRenderer; }
	}

	public void Show(Texture2D avatar, int score, string name, int position)
	{
		CurrentScore = score;
		Showed = true;
		AnimatingDown = false;
		hiding = false;
		transform.localPosition = normalPos;
		transform.localScale = normalScale;
		if (selfRenderer.sharedMaterial != null)
		{
			selfRenderer.sharedMaterial.mainTexture = avatar;
		}
		SetText(nameText, name);
		SetText(positionText, position.ToString());
		SetDrawn(true);
	}

	public void AnimateDown()
	{
		if (Showed)
		{
			AnimatingDown = true;
		}
	}

	public void AnimateHide()
	{
		if (Showed)
		{
			hiding = true;
		}
	}

	public void Hide()
	{
		Showed = false;
		AnimatingDown = false;
		hiding = false;
		transform.localPosition = normalPos;
		transform.localScale = normalScale;
		SetDrawn(false);
	}

	private void SetDrawn(bool drawn)
	{
		foreach (Renderer item in GetComponentsInChildren<Renderer>())
		{
			item.enabled = drawn;
		}
	}

	private static void SetText(exSpriteFont font, string text)
	{
		font.text = text;
		font.ForceUpdateMesh(font.GetComponent<MeshFilter>().sharedMesh);
	}

	private void Awake()
	{
		instance = this;
		selfMFilter = GetComponent<MeshFilter>();
		selfRenderer = GetComponent<MeshRenderer>();
		normalPos = transform.localPosition;
		normalScale = transform.localScale;
		Hide();
	}

	private void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	private void Update()
	{
		if (!Showed)
		{
			return;
		}
		if (hiding)
		{
			Vector3 scale = transform.localScale - normalScale * speed * Time.deltaTime;
			if (scale.x <= 0f)
			{
				Hide();
				return;
			}
			transform.localScale = scale;
		}
		if (AnimatingDown)
		{
			Vector3 pos = transform.localPosition;
			pos.y = Mathf.Max(normalPos.y - downDistance, pos.y - speed * Time.deltaTime);
			transform.localPosition = pos;
		}
	}
}
