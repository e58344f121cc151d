/*
 * Drives the in-game pause panel. Show turns on its sprite groups, then fills the panel in one of
 * two ways: in normal play it shows hints for the current level pack, and in survival it shows one
 * mission scroll per slot. It then slides the panel down from 12 units above its resting position
 * through the Interpolator. Hide switches the sprite groups, scrolls, head and text off again.
 * Show clears the first wing's NeedTooltipControl, and only InterpolationEnd sets it back, once a
 * ShowDown run of this same interpolator ends. Awake caches the resting position, head, wings and
 * interpolator that Show relies on.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using Object = UnityEngine.Object;

public class InGameTooltip : MonoBehaviour, IInterpolationListener 
{

	/// <summary>
	/// Set in Awake, so it is null until the scene's tooltip wakes, and if there are several
	/// tooltips the last one to wake wins.
	/// </summary>
	public static InGameTooltip Instance { get { return instance; } }

	private Interpolator inter;

	[SerializeField]
	private exSprite paper;
	[SerializeField]
	private inGameScroll[] scrolls;
	[SerializeField]
	private exSprite top;
	[SerializeField]
	private exSprite bottom;
	[SerializeField]
	private exSprite middle;
	[SerializeField]
	private Transform sheeps;
	[SerializeField]
	private exSpriteFont mainText;

	private SheepWingsTooltip[] wings;
	private InGameToolTipHead head;
	private Vector3 normalPos;
	private static InGameTooltip instance;

	public void Show(bool survival, bool levelEnd = false) {
		exSprite[] sprites;
		
		sprites = top.transform.GetComponentsInChildren<exSprite>();
		foreach (var s in sprites) {
			s.enabled = true;
		}
		
		sprites = bottom.transform.GetComponentsInChildren<exSprite>();
		foreach (var s in sprites) {
			s.enabled = true;
		}
		
		sprites = middle.transform.GetComponentsInChildren<exSprite>();
		foreach (var s in sprites) {
			s.enabled = true;
		}

		// In normal play the paper is enabled and the scrolls hidden; in survival the paper stays
		// as Hide left it and the scrolls show the missions.
		if (!survival) {			
			sprites = paper.transform.GetComponentsInChildren<exSprite>();
			foreach (var s in sprites) {
				s.enabled = true;
			}
			
			foreach (var s in scrolls) {
				s.Hide();
			}

			head.Text = "HINT";
			mainText.text = "PAUSE";
			// Rebuilds the font mesh right after the caption change, into the mesh of the text's
			// own MeshFilter.
			mainText.ForceUpdateMesh(mainText.transform.GetComponent<MeshFilter>().mesh);
			
			List<LevelPackHints> hints = new List<LevelPackHints>();
			int l1, l2;

			// Only the first out value, the pack index, picks the hints.
			LevelController.GetLevelPackLevel(out l1, out l2);
			
			switch ((Constants.LevelPack)l1) {
			case Constants.LevelPack.RUNNER:
					hints.Add(LevelPackHints.RunnerDeath);
					hints.Add(LevelPackHints.RunnerJump);
					break;
			case Constants.LevelPack.BARRIER:
					// Integer Random.Range excludes its upper bound, so this is an even pick
					// between the two-hint set and the single levitation hint.
					if (UnityEngine.Random.Range(0, 2) == 0) {
						hints.Add(LevelPackHints.BarrierDeath);
						hints.Add(LevelPackHints.BarrierJump);
					}
					else {
						hints.Add(LevelPackHints.BarrierLevitation);
					}
					break;
			case Constants.LevelPack.SHEEP:
					hints.Add(LevelPackHints.SheepDeath);
					hints.Add(LevelPackHints.SheepDust);
					hints.Add(LevelPackHints.SheepRide);
					break;
			case Constants.LevelPack.POWERLIFTER:
					hints.Add(LevelPackHints.PowerlifterDeath);
					hints.Add(LevelPackHints.PowerlifterJump);
					break;
			case Constants.LevelPack.ROPERS:
					hints.Add(LevelPackHints.PullersDeath);
					// Returns 0, 1 or 2, so exactly one of three extra hints joins the death hint.
					switch (UnityEngine.Random.Range(0, 3)) {
					case 0:
						hints.Add(LevelPackHints.PullersJumpCenter);
						break;
					case 1:
						hints.Add(LevelPackHints.PullersJumpSide);
						break;
					case 2:
						hints.Add(LevelPackHints.PullersMegacoin);
						break;
					}					
					break;
			case Constants.LevelPack.BULLMAN:
					if (UnityEngine.Random.Range(0, 2) == 0) {
						hints.Add(LevelPackHints.CowthrowerJump);
						hints.Add(LevelPackHints.CowthrowerFly);
					}
					else {
						hints.Add(LevelPackHints.CowthrowerDeath);
					}
					break;
			case Constants.LevelPack.HERMES:
					hints.Add(LevelPackHints.PullersMegacoin);
					break;
			}
			
			// A pack with no case in the switch leaves the list empty, so Show receives an empty
			// array.
			Hints.Instance.Show(hints.ToArray());			
		}
		else {
			// Scroll i is bound to mission slot i, so the order of the scrolls array sets the slot
			// order.
			for (int i = 0; i < scrolls.Length; ++i) {
				scrolls[i].SetMission(i);
				scrolls[i].Show(levelEnd);				
			}
			
			head.Text = "MISSIONS";
			mainText.text = (levelEnd) ? "GET UP AND RUN!" : "PAUSE";
			mainText.ForceUpdateMesh(mainText.transform.GetComponent<MeshFilter>().mesh);
			
			Hints.Instance.Hide();
		}
		sprites = sheeps.GetComponentsInChildren<exSprite>();
		foreach (var s in sprites) {
			s.enabled = true;
		}
		
		head.Show();
		mainText.enabled = true;
		
		// Index 0 is read without a check, so sheeps must hold at least one SheepWingsTooltip.
		wings[0].NeedTooltipControl = false;
		
		// The resting position is the target; the panel is moved 12 units up and that becomes the
		// start, so every Show replays the same drop.
		inter.SetTo(normalPos);
		
		transform.localPosition = normalPos + new Vector3(0, 12, 0);
		inter.SetFrom(transform.localPosition);
		
		inter.SetState(InterpolationState.ShowUp);
		inter.Play();
	} 

	/// <summary>
	/// Switches off everything Show can enable, whichever mode was shown; the Hints panel is not
	/// touched here.
	/// </summary>
	public void Hide() {
		exSprite[] sprites;
		
		sprites = top.transform.GetComponentsInChildren<exSprite>();
		foreach (var s in sprites) {
			s.enabled = false;
		}
		
		sprites = bottom.transform.GetComponentsInChildren<exSprite>();
		foreach (var s in sprites) {
			s.enabled = false;
		}
		
		sprites = middle.transform.GetComponentsInChildren<exSprite>();
		foreach (var s in sprites) {
			s.enabled = false;
		}

		sprites = paper.transform.GetComponentsInChildren<exSprite>();
		foreach (var s in sprites) {
			s.enabled = false;
		}

		sprites = sheeps.GetComponentsInChildren<exSprite>();
		foreach (var s in sprites) {
			s.enabled = false;
		}
		
		foreach (var s in scrolls) {
			s.Hide();
		}

		sprites = sheeps.GetComponentsInChildren<exSprite>();
		foreach (var s in sprites) {
			s.enabled = false;
		}
		
		head.Hide();
		mainText.enabled = false;
	}

	public void InterpolationEnd(InterpolationState state, Interpolator interpolator)
    {
        // Only the end of a ShowDown on this tooltip's own interpolator hands control back to the
        // wings; the ShowUp that Show starts does not.
        if (state == InterpolationState.ShowDown &&
            interpolator == inter)
        {
			wings[0].NeedTooltipControl = true;
		}
    }
	
	private void Awake() {
		instance = this;
		
		head = GetComponentInChildren<InGameToolTipHead>();

        inter = GetComponent<Interpolator>();
		inter.SetListener(this);
		// The local position at wake time becomes the resting spot that Show moves back to.
		normalPos = transform.localPosition;

		wings = sheeps.GetComponentsInChildren<SheepWingsTooltip>();
		foreach (var w in wings) {
			w.NeedTooltipControl = false;
		}

		// The panel starts hidden until Show is called.
		Hide();
    }

}
