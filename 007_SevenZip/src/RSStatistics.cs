/*
 * Shows a list of named values one after another in a title and value text pair. Each number
 * counts up from its start value to its end value over incrementTime seconds, then the display
 * pauses for delayBetweenParams seconds before the next item. Callers fill the list with
 * AddInfoParam and then call ShowParams to start. Reset clears the list and the texts. A tap cuts
 * short both the count-up and the pause.
 */
using UnityEngine;
using System.Collections.Generic;

public class RSStatistics : MonoBehaviour {
	[SerializeField] private TextRenderer title;
	[SerializeField] private TextRenderer value;
	[SerializeField] private float delayBetweenParams = 1;
	[SerializeField] private float incrementTime = 1;
	[SerializeField] private Vector3 tapArea = new Vector3(10, 2, 0);
	private int currentParam = 0;
	private float currentDelayBetweenParams;
	private float currentIncrementTime;
	private bool showed = false;
	/// <summary>
	/// Values are stored as object, and Update animates only int and float start values, casting
	/// the end value to the same type.
	/// </summary>
	private List<InfoParams> showedParams = new List<InfoParams>();
	protected Camera uiCamera;

	public void Reset() {
		title.Text = string.Empty;
		value.Text = string.Empty;
		showedParams.Clear();
		currentParam = 0;
		showed = false;
	}

	public void ShowParams() {
		GameObject cameraGameObject = GameObject.FindGameObjectWithTag("UI_Camera");
		uiCamera = cameraGameObject ? cameraGameObject.camera : null;
		currentParam = 0;
		currentDelayBetweenParams = delayBetweenParams;
		currentIncrementTime = 0;
		if(showedParams.Count > 0) {
			title.Text = showedParams[currentParam].name;
			value.Text = showedParams[currentParam].startValue.ToString();
		}
		showed = true;
	}

	public void AddInfoParam(InfoParams infoParam) {
		showedParams.Add(infoParam);
	}

	public class InfoParams {
		public string name;
		public object startValue;
		public object endValue;

		public InfoParams(string Name, object StartValue, object EndValue) {
			name = Name;
			startValue = StartValue;
			endValue = EndValue;
		}
	}

	private void Update() {
		// Nothing runs before ShowParams, or while the game is paused by a zero time scale.
		if(!showed || Time.timeScale == 0)
			return;

		bool onTap = Input.GetMouseButtonDown(0);
		if(currentParam >= showedParams.Count)
			return;

		// Each item goes through three phases: it counts up while the timer is within
		// incrementTime, then waits out the delay, then advances to the next item.
		if(currentIncrementTime <= incrementTime) {
			float factor = currentIncrementTime / incrementTime;
			if(showedParams[currentParam].startValue is int) {
				int startValue = (int)showedParams[currentParam].startValue;
				int endValue = (int)showedParams[currentParam].endValue;
				// Example: start 0, end 100, incrementTime 1 and 0.25 s elapsed give factor 0.25,
				// so 25 is shown. The cast truncates toward zero.
				int currentIntValue = startValue + (int)((endValue - startValue) * factor);
				// On the frame that would pass incrementTime, the exact end value is shown, so
				// truncation never leaves the display short.
				if(currentIncrementTime + Time.deltaTime >= incrementTime)
					currentIntValue = endValue;
				value.Text = currentIntValue.ToString();
			}
			else if(showedParams[currentParam].startValue is float) {
				float startValue = (float)showedParams[currentParam].startValue;
				float endValue = (float)showedParams[currentParam].endValue;
				float currentFloatValue = startValue + (endValue - startValue) * factor;
				if(currentIncrementTime + Time.deltaTime >= incrementTime)
					currentFloatValue = endValue;
				value.Text = currentFloatValue.ToString("0.00");
			}
			currentIncrementTime += Time.deltaTime;

			if(onTap) {
				// A tap jumps the timer to incrementTime. Because the test is <=, the next frame
				// still runs this branch once with factor 1, and then the pause begins.
				currentIncrementTime = incrementTime;
			}
		}
		else if(currentDelayBetweenParams <= 0) {
			currentDelayBetweenParams = delayBetweenParams;
			currentIncrementTime = 0;
			// Moving past the last item leaves currentParam equal to Count, and the count check
			// then stops Update.
			currentParam++;
			if(currentParam < showedParams.Count) {
				title.Text = showedParams[currentParam].name;
				value.Text = showedParams[currentParam].startValue.ToString();
			}
		}
		else {
			currentDelayBetweenParams -= Time.deltaTime;

			if(onTap) {
				currentDelayBetweenParams = 0;
			}
		}
	}
}
