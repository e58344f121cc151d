/*
 * Builds and runs an obstacle of two Roper objects holding a row of one to five SheepRope objects
 * between them. Initialize spawns the ropers and lays the sheep out to the right of the left
 * roper. It then moves the right roper past the last sheep and precomputes three sheep positions
 * per roper animation frame. Update follows that animation and pins the ropers in place. The first
 * Hit kills both ropers and replaces the sheep with SheepFly objects, which are guided along
 * splines chosen by what was hit. The cut flag makes every later Hit do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ropers : PlayObject
{
        [SerializeField]
        private bool m_randomNumSheeps = false;
        [SerializeField]
        private int        m_numSheeps = 3;
private const int MAX_NUM_SHEEPS = 5;



private const string SOUNDS_ROPES_FALL = "Objects/Ropes/Fall";
private static int  soundRopersFall    = -2;

	/// <summary>
	/// Index 0 is the left roper, index 1 the right.
	/// </summary>
	public readonly Roper[] m_ropers = new Roper[2];

private const int NUM_SPLINES = 5;

	private Cmp_RoperVisual m_roperFrameInfo;
	private int             m_oldFrameIndex = 1;
	private SheepRope[]     m_sheeps        = new SheepRope[MAX_NUM_SHEEPS];

	private SheepFly[]      sheepFly      = new SheepFly    [MAX_NUM_SHEEPS];
	private Cmp_SheepFlySplineGuid[] moveLogic = new Cmp_SheepFlySplineGuid[MAX_NUM_SHEEPS];

	/// <summary>
	/// Three arrays of sheep positions, one per roper animation frame: shifted left by amplitude,
	/// centred, and shifted right.
	/// </summary>
	private List<Vector3[]> poses = new List<Vector3[]>(3);

	private float amplitude = 0.11f;

	private Transform        selfTransform;
	private PlayObjectStorage storage;
	private GameInfo          gameInfo;
	private AudioSource       source;

	private bool cut = false;

	private Vector3[] posesRopers = new Vector3[2];

	public override string GetKeyName()
	{
		// Gives for example "_obstacles/Ropers3", or "_obstacles/RopersRandom" when the count is
		// rolled.
		return "_obstacles/Ropers" + (m_randomNumSheeps ? "Random" : m_numSheeps.ToString());
	}

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
				selfTransform = PlayTransform;
				storage       = PlayObjectStorage.GetInstance();

				gameInfo = GameInfo.GetInstance();

				source = gameObject.GetComponent<AudioSource>();
				if (source == null)
					source = gameObject.AddComponent<AudioSource>();

				for (int i = 0; i < 3; ++i)
					poses.Add(new Vector3[MAX_NUM_SHEEPS]);
		}

		// Chooses the right-side splines for the current location before any sheep can be thrown.
		SplineManager.Build();

		// чуть приподнимем
		Vector3 pos = selfTransform.position;
		pos.y = 2.758715f;
		selfTransform.position = pos;
		
		if(m_randomNumSheeps)
			m_numSheeps = Random.Range(1,MAX_NUM_SHEEPS+1);

		cut = false;
		m_oldFrameIndex = 1;
		amplitude = 0.11f;

		Vector3 playerStartPos = selfTransform.position;

		for (int i = 0; i < 2; ++i)
		{
				Roper roperObject = null;
				roperObject = storage.CreatePlayObjectByName("_other/Roper", playerStartPos, Quaternion.identity) as Roper;
				roperObject.SetRopers(this);
				
				roperObject.IsLeft = i == 0;
				roperObject.StartMove();

				m_ropers[i] = roperObject;

				posesRopers[i] = roperObject.PlayTransform.position;
		}
		
		m_roperFrameInfo = m_ropers[0].Visual;

		Vector3 currentSheepPos;

		float currentSheepX;
		
		// Sheep start at the left roper's right edge.
		currentSheepX = m_ropers[0].PlayTransform.position.x + m_ropers[0].GetHalfLength();

		float sheepLength;

		for (int i = 0; i < m_numSheeps; ++i)
		{
				SheepRope sheepObject = null;
				sheepObject = storage.CreatePlayObjectByName("_other/SheepRope", playerStartPos, Quaternion.identity) as SheepRope;
				sheepObject.SetRopers(this);

				sheepLength = sheepObject.GetHalfLength();

				currentSheepPos = sheepObject.PlayTransform.position;
				// Each sheep is centred one half-length past the running x, which then moves on
				// another half-length: with the edge at 0.5 and a half-length of 0.4, sheep sit at
				// 0.9, 1.7 and 2.5.
				currentSheepPos.x = currentSheepX += sheepLength;
				currentSheepX += sheepLength;
				sheepObject.PlayTransform.position = currentSheepPos;

				poses[1][i] = currentSheepPos;

				currentSheepPos.x -= amplitude;
				poses[0][i] = currentSheepPos;

				currentSheepPos.x += amplitude + amplitude;
				poses[2][i] = currentSheepPos;

				m_sheeps[i] = sheepObject;
		}
		currentSheepX += m_ropers[1].GetHalfLength();

		currentSheepPos = m_ropers[1].PlayTransform.position;
		currentSheepPos.x = currentSheepX;
		// The right roper goes half its length past the last sheep, and that spot is saved for
		// Update to hold.
		m_ropers[1].PlayTransform.position = posesRopers[1] = currentSheepPos;

		if(soundRopersFall == -2)
			soundRopersFall = SoundsPlayer.Instance.GetFoldexIndex(SOUNDS_ROPES_FALL);
	}



	private void ThrowSheeps(int num)
	{
		// Valid values are -1, a sheep index, or m_numSheeps; anything else falls back to -1.
		if (num < -1 || num > m_numSheeps)
		{
				Debug.LogError("Ropers.ThrowSheeps() - Index out of range", gameObject);
				num = -1;
		}

		SoundsPlayer.Instance.PlayFolder(source, soundRopersFall, QueueType.NotEnqueueForce);
		
		const string SHEEP_FLY_KEY = "_other/SheepFly";

		int     frame = 0;
		int num_frame = 0;

		for (int i = 0; i < m_numSheeps; ++i)
		{
				sheepFly[i] = storage.CreatePlayObjectByName(SHEEP_FLY_KEY, m_sheeps[i].PlayTransform.position, Quaternion.identity) as SheepFly;
				sheepFly[i].PlayTransform.parent = selfTransform.parent;

				moveLogic[i] = sheepFly[i].FlyGuid;

				m_sheeps[i].GetInfoAboutSprite(out frame, out num_frame);
				sheepFly[i].SetInfoAboutSprite(frame, num_frame);

				m_sheeps[i].Hide();
		}
		
		gameInfo.AddSheepFly(m_numSheeps);

		// interesting throw
		if (num == -1)
		{
				// Right spline indices end at 4 for the last sheep: with 3 sheep they are 2, 3 and
				// 4. Sheep flying right get their Deactivator turned off, and sheep flying left
				// get it turned on.
				int right = MAX_NUM_SHEEPS - m_numSheeps;

				for (int i = 0; i < m_numSheeps; ++i)
				{
						moveLogic[i].StartGuid(SplineManager.GetRightSpline(right + i), 1.5f / 0.5f);
						sheepFly[i].Deactivator.enabled = false;
				}
		}
		// common throw
		else if (num == m_numSheeps)
		{
				for (int i = 0; i < m_numSheeps; ++i)
				{
						// Left spline indices count down from 4 for the first sheep.
						moveLogic[i].StartGuid(SplineManager.GetLeftSpline((MAX_NUM_SHEEPS - 1) - i), 1.5f / 0.5f);
						sheepFly[i].Deactivator.enabled = true;
				}
		}
		else
		{
				int right = MAX_NUM_SHEEPS - m_numSheeps;

				// The sheep at num gets no spline; both loops skip it, and it is hidden behind the
				// bang effect.
				for (int i = 0; i < num; ++i)
				{
						moveLogic[i].StartGuid(SplineManager.GetLeftSpline((MAX_NUM_SHEEPS - 1) - i), 1.5f / 0.5f);
						sheepFly[i].Deactivator.enabled = true;
				}

				for (int i = num + 1; i < m_numSheeps; ++i)
				{
						moveLogic[i].StartGuid(SplineManager.GetRightSpline(right + i), 1.5f / 0.5f);
						sheepFly[i].Deactivator.enabled = false;
				}

				const string EFFECT_KEY = "EffectSheepBang";

				EffectManager.Instance.InstanceOf(EFFECT_KEY, sheepFly[num].PlayTransform.position);

				sheepFly[num].Hide();
		}
	}

	private bool IsHitWithRoper(PlayObject playObj)
	{
		const int LEFT  = 0;
		const int RIGHT = 1;

		int  howHit;
		// Hitting the left roper sends all sheep right (-1); hitting the right roper sends them
		// all left.
		if (m_ropers[LEFT] == playObj)
				howHit = LEFT;
		else
		if (m_ropers[RIGHT] == playObj)
				howHit = RIGHT;
		else
				return false;
		
		cut = true;
				
		m_ropers[LEFT].Die();
		m_ropers[RIGHT].Die();

		// "жалко, что уронили барашков"
		ThrowSheeps(howHit == LEFT ? -1 : m_numSheeps);

		return true;
	}

	private bool IsHitWithSheep(PlayObject playObj)
	{
		for (int i = 0; i < m_numSheeps; ++i)
		{
				if (m_sheeps[i] == playObj)
				{
						cut = true;
						
						m_ropers[0].Die();
						m_ropers[1].Die();

						ThrowSheeps(i);

						return true;
				}
		}
		return false;
	}

	public void Hit(PlayObject playObj)
	{
		// Once cut is set, every further hit is ignored; otherwise a roper or sheep hit performs
		// the cut itself.
		if (cut || IsHitWithRoper(playObj) || IsHitWithSheep(playObj))
		{
				// if ropers hit with roper or sheep, do nothing, hit it painful or hit it easy
				return;
		}

		// boot them
		m_ropers[0].Die();
		m_ropers[1].Die();

		// "жалко, что уронили барашков"
		ThrowSheeps(-1);

		cut = true;

		Debug.LogWarning("Those ropers killed, but does not know what their object was touched", playObj.gameObject);
	}

	private void Update()
	{
		if (m_roperFrameInfo != null && !cut)
		{
				int curFrame = m_roperFrameInfo.GetIndexCurrentFrame();
				// Only frames 0 to 2 have poses; any other frame returns early, which also skips
				// pinning the ropers this frame.
				if (curFrame < 0 || curFrame >= poses.Count)
				{
						Debug.LogWarning("[Bug #1329] curFrame = " + curFrame + "; animName = " + m_roperFrameInfo.GetNameCurrentFrame());
						return;
				}

				// Sheep move only when the roper frame changes; m_oldFrameIndex starts at 1,
				// matching the centred poses set in Initialize.
				if (curFrame - m_oldFrameIndex != 0)
				{
						for (int i = 0; i < m_numSheeps; ++i)
						{
								Transform sheepTransform = m_sheeps[i].PlayTransform;

								Vector3 pos = sheepTransform.position;
								pos.x = poses[curFrame][i].x;
								pos.y = poses[curFrame][i].y;
								sheepTransform.position = pos;
						}
				}
				m_oldFrameIndex = curFrame;
		}

		// Ropers are pinned every frame, even after the cut.
		for (int i = 0; i < m_ropers.Length; ++i)
			m_ropers[i].PlayTransform.position = posesRopers[i];
	}
}
