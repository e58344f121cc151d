/*
 * Draws two rows of teeth along spline curves, one row for each side of the battle, and breaks
 * teeth off with an animation as battle events arrive. Initialize registers the bar as a listener
 * of the battle game and hooks the hit animation event. SetTooth must run before any Attak or
 * Damage event, because those events index the tooth lists it builds. Steady parents the bar to
 * the UI camera and shows it, Attak and Damage break teeth, Final hides it, and Over destroys the
 * remaining teeth and reparents the bar to the game. Animation callbacks play the hit particles
 * and destroy broken-tooth models.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cmp_BattleLifeBar : ComponentBase, IAnimEventListener, IBattleGermesListener
{
	private const string ANIM_TOOTHBREAK_NAME = "break";
	private const string ANIM_SHAKE_NAME = "shake";
	private const string ANIM_SHOWUP_NAME = "showUp";
	private const string ANIM_HIDE_NAME = "hide";
	private const string ANIM_EVENT_HIT_NAME = "hit";

	[SerializeField]
	private Cmp_BattleGermesGame battleGame;
	[SerializeField]
	protected ModelSheme m_lifeBar;
	[SerializeField]
	private ModelSheme m_toothBreak;
	[SerializeField]
	private ParticleSystem pEffLifeBarHit;
	[SerializeField]
	private FontDrawer lifesPerseyTextPrefab;
	[SerializeField]
	private FontDrawer lifesGermesTextPrefab;
	[SerializeField]
	private AnimationCurve toothBreakCurve;

	private ModelSheme lifeBar;
	/// <summary>
	/// Filled by SetTooth in curve order; broken teeth are always taken from the end of the list.
	/// </summary>
	private List<GameObject> perseyToothList;
	private List<GameObject> germesToothList;

	public override void Initialize(bool firstInit)
	{
		if (firstInit)
		{
			battleGame.AddListener(this);
			// Registered only on the first init so repeated Initialize calls do not hook the hit
			// event twice; the event fires AnimEvent from both the show-up and shake animations.
			m_lifeBar.AddEvent(ANIM_EVENT_HIT_NAME, ANIM_SHOWUP_NAME, this);
			m_lifeBar.AddEvent(ANIM_EVENT_HIT_NAME, ANIM_SHAKE_NAME, this);
		}

		m_lifeBar.CurAnimStop();
		
		m_lifeBar.gameObject.SetActiveRecursively(false);
		m_toothBreak.gameObject.SetActiveRecursively(false);
	}

	public virtual void SetTooth(int persey, int germes)
	{
		// Named objects are used by position: 0 is the Persey curve root, 1 is the Germes curve
		// root, and 2 is the tooth template.
		Transform[] crvRoots = m_lifeBar.GetNamedObjects();
		GameObject toothPrefab = crvRoots[2].gameObject;

		perseyToothList = new List<GameObject>(CreateToothLine(crvRoots[0], persey, toothPrefab));
		germesToothList = new List<GameObject>(CreateToothLine(crvRoots[1], germes, toothPrefab));

		m_toothBreak.gameObject.SetActiveRecursively(false);
	}

	private GameObject[] CreateToothLine(Transform crvRoot, int count, GameObject tooth)
	{
		// GetComponentsInChildren returns the root first, so the root is skipped and every
		// descendant (inactive ones included) becomes a spline control point in hierarchy order.
		Transform[] crvList = crvRoot.GetComponentsInChildren<Transform>(true);
		Vector3[] points = new Vector3[crvList.Length - 1];

		for (int i = 0, imax = points.Length; i < imax; i++)
			points[i] = crvList[i + 1].localPosition;

		BSpline spline = new BSpline();
		spline.Initialize(points);

		const int splineDetail = 20;
		spline.PolylizeSpline(splineDetail);

		GameObject[] toothList = new GameObject[count];

		// Teeth are spread evenly over the curve parameter: for count 5 the positions are 0, 0.25,
		// 0.5, 0.75 and 1.
		for (int i = 0, jmax = count - 1; i < count; i++)
		{
			float position = (float)i / (float)jmax;

			Vector3 posAtCurve = spline.GetPolyPosition(position);

			GameObject newToothObject = (GameObject)Instantiate(tooth);
			Transform toothTransform = newToothObject.transform;
			toothTransform.parent = crvRoot;

			// The depth is replaced with a small random value, and the tooth is shifted up to 0.1
			// sideways along the curve's own x axis so the row looks uneven.
			posAtCurve.z = UnityEngine.Random.Range(0f, 0.25f);
			Quaternion rotationAtCurve = spline.GetPolyRotation(position, -Vector3.forward);
			Vector3 randPos = rotationAtCurve * new Vector3(UnityEngine.Random.Range(0.1f, -0.1f), 0, 0);
			toothTransform.localPosition = posAtCurve + randPos;
			toothTransform.localRotation = rotationAtCurve;
			toothList[i] = newToothObject;
		}

		return toothList;
	}

	private void ClearTooth()
	{
		// Only one list is checked because SetTooth always creates both lists together.
		if (perseyToothList != null)
		{

			DestroyGameObjectList(perseyToothList);
			DestroyGameObjectList(germesToothList);
		}
	}

	private void DestroyGameObjectList(List<GameObject> goList)
	{
		for (int i = 0, imax = goList.Count; i < imax; i++)
		{
			GameObject t = goList[i];
			Destroy(t);
		}
	}

	#region IBattleGermesListener implementation

	public virtual void BattleGermesEvent(Cmp_BattleGermesGame.BattleEvent battleEvent, object data)
	{
		switch (battleEvent)
		{
			case Cmp_BattleGermesGame.BattleEvent.Attak:
			case Cmp_BattleGermesGame.BattleEvent.Damage:
				bool damagedPersey = true;
				// The data carries the number of teeth to break; Damage breaks Persey's teeth and
				// Attak breaks Germes' teeth.
				int toothCountForBreak = (int)data;

				List<GameObject> myToothList = perseyToothList;
				if (battleEvent == Cmp_BattleGermesGame.BattleEvent.Attak)
				{
					myToothList = germesToothList;
					damagedPersey = false;
				}

				// Here diff is the index of the first tooth to break. If more teeth are requested
				// than remain, the count is clamped: with 3 teeth and 5 requested, diff is -2, the
				// count becomes 3 and diff becomes 0.
				int diff = myToothList.Count - toothCountForBreak;

				if (diff < 0)
				{
					toothCountForBreak -= MathUtil.Abs(diff);
					diff = 0;
				}

				m_lifeBar.Play(ANIM_SHAKE_NAME);

				if (toothCountForBreak > 0)
				{
					// The popup prefab and its value belong to the side dealing the blow, so
					// damage to Persey uses the Germes prefab.
					FontDrawer newFontDrawer = (FontDrawer)Instantiate(damagedPersey ? lifesGermesTextPrefab : lifesPerseyTextPrefab);
					if (newFontDrawer != null)
					{
						newFontDrawer.Text = toothCountForBreak.ToString();

						FontDrawer fd = newFontDrawer.GetComponentInChildren<FontDrawer>();
						if (fd != null)
						{
							// When Persey is damaged, the shown value is Hermes power minus
							// Persey's helmet defence; otherwise it is Persey's power plus the
							// helmet power bonus.
							fd.Text = (damagedPersey ? PropertiesResolverHermes.ValueHermesPower - PropertiesResolverHermes.ValuePerseyDeffenceHelmet :
									   PropertiesResolverHermes.ValuePerseyPower + PropertiesResolverHermes.ValuePerseyPowerHelmet).ToString();
							fd.ForceGenerateMesh();
						}

						// TextShowDelay shrinks and wobbles the popup and then destroys it after
						// 0.5 seconds.
						TextShowDelay sd = newFontDrawer.gameObject.AddComponent<TextShowDelay>();
						sd.delay = 0.5f;

						newFontDrawer.transform.position = new Vector3(damagedPersey ? -5f : -1f, 14, -2f);
					}
				}

				// The loop bound is taken before the count is decremented, so the loop runs once
				// per tooth. Indices go from last to first, so each removal leaves the earlier
				// indices valid: with diff 2 and 3 teeth to break, indices 4, 3 and 2 are removed.
				for (int i = 0, imax = toothCountForBreak; i < imax; i++)
				{
					toothCountForBreak--;
					int index = diff + toothCountForBreak;

					GameObject toothObj = myToothList[index];
					myToothList.RemoveAt(index);


					Vector3 toothPosition = toothObj.transform.position;
					toothPosition.z -= 2;
					Quaternion toothRotation = Quaternion.AngleAxis(UnityEngine.Random.Range(0, 360f), Vector3.forward) * toothObj.transform.rotation;
					// The broken copy is placed 2 units nearer the camera than the tooth and spun
					// by a random angle around z.
					ModelSheme brakedToothModel = (ModelSheme)Instantiate(m_toothBreak, toothPosition, toothRotation);
					float scaleFactor = UnityEngine.Random.Range(0.5f, 1.5f);
					
					// Slides the broken piece 3 units along the tooth's left direction, following
					// toothBreakCurve.
					Interpolator intIP = brakedToothModel.gameObject.AddComponent<Interpolator>();
					Vector3 hideDirection = toothObj.transform.rotation * Vector3.left;
					intIP.Curve = toothBreakCurve;
					intIP.Speed = 5;
					intIP.SetFrom(toothPosition);
					intIP.SetTo(toothPosition + hideDirection * 3);
					intIP.SetState(InterpolationState.ShowUp);
					intIP.Play();

					// The particle system is only recolored and moved here; it plays later, from
					// the hit animation event.
					pEffLifeBarHit.startColor = damagedPersey ? Color.red : Color.green;
					Vector3 hitPos = toothPosition;
					hitPos.y -= 1;
					pEffLifeBarHit.transform.position = hitPos;
					brakedToothModel.transform.localScale = new Vector3(scaleFactor * 2, scaleFactor * 2, scaleFactor * 2);
					// The cycle event lets AnimCycleEvent destroy this broken model once its break
					// animation finishes a cycle.
					brakedToothModel.AddCycleEvent(ANIM_TOOTHBREAK_NAME, this);
					brakedToothModel.Play(ANIM_TOOTHBREAK_NAME);
					Destroy(toothObj);
				}
				break;

			case Cmp_BattleGermesGame.BattleEvent.Ready:
				break;

			case Cmp_BattleGermesGame.BattleEvent.Steady:
				m_lifeBar.gameObject.SetActiveRecursively(true);

				// Pins the bar at the top centre of the UI camera view, 25 units deep, and then
				// nudges it 0.28 units to the right.
				Camera mainCmr = UIComponentCamera.GetInstance().camera;
				Transform lifeBarTransform = transform;
				lifeBarTransform.parent = mainCmr.transform;
				lifeBarTransform.position = mainCmr.ViewportToWorldPoint(new Vector3(0.5f, 1f, 25));
				lifeBarTransform.Translate(0.28f, 0, 0);

				pEffLifeBarHit.startColor = Color.white;
				pEffLifeBarHit.transform.position = pEffLifeBarHit.transform.parent.position + new Vector3(0f, -2.2f, 0f);

				m_lifeBar.Play(ANIM_SHOWUP_NAME);
				break;

			case Cmp_BattleGermesGame.BattleEvent.Final:
				m_lifeBar.Play(ANIM_HIDE_NAME);
				break;

			case Cmp_BattleGermesGame.BattleEvent.Over:
				Deactivate();
				break;
		}
	}

	/// <summary>
	/// Undoes the camera parenting from Steady so the bar travels with the battle game again.
	/// </summary>
	public override void Deactivate()
	{
		ClearTooth();
		transform.parent = battleGame.transform;
	}

	#endregion

	#region IAnimEventListener implementation

	public void AnimEvent(string eventName, ModelSheme mdScheme)
	{
		switch (eventName)
		{
			case ANIM_EVENT_HIT_NAME:
				pEffLifeBarHit.Play();
				break;
		}
	}

	public void AnimCycleEvent(string animName, ModelSheme mdScheme)
	{
		switch (animName)
		{
			case ANIM_TOOTHBREAK_NAME:
				// Broken-tooth models are registered only for the break animation, so this removes
				// each one after its animation.
				Destroy(mdScheme.gameObject);
				break;
		}
	}

	#endregion
}
