/*
 * Runs the in-game pause screen, kept as a static singleton that the other pause buttons call back
 * into. ShowMenu stores the current time scale and music volume, freezes time, halves the music
 * and shows the button singletons and the mission panels. HideMenu reverses those steps and
 * restores the stored values. Awake copies the resume button's animation curve to the other
 * buttons, so those singletons must already be assigned when it runs. SideButtonClick and
 * MissionAnimationEnd switch between missions and leaderboard, and OnApplicationPause may open the
 * menu when the app returns from the background.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGamePauseMenu : MonoBehaviour
{
	/// <summary>
	/// Full-screen overlay sprite on this object, stretched in Awake to cover the UI camera view;
	/// its enabled flag is what TonerEnabled reports.
	/// </summary>
	private exSprite sprite;
	/// <summary>
	/// Volume saved by ShowMenu before halving it, written back by HideMenu.
	/// </summary>
	private float musicVolume;
	private bool paused;
	[SerializeField]
	private exSpriteFont pauseText;
	private Vector3 pauseTextNormalPos;
	/// <summary>
	/// World positions of the children, captured in Awake and again in MoveBack; Normolize moves
	/// the children back to them.
	/// </summary>
	private Vector3[] normalPos;
	/// <summary>
	/// Guards MoveBack so a second call neither shifts the children again nor overwrites normalPos
	/// with already shifted positions.
	/// </summary>
	private bool movedBack;
	
	
	/// <summary>
	/// Set in Awake; every static member reads the menu through it.
	/// </summary>
	private static InGamePauseMenu instance;
	
	/// <summary>
	/// Only Missions or Leaderboard is set here: Awake and ShowMenu reset it to Missions, and
	/// SideButtonClick toggles it.
	/// </summary>
	public PauseMenuType State {
		get;
		private set;
	}
			
	/// <summary>
	/// Returns false when there is no instance or no overlay sprite.
	/// </summary>
	public static bool TonerEnabled
	{
		get
		{
			if (InGamePauseMenu.instance == null)
			{
				return false;
			}
			if (InGamePauseMenu.instance.sprite == null)
			{
				return false;
			}
			return InGamePauseMenu.instance.sprite.enabled;
		}
	}
	
	/// <summary>
	/// Unlike TonerEnabled, this checks only the instance and not the sprite.
	/// </summary>
	public static void ShowToner(bool enabled)
	{
		if (InGamePauseMenu.instance != null)
		{
			InGamePauseMenu.instance.sprite.enabled = enabled;
		}
	}
	
	public static InGamePauseMenu GetInstance()
	{
		return InGamePauseMenu.instance;
	}

	public bool Paused
	{
		get
		{
			return this.paused;
		}
	}

	/// <summary>
	/// The side button is unregistered first, so taps are ignored until ActivateSideButton runs
	/// again (from MissionAnimationEnd or ShowMenu).
	/// </summary>
	public void SideButtonClick(){
		DeactivateSideButton();

		if(State == PauseMenuType.Leaderboard){
			State = PauseMenuType.Missions;
			LeaderboardManager.Instance.Hide();
			RSTooltip.PauseInstance.Show();
		} else {
			State = PauseMenuType.Leaderboard;
			RSTooltip.PauseInstance.HideAndShowLeaderboard();
			RSAvatarsManager.PauseInstance.Hide();
		}
	}

	/// <summary>
	/// After the missions side hides (showed false), the leaderboard is shown unless it is already
	/// up; after it shows, the avatars appear. In both cases the side button is registered again.
	/// </summary>
	public void MissionAnimationEnd(bool showed){
		ActivateSideButton();

		if(!showed){
			if(!LeaderboardManager.Instance.Showed){
				LeaderboardManager.Instance.Show();
			}
		} else {
			RSAvatarsManager.PauseInstance.Show();
		}
	}

	private void Awake()
	{
        PushNotifications.Instance.Initialize();
		InGamePauseMenu.instance = this;
		// orthographicSize is half the view height, so width is half the view width. For example
		// size 5 and aspect 1.5 give 7.5; a 300-pixel sprite then gets scalex = 2 * 7.5 / 300 =
		// 0.05.
		Camera uiCamera = GameObject.FindGameObjectWithTag("UI_Camera").camera;
		float height = uiCamera.orthographicSize;
		float width = height * uiCamera.aspect;
		this.sprite = base.GetComponent<exSprite>();
		float scalex = 2f * width / (float)this.sprite.width;
		float scaley = 2f * height / (float)this.sprite.height;
		this.sprite.scale = new Vector2(scalex, scaley);
		// Every menu button shares the resume button's curve, so they all animate the same way.
		AnimationCurve curve = InGameResume.GetInstance().Curve;
		InGameSound.GetInstance().Curve = curve;
		InGameMusic.GetInstance().Curve = curve;
		InGameRetry.GetInstance().Curve = curve;
		GameOverSurvival.Instance.Curve = curve;
		InGameQuit.GetInstance().Curve = curve;
		this.normalPos = new Vector3[base.transform.GetChildCount()];
		for (int i = 0; i < this.normalPos.Length; i++)
		{
			this.normalPos[i] = base.transform.GetChild(i).position;
		}
		pauseTextNormalPos = pauseText.transform.localPosition;
                State = PauseMenuType.Missions;
	}
	
	public void HideMenu()
	{
		this.paused = false;
		this.sprite.enabled = false;
		InGamePauseButton.GetInstance().Show();
		InGameQuit.GetInstance().Hide();
		InGameResume.GetInstance().Hide();
		InGameRetry.GetInstance().Hide();
		InGameMusic.GetInstance().Hide();
		InGameSound.GetInstance().Hide();
		MarketPlace.Instance.Hide();
		if (LeaderboardManager.Instance.Showed){
			// A very high speed makes the leaderboard's hide animation finish almost at once.
			LeaderboardManager.Instance.SetInterpolatorSpeed(100500);
			LeaderboardManager.Instance.Hide();
		}
		GameOverSurvival.Instance.Hide();
		// Restores the values ShowMenu saved, so the two calls are expected to alternate.
		MusicPlayer.Instance.MusicVolume = this.musicVolume;
		Time.timeScale = GameInfo.GetInstance().TimeScale;
		RSMissionIconManager.PauseInstance.HideAll();
		RSAvatarsManager.PauseInstance.Hide();
		RSTooltip.PauseInstance.ForceHide();
		DeactivateSideButton();
	}

	public void ShowMenu()
	{
                State = PauseMenuType.Missions;
                GameInfo.GetInstance().PauseCount ++;
		this.paused = true;
		this.sprite.enabled = true;
		InGameQuit.GetInstance().Show();
		InGameResume.GetInstance().Show();
		InGameRetry.GetInstance().Show();
		InGameMusic.GetInstance().Show();
		InGameSound.GetInstance().Show();
		// This must be saved before timeScale is set to 0 below, or HideMenu would restore a
		// frozen game.
		GameInfo.GetInstance().TimeScale = Time.timeScale;
		this.musicVolume = MusicPlayer.Instance.MusicVolume;
		// For example, a volume of 0.8 plays at 0.4 while paused.
		MusicPlayer.Instance.MusicVolume = this.musicVolume / 2f;
		Time.timeScale = 0f;
		if (TaskNotificator.Instance != null) {
			TaskNotificator.Instance.ForceHide();
		}
				// The GameOverSurvival panel is shown only outside survival mode.
				if (LevelController.IsSurvival) {
				} else {
		        GameOverSurvival.Instance.Show();
				}
		RSTooltip.PauseInstance.Show();
		RSAvatarsManager.PauseInstance.Show();
		ActivateSideButton();
                // Puts the children back in case MoveBack left them shifted.
                Normolize();
	}
	
	/// <summary>
	/// Takes a fresh snapshot of the child positions, then pushes each child 20 units along z.
	/// Normolize undoes this.
	/// </summary>
	public void MoveBack()
	{
		if (movedBack)
		{
			return;
		}
		movedBack = true;
		normalPos = new Vector3[base.transform.GetChildCount()];
		for (int i = 0; i < normalPos.Length; i++)
		{
			normalPos[i] = base.transform.GetChild(i).position;
		}
		for (int i = 0; i < base.transform.GetChildCount(); i++)
		{
			base.transform.GetChild(i).position += new Vector3(0, 0, 20);
		}
	}
	
	/// <summary>
	/// This has no guard, so each call adds another 5 on z; NormalizePause restores the position
	/// taken in Awake.
	/// </summary>
	public void MoveBackPause()
	{
		pauseText.transform.localPosition += new Vector3(0, 0, 5);
	}
	
	public void NormalizePause()
	{
		pauseText.transform.localPosition = pauseTextNormalPos;
	}
	
	public void Normolize()
	{
		movedBack = false;
		for (int i = 0; i < normalPos.Length; i++)
		{
			base.transform.GetChild(i).position = normalPos[i];
		}
	}
	/// <summary>
	/// Unity calls this with pause true when the app goes to the background and false when it
	/// returns. The menu is opened only on return, while a level is playing and no other menu,
	/// market, revival countdown, start or fall state is active.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		MainMenuStats.MainComics = false;
		
		bool pauseFromApp = !paused 
			&& InGamePauseButton.GetInstance() != null
				&& !GameOverMenu.Showed
					&& Time.timeScale != 0 
						&& MainThread.GetInstance().IsInitilized 
							&& MainThread.GetInstance().IsLevelPlaying;
		
		if (MarketVisualModel.Instance != null){
			pauseFromApp = pauseFromApp && !MarketVisualModel.Instance.Showed;
		}
		// When the player is PerseyStart, this makes pauseFromApp false.
		if (GameInfo.GetInstance() != null && GameInfo.GetInstance().Player is PerseyStart){
			pauseFromApp = pauseFromApp && !(GameInfo.GetInstance().Player is PerseyStart);
		}
		if (FM2_LevelStartMarket.Instance != null){
			pauseFromApp = pauseFromApp && !FM2_LevelStartMarket.Instance.IconsInScreen;
		}
		pauseFromApp = pauseFromApp && !pause;
		if (RevivalTimer321.Instance != null){
			pauseFromApp = pauseFromApp && !RevivalTimer321.Instance.IsResurrect();
		}
		
		if(GameInfo.GetInstance ().Player != null){
			pauseFromApp = pauseFromApp && !(GameInfo.GetInstance ().Player is PlayerFall);
		}

		if (pauseFromApp){
			// Opens the menu through the pause button's own click path.
			InGamePauseButton.GetInstance().Click();
		}
		
		// Going to the background saves state. Returning with FirstStart set sends a launch event
		// to analytics instead.
		if (pause){
			Game_iCloudManager.GetInstance().SaveState();
		} else {
			if (MainMenuStats.FirstStart){
				Debug.Log("idle");
				var additionalInfo = new Dictionary<string, object>();
				additionalInfo.Add("is_from_idle", false);
				Keen.Send("game_plays", additionalInfo);
				AdXTracking.Send("Launch", string.Empty, string.Empty);
			}
		}

		// Preferences are saved on both pause and resume.
		PlayerPrefsWrapper.Save();
	}

	public static void ActivateSideButton(){
		// Registered with the same argument 1 that the menu buttons use in their Show methods.
		BoxButtonListener.GetInstance().AddButton(RSSideButton.PauseInstance, 1);
	}
	private static void DeactivateSideButton(){
		BoxButtonListener.GetInstance().RemoveButton(RSSideButton.PauseInstance);
	}
}
