/*
 * Drives a HUD pursuit indicator that shows one of three modes: a row of zombie icons, a row of
 * skull icons, or a single fire icon. Each frame Update polls Hades and the level state and, only
 * when the animation controller is idle, queues the states needed to reach the right mode and
 * count. AnimationController then plays the queued states one at a time, advancing a 0 to 1 weight
 * and scaling or sliding sprites along the inspector curves. A slot counts as lit when its sprite
 * shows the on frame from SpritesIndices, and the controller and Update both read the current
 * counts back from the slots. Sprites.Initialize has to run before the controller is built.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PursuitControllerUI : MonoBehaviour, IBackgroundListener, PursuitController.Listener {

	// ---------------------------------------------
	// Внутренние классы, структуры, перечисления
	// ---------------------------------------------

	[System.Serializable]
	private class SpritesIndices {
		/// <summary>
		/// Element 0 is the unlit frame and element 1 the lit frame, both for zombies and skulls.
		/// </summary>
		public int[] zombie = null;
		public int[] skull = null;

		/// <summary>
		/// Lights the first count slots and unlights the rest, e.g. 5 slots and count 2 light slots
		/// 0 and 1; count 0 unlights all.
		/// </summary>
		public void SetZombies(exSprite[] slots, int count)
		{
			for (int i = 0; i < slots.Length; i++) {
				slots[i].SetSprite(slots[i].atlas, i < count ? zombie [1] : zombie [0], false);
			}
		}

		public void SetSkulls(exSprite[] slots, int count)
		{
			for (int i = 0; i < slots.Length; i++) {
				slots[i].SetSprite(slots[i].atlas, i < count ? skull [1] : skull [0], false);
			}
		}
	}

	/// <summary>
	/// Инкапсулирует в себе массивы и одиночные ссылки на спрайты индикатора погони,
	/// а также значения, на которые они должны быть отмасштабированы, чтобы быть видимыми.
	/// </summary>
	[System.Serializable]
	private class Sprites {
		/// <summary>
		/// Sprite arrays must be non-empty, because Initialize reads element 0 of each.
		/// </summary>
		public exSprite[] zSlots = null;
		public exSprite[] hSlots = null;
		public exSprite hFire = null;
		/// <summary>
		/// These visible scales are overwritten in Initialize from the first slot and the fire
		/// sprite as set up in the scene.
		/// </summary>
		public Vector2 zScale = Vector2.zero;
		public Vector2 hScale = Vector2.zero;
		public Vector2 fScale = Vector2.zero;
		/// <summary>
		/// Transforms are cached in Initialize for the slide animations.
		/// </summary>
		[HideInInspector]
		public Transform[] zSlotsT = null;
		[HideInInspector]
		public Transform[] hSlotsT = null;
		[HideInInspector]
		public Transform hFireT = null;
		private SpritesIndices indices = null;

		/// <summary>
		/// Поля zSlots, hSlots, hFire нужно заполнить вручную в инспекторе.
		/// </summary>
		public void Initialize(SpritesIndices indices)
		{
			// The visible scales are captured before the sprites are zeroed, so the show
			// animations know what size to grow back to.
			this.indices = indices;
			zScale = zSlots [0].scale;
			hScale = hSlots [0].scale;
			fScale = hFire.scale;
			zSlotsT = new Transform [zSlots.Length];
			hSlotsT = new Transform [hSlots.Length];
			for (int i = 0; i < zSlots.Length; i++) {
				zSlotsT [i] = zSlots [i].transform;
				zSlots [i].scale = Vector2.zero;
				// Every slot but the first is moved to its parent's origin with a tiny z offset,
				// so the slots stack there until a show animation slides them out one by one.
				if (i > 0)
					zSlotsT [i].localPosition = new Vector3 (0f, 0f, 0.00001f);
			}
			for (int i = 0; i < hSlots.Length; i++) {
				hSlotsT [i] = hSlots [i].transform;
				hSlots [i].scale = Vector2.zero;
				if (i > 0)
					hSlotsT [i].localPosition = new Vector3 (0f, 0f, 0.00001f);
			}
			hFireT = hFire.transform;
			hFire.scale = Vector2.zero;

			// Every icon starts on the unlit frame, so the lit counts read later begin at zero.
			indices.SetZombies(zSlots, 0);
			indices.SetSkulls (hSlots, 0);
		}
	}

	/// <summary>
	/// Инкапсулирует в себе данные, необходимые для анимации.
	/// </summary>
	private class AnimationController {
		/// <summary>
		/// Show, Hide and Inc/Dec states animate sprites; Hidden completes on its first frame.
		/// </summary>
		public enum AnimationState {
			Hidden = 0,
			ShowZombies = 1,
			HideZombies = 2,
			ShowSkulls = 3,
			HideSkulls = 4,
			ShowFire = 5,
			HideFire = 6,
			IncZombie = 7,
			DecZombie = 8,
			IncSkull = 9
		}

		public AnimationCurve curveShowIcon = null;
		public AnimationCurve curveMoveIcon = null;
		public AnimationCurve curveChangeIcon = null;
		public Sprites sprites = null;
		public SpritesIndices indices = null;
		// Текущее состояние анимации
		public AnimationState state;
		// Состояние, к которой движется анимация
		public AnimationState targetState;
		// Очередь состояний
		public Queue<AnimationState> queue;
		// Вес текущего состояния
		public float weight;
		// Индекс спрайта, с которым производится анимация в данный момент
		private int index;

		/// <summary>
		/// The queue is created by Reset, not here, so Reset must be called before SetState or
		/// Update.
		/// </summary>
		public AnimationController(
			AnimationCurve curveShowIcon,
			AnimationCurve curveMoveIcon,
			AnimationCurve curveChangeIcon,
			Sprites sprites,
			SpritesIndices indices)
		{
			this.curveChangeIcon = curveChangeIcon;
			this.curveMoveIcon = curveMoveIcon;
			this.curveShowIcon = curveShowIcon;
			this.sprites = sprites;
			this.indices = indices;
		}

		/// <summary>
		/// Making state and target equal with weight 1 marks the controller as idle.
		/// </summary>
		public void Reset(AnimationState state)
		{
			this.state = targetState = state;
			weight = 1f;
			index = 0;
			queue = new Queue<AnimationState> ();
		}

		/// <summary>
		/// Only enqueues: the step begins on a later Update, after the running animation finishes
		/// and every earlier queued state has been taken.
		/// </summary>
		public void SetState(AnimationState state)
		{
			queue.Enqueue (state);
		}

		/// <summary>
		/// Either advances the running animation or, when idle, takes the next queued target and
		/// prepares its slot index.
		/// </summary>
		public void Update()
		{
			if (state != targetState) {
				// Если выполняется анимация, продолжить ее выполнение
				UpdateState();
			} else if (queue.Count > 0) {
				// Выставить следующее состояние, если есть
				targetState = queue.Dequeue();
				// Weight 0 restarts the progress for the new target; the cases below can set it
				// back to 1 to skip the step.
				weight = 0f;
				index = 0;
				// Если следующее состояние изменение иконок, нужно выставить индекс изменения
				if (targetState == AnimationState.IncZombie || targetState == AnimationState.DecZombie) {
					// Counts the leading lit zombie slots, e.g. lit, lit, unlit, unlit gives 2, so
					// IncZombie uses slot 2 and DecZombie slot 1; the new frame is set now and the
					// slot is then rescaled by the change curve.
					int count = 0;
					for (int i = 0; i < sprites.zSlots.Length; i++) {
						if (sprites.zSlots [i].index != indices.zombie [1])
							break;
						count++;
					}
					index = (targetState == AnimationState.IncZombie) ? count : count-1;
					// Inc with every slot lit or Dec with none lit falls outside the array, so the
					// step is dropped by restoring the target to the current state.
					if (index < 0 || index >= sprites.zSlots.Length) {
						index = 0;
						weight = 1f;
						targetState = state;
					} else
						sprites.zSlots [index].SetSprite(sprites.zSlots[index].atlas, indices.zombie [(targetState == AnimationState.IncZombie) ? 1 : 0], false);
				} else if (targetState == AnimationState.IncSkull) {
					// Skulls light from the end: lit slots at the tail are skipped, e.g. 4 slots
					// with the last two lit give index 1.
					index = sprites.hSlots.Length - 1;
					for (int i = sprites.hSlots.Length - 1; i >= 0; i--) {
						if (sprites.hSlots [i].index != indices.skull [1])
							break;
						index--;
					}

					// Every skull is already lit, so the step is dropped.
					if (index < 0) {
						index = 0;
						weight = 1f;
						targetState = state;
					} else
						sprites.hSlots [index].SetSprite(sprites.hSlots[index].atlas, indices.skull [1], false);
				} else if (state == targetState) {
					// A queued state equal to the current one finishes at once without replaying.
					weight = 1f;
				}

				// Если следующее состояние - это показ, а показ еще продолжается, то можно не дожидаться завершения показа,
				// а сразу перейти к следующему состоянию
				if (targetState == AnimationState.ShowZombies) {
					// Если первый спрайт показывает больше, чем половину, нужно перейти к следующему состоянию
					if (sprites.zSlots [0].scale.x > sprites.zScale.x * 0.5f) {
						// If the icons are already more than half their visible size, the show is
						// treated as done and the animation does not restart from zero.
						state = targetState;
						weight = 1f;
					}
				} else if (targetState == AnimationState.ShowSkulls) {
					if (sprites.hSlots [0].scale.x > sprites.hScale.x * 0.5f) {
						state = targetState;
						weight = 1f;
					}
				} else if (targetState == AnimationState.ShowFire) {
					if (sprites.hFire.scale.x > sprites.fScale.x * 0.5f) {
						state = targetState;
						weight = 1f;
					}
				}
			}
		}

		/// <summary>
		/// Adding deltaTime times 3 makes one phase last about a third of a second, and the clamp
		/// keeps weight at most 1.
		/// </summary>
		private void UpdateState()
		{
			// Время анимации в 0.3 секунды
			weight += Time.deltaTime*3f;
			if (weight > 1f) weight = 1f;

			switch (targetState) {
			case AnimationState.Hidden:
				weight = 1f;
				break;
			case AnimationState.ShowZombies:
				// Phase 0 grows every slot together; each later phase slides slot index 0.9 along
				// x. Reaching weight 1 with slots left resets weight and advances index, so 4
				// slots take 4 phases, about 1.3 seconds.
				if (index == 0) {
					Vector2 scale = sprites.zScale*curveShowIcon.Evaluate(weight);
					for (int i = 0; i < sprites.zSlots.Length; i++) {
						sprites.zSlots [i].scale = scale;
					}
				} else
					sprites.zSlotsT[index].localPosition = new Vector3 (0.9f*curveMoveIcon.Evaluate(weight), 0f, 0.0001f);

				if (weight >= 1f && index < sprites.zSlots.Length-1) {
					weight = 0f;
					index++;
				}
				break;
			case AnimationState.HideZombies:
				// Runs the show in reverse: phases slide slots back from the last one, e.g. index
				// 0 moves the last slot, and the final phase shrinks them all.
				if (index == sprites.zSlots.Length-1) {
					Vector2 scale = sprites.zScale*curveShowIcon.Evaluate(1f-weight);
					for (int i = 0; i < sprites.zSlots.Length; i++) {
						sprites.zSlots [i].scale = scale;
					}
				} else
					sprites.zSlotsT[sprites.zSlots.Length-index-1].localPosition = new Vector3 (0.9f*curveMoveIcon.Evaluate(1f-weight), 0f, 0.0001f);
				
				if (weight >= 1f && index < sprites.zSlots.Length-1) {
					weight = 0f;
					index++;
				}
				break;
			// Same phasing as the zombies, but each slot slides along a fixed diagonal offset
			// scaled by the move curve.
			case AnimationState.ShowSkulls:
				if (index == 0) {
					Vector2 scale = sprites.hScale*curveShowIcon.Evaluate(weight);
					for (int i = 0; i < sprites.hSlots.Length; i++) {
						sprites.hSlots [i].scale = scale;
					}
				} else {
					float c = curveMoveIcon.Evaluate (weight);
					sprites.hSlotsT [index].localPosition = new Vector3 (2.114308f * c, 0.7695455f * c, 0.0001f);
				}
				if (weight >= 1f && index < sprites.hSlots.Length-1) {
					weight = 0f;
					index++;
				}
				break;
			case AnimationState.HideSkulls:
				if (index == sprites.hSlots.Length-1) {
					Vector2 scale = sprites.hScale*curveShowIcon.Evaluate(1f-weight);
					for (int i = 0; i < sprites.hSlots.Length; i++) {
						sprites.hSlots [i].scale = scale;
					}
				} else {
					float c = curveMoveIcon.Evaluate (1f-weight);
					sprites.hSlotsT [sprites.hSlots.Length-index-1].localPosition = new Vector3 (2.114308f * c, 0.7695455f * c, 0.0001f);
				}

				if (weight >= 1f && index < sprites.hSlots.Length - 1) {
					weight = 0f;
					index++;
				}
				break;
			case AnimationState.ShowFire:
				// Fire is a single sprite, so the state finishes in one phase.
				sprites.hFire.scale = sprites.fScale*curveShowIcon.Evaluate(weight);
				break;
			case AnimationState.HideFire:
				sprites.hFire.scale = sprites.fScale*curveShowIcon.Evaluate(1f-weight);
				break;
			case AnimationState.IncZombie:
			case AnimationState.DecZombie:
				// The frame was already swapped when the state was taken, so only the scale of
				// that one slot is animated here.
				sprites.zSlots [index].scale = sprites.zScale*curveChangeIcon.Evaluate (weight);
				break;
			case AnimationState.IncSkull:
				sprites.hSlots [index].scale = sprites.hScale*curveChangeIcon.Evaluate (weight);
				break;
			}

			// Если анимация завершена, выставляем целевое состояние как текущее
			if (weight >= 1f) {
				// В случае если анимация - это анимация иконки, после завершения - возвращем на состояния, которое было до анимации
				if (targetState == AnimationState.IncZombie || targetState == AnimationState.DecZombie)
					targetState = AnimationState.ShowZombies;
				else if (targetState == AnimationState.IncSkull)
					targetState = AnimationState.ShowSkulls;
				else if (targetState == AnimationState.HideFire || targetState == AnimationState.HideSkulls || targetState == AnimationState.HideZombies) {
					// Any finished hide leaves the indicator Hidden and unlights every slot, so
					// the next show starts with zero counts.
					targetState = AnimationState.Hidden;
					for (int i = 0; i < sprites.zSlots.Length; i++) {
						sprites.zSlots [i].SetSprite(sprites.zSlots[i].atlas, indices.zombie [0], false);
					}
					for (int i = 0; i < sprites.hSlots.Length; i++) {
						sprites.hSlots [i].SetSprite(sprites.hSlots[i].atlas, indices.skull [0], false);
					}
				}
				// Inc and Dec steps return to their show state rather than changing mode.
				state = targetState;
			}
		}
	}

	// ---------------------------------------------
	// Поля
	// ---------------------------------------------
	public static PursuitControllerUI Instance { get; private set; }

	[SerializeField]
	private Sprites spritesInfo = null;

	[SerializeField]
	private SpritesIndices spritesIndices = null;
	/// <summary>
	/// Built in Awake from the same sprites and indices the inspector supplies.
	/// </summary>
	private AnimationController anim = null;

	[SerializeField]
	private AnimationCurve curveShowIcon = null;

	[SerializeField]
	private AnimationCurve curveMoveIcon = null;

	[SerializeField]
	private AnimationCurve curveChangeIcon = null;

	// ---------------------------------------------
	// Методы
	// ---------------------------------------------

	void PursuitController.Listener.Listen (PursuitController.EventType type, int runnersCount)
	{
		switch (type) {
		case PursuitController.EventType.PursuitStart:
			break;

		case PursuitController.EventType.PursuitEnd:
			break;

		case PursuitController.EventType.HadesShowed:
			break;

		case PursuitController.EventType.RunnerAdd:
			break;

		case PursuitController.EventType.RunnerRemove:
			break;
		}
	}

	void IBackgroundListener.IBackgroundListenerEvent (BackgroundType bgType, BackgroundEvent bgEvent)
	{
		if (bgEvent == BackgroundEvent.Showed) {
			if (bgType == BackgroundType.INFERNO) {
			}
		}
	}

	/// <summary>
	/// The main camera's world point goes through screen space into the UI camera's world space,
	/// then the glow flies to the zombie slot numbered headNomber; numbers outside the slot array
	/// do nothing.
	/// </summary>
	public void EmmitGlow (Vector3 pos, int headNomber)
	{
		if (headNomber >= 0 && headNomber < spritesInfo.zSlots.Length) {
			pos = UIComponentCamera.Camera.ScreenToWorldPoint (Camera.mainCamera.WorldToScreenPoint (pos));
			ZombieGlow.Instance.Show (pos, spritesInfo.zSlots [headNomber].transform.position);
		}
	}

	private void Awake ()
	{
		// Must run before the controller exists, because it captures the visible scales and hides
		// every icon.
		spritesInfo.Initialize (spritesIndices);

		anim = new AnimationController (curveShowIcon, curveMoveIcon, curveChangeIcon, spritesInfo, spritesIndices);
		// Starting as Hidden with weight 1 lets the first Update queue a show.
		anim.Reset (AnimationController.AnimationState.Hidden);

		Instance = this;
	}

	private void Start ()
	{
		if (BackgroundController.Instance != null) {
			// The background controller is optional; the pursuit listener is always registered.
			BackgroundController.Instance.AddListener (this);
		}
		PursuitController.AddListener (this);
	}

	/// <summary>
	/// New states are queued only when the queue is empty and the current animation has finished,
	/// so each decision waits for the previous one to play out.
	/// </summary>
	private void Update ()
	{
		// Если нет очереди анимаций и прошлая анимация завершена, можно добавить еще одну
		if (anim.queue.Count < 1 && anim.weight >= 1f) {
			// Without Hades or a running level, the branch at the end unwinds whatever is shown.
			if (Hades.Instance != null && MainThread.GetInstance().IsLevelPlaying) {
				if (Hades.Instance.IsShowed) {
					// An aggressive Hades switches to fire from whichever mode is shown; when fire
					// is already shown nothing is queued.
					if (Hades.Instance.IsAggressive) {
						if (anim.state == AnimationController.AnimationState.Hidden) {
							anim.SetState (AnimationController.AnimationState.ShowFire);
						} else if (anim.state == AnimationController.AnimationState.ShowZombies) {
							anim.SetState (AnimationController.AnimationState.HideZombies);
							anim.SetState (AnimationController.AnimationState.ShowFire);
						} else if (anim.state == AnimationController.AnimationState.ShowSkulls) {
							anim.SetState (AnimationController.AnimationState.HideSkulls);
							anim.SetState (AnimationController.AnimationState.ShowFire);
						}
					} else {
						int hp;
						int maxHp;
						int c = spritesInfo.hSlots.Length;
						Hades.Instance.GetDamageInfo (out hp, out maxHp);
						// Damage taken as a share of the skull slots, rounded, e.g. maxHp 100, hp
						// 60 and 5 slots give 40/100*5 = 2 skulls needed.
						int need = Mathf.RoundToInt ((float)(maxHp - hp)/(float)maxHp*c);

						// With all skulls earned, fire stays up instead of going back to skulls.
						if (anim.state == AnimationController.AnimationState.ShowFire && need >= c)
							return;

						if (anim.state == AnimationController.AnimationState.Hidden) {
							anim.SetState (AnimationController.AnimationState.ShowSkulls);
						} else if (anim.state == AnimationController.AnimationState.ShowZombies) {
							// From zombies, one more zombie is lit before they hide and skulls
							// appear.
							anim.SetState (AnimationController.AnimationState.IncZombie);
							anim.SetState (AnimationController.AnimationState.HideZombies);
							anim.SetState (AnimationController.AnimationState.ShowSkulls);
						} else if (anim.state == AnimationController.AnimationState.ShowFire) {
							anim.SetState (AnimationController.AnimationState.HideFire);
							anim.SetState (AnimationController.AnimationState.ShowSkulls);
						} else {
							// Queues one IncSkull for each unlit slot among the last need slots;
							// each IncSkull lights the last unlit slot when it runs, e.g. need 2
							// with none lit lights slots 4 then 3.
							int last = spritesInfo.hSlots.Length-1;
							for (int i = last; i > last-need; i--) {
								if (spritesInfo.hSlots [i].index != spritesIndices.skull [1])
									anim.SetState (AnimationController.AnimationState.IncSkull);
							}
							// When every skull is needed, skulls hide and fire shows after the
							// increments.
							if (need == c) {
								anim.SetState (AnimationController.AnimationState.HideSkulls);
								anim.SetState (AnimationController.AnimationState.ShowFire);
							}
						}
					}
				} else {
					// While Hades is not shown, the indicator moves to zombie mode from whichever
					// mode is shown.
					if (anim.state == AnimationController.AnimationState.Hidden) {
						anim.SetState (AnimationController.AnimationState.ShowZombies);
					} else if (anim.state == AnimationController.AnimationState.ShowFire) {
						anim.SetState (AnimationController.AnimationState.HideFire);
						anim.SetState (AnimationController.AnimationState.ShowZombies);
					} else if (anim.state == AnimationController.AnimationState.ShowSkulls) {
						anim.SetState (AnimationController.AnimationState.HideSkulls);
						anim.SetState (AnimationController.AnimationState.ShowZombies);
					} else {
						// Compares stars to the leading lit zombies and queues at most one Inc or
						// Dec per idle frame, e.g. 3 stars and 1 lit take two separate increments.
						int stars = PursuitController.Stars;
						int count = 0;
						for (int i = 0; i < spritesInfo.zSlots.Length; i++) {
							if (spritesInfo.zSlots [i].index == spritesIndices.zombie [1])
								count++;
							else
								break;
						}

						if (stars > count)
							anim.SetState (AnimationController.AnimationState.IncZombie);
						else if (stars < count)
							anim.SetState (AnimationController.AnimationState.DecZombie);
					}
				}
			} else if (anim.state != AnimationController.AnimationState.Hidden) {
				// Zombies are first unlit one per DecZombie for each leading lit slot and then
				// hidden; skulls and fire are hidden directly.
				switch (anim.state) {
				case AnimationController.AnimationState.ShowZombies:
					for (int i = 0; i < spritesInfo.zSlots.Length; i++) {
						if (spritesInfo.zSlots [i].index == spritesIndices.zombie [1])
							anim.SetState (AnimationController.AnimationState.DecZombie);
						else
							break;
					}
					anim.SetState (AnimationController.AnimationState.HideZombies);
					break;
				case AnimationController.AnimationState.ShowSkulls:
					anim.SetState (AnimationController.AnimationState.HideSkulls);
					break;
				case AnimationController.AnimationState.ShowFire:
					anim.SetState (AnimationController.AnimationState.HideFire);
					break;
				}
			}
		}
		// Runs every frame, so queued states keep playing even when no new state is chosen.
		anim.Update ();
	}

	private void OnDestroy ()
	{
		// Mirrors the registrations made in Start.
		if (BackgroundController.Instance != null) {
			BackgroundController.Instance.RemoveListener (this);
		}
		PursuitController.RemoveListener (this);
	}
}
