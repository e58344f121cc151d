/*
 * Draws a developer level picker each frame with immediate-mode GUI, laid out in a 1024-wide
 * reference space and scaled to the screen. The mainMenu flag chooses the view: a list of level
 * packs with a Survival entry, or the levels of the chosen pack. Button stacks buttons by
 * advancing offsetY, which OnGUI resets before either view draws. Picking a pack stores it in
 * currentLevelPack and switches views. Picking Survival or a level writes a PlayerPrefs key and
 * loads a scene.
 */
using UnityEngine;

public class DevMenu_LevelPackSelect : MonoBehaviour
{
	private float offsetY;

	private LevelPack currentLevelPack;

	private bool mainMenu = true;

	private float menuWidth = 900f;

	private float scrollSize = 40f;

	public Vector2 scrollPosition = Vector2.zero;

	private void Awake()
	{
		if (LevelPackManager.Instance.ResourcesCount == 0)
		{
			Debug.LogWarning("Level packs not found!!!!");
		}
	}

	private bool Button(string text, float scroll = 0f)
	{
		float num = 50f;
		// The width shrinks by 35 when any pack exists, so buttons stop short of the scrollbar.
		// The scroll value shifts every button's y by the same amount.
		bool result = GUI.Button(new Rect(0f, this.offsetY + scroll, this.menuWidth - (float)((LevelPackManager.Instance.ResourcesCount >= 1) ? (this.scrollSize - 5f) : 0f), num), text);
		this.offsetY += num;
		return result;
	}

	private void GUI_Main()
	{
		if (LevelPackManager.Instance == null)
		{
			return;
		}
		float num = 1024f;
		float num2 = 768f;
		float num3 = num * 0.5f;
		float num4 = num2 * 0.5f;
		float num5 = num2 * 0.8f;
		float num6 = this.menuWidth * 0.5f;
		float num7 = num5 * 0.5f;
		// Centres the menu in the 1024x768 reference: 900 by 614.4 at (62, 76.8).
		Rect rect = new Rect(num3 - num6, num4 - num7, this.menuWidth, num5);
		if (LevelPackManager.Instance.ResourcesCount > 0)
		{
			Matrix4x4 matrix = GUI.matrix;
			// Stretching x by 2 and halving the scrollbar's x puts it at 922 and widens it to 80.
			// Restoring the matrix afterwards keeps the buttons unstretched.
			GUI.matrix = GUI.matrix * Matrix4x4.Scale(new Vector3(2f, 1f, 1f));
			this.scrollPosition.y = GUI.VerticalScrollbar(new Rect((num3 + num6 - this.scrollSize) * 0.5f, num4 - num7, this.scrollSize, num5), this.scrollPosition.y, 0f, 0f, (float)LevelPackManager.Instance.ResourcesCount + 50f - num5);
			GUI.matrix = matrix;
		}
		GUI.BeginGroup(rect);
		if (this.Button("Survival", this.scrollPosition.y))
		{
			PlayerPrefsWrapper.SetString("MissionName", "Survival");
			Application.LoadLevel("DefaultScene");
		}
		for (int i = 0; i < LevelPackManager.Instance.ResourcesCount; i++)
		{
			if (this.Button(LevelPackManager.Instance.NameByIndex(i), this.scrollPosition.y))
			{
				this.currentLevelPack = LevelPackManager.Instance[LevelPackManager.Instance.NameByIndex(i)];
				this.mainMenu = false;
				// Reset so the level list opens at its top.
				this.scrollPosition.y = 0f;
			}
		}
		GUI.EndGroup();
	}

	private void GUI_Level()
	{
		if (this.currentLevelPack == null)
		{
			// Falls back to the pack list when no pack is chosen.
			this.mainMenu = true;
			this.scrollPosition.y = 0f;
			return;
		}
		float num = 1024f;
		float num2 = 768f;
		float num3 = num * 0.5f;
		float num4 = num2 * 0.5f;
		float num5 = num2 * 0.8f;
		float num6 = this.menuWidth * 0.5f;
		float num7 = num5 * 0.5f;
		Rect rect = new Rect(num3 - num6, num4 - num7, this.menuWidth, num5);
		Matrix4x4 matrix = GUI.matrix;
		GUI.matrix = GUI.matrix * Matrix4x4.Scale(new Vector3(2f, 1f, 1f));
		this.scrollPosition.y = GUI.VerticalScrollbar(new Rect((num3 + num6 - this.scrollSize) * 0.5f, num4 - num7, this.scrollSize, num5), this.scrollPosition.y, 0f, 0f, (float)this.currentLevelPack.LevelsCount + 50f - num5);
		GUI.matrix = matrix;
		GUI.BeginGroup(rect);
		if (this.Button("BACK", this.scrollPosition.y))
		{
			this.mainMenu = true;
			this.scrollPosition.y = 0f;
			return;
		}
		for (int i = 0; i < this.currentLevelPack.LevelsCount; i++)
		{
			// Only levels whose prefab under "_missions/" has a valid SceneInfo get a button.
			if (((GameObject)ScenesManager.Instance["_missions/" + this.currentLevelPack.LevelName(i)]).GetComponent<SceneInfo>().Valid)
			{
				if (this.Button(this.currentLevelPack.LevelName(i), this.scrollPosition.y))
				{
					PlayerPrefsWrapper.SetString("Mission_Name", "_missions/" + this.currentLevelPack.LevelName(i));
					Application.LoadLevel("RespawnManager_Test");
				}
			}
		}
		GUI.EndGroup();
	}

	private void OnGUI()
	{
		// A 2048-pixel-wide screen gives a scale of 2, so the 1024 layout fills the width; the
		// uniform scale keeps proportions.
		float num = (float)Screen.width / 1024f;
		GUI.matrix = GUI.matrix * Matrix4x4.Scale(new Vector3(num, num, num));
		this.offsetY = 0f;
		if (this.mainMenu)
		{
			this.GUI_Main();
		}
		else
		{
			this.GUI_Level();
		}
	}
}
