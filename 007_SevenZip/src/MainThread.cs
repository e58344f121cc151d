/*
 * Drives the start of a level and broadcasts level and player events to registered listeners.
 * Awake publishes the instance, stores cameras and registers listeners. Start runs
 * PlayObjectStorage initialization as a coroutine while Update holds Time.timeScale at 0. When
 * initialization is done and the start is not on hold, StartGame disables the component and shows
 * the location comic. The comic's callback, StartNewLevel, restores time, notifies listeners and
 * enables the component again. Each broadcast loops over a copy of the listener list, so listeners
 * may add or remove themselves while being notified.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainThread : MonoBehaviour
{
    static MainThread m_instance = null;
    private List<IMainThread> m_listeners = new List<IMainThread>();

    public enum SurvivalGameStates
    {
        Stop = 0,
        Unknown,
        Play,
        Death,
        Win,
        Start
    };

    public SurvivalGameStates SurvivalGameState { get; private set; }
    public bool IsLevelPlaying { get; private set; }
    public static MainThread GetInstance() { return m_instance; }

    private bool gameStartOnHold;
    private bool isReadyToStart;
    private bool isInitilized;
    public bool IsInitilized 
    {
        get { return isInitilized; }
    }
    private bool levelStarted;
    private CameraManager cmManager;

    void Awake()
    {
        SurvivalGameState = SurvivalGameStates.Unknown;
        IsLevelPlaying = false;

        // The last MainThread to wake replaces the static instance, and GetInstance returns null
        // before any Awake.
        m_instance = this;
        cmManager = new CameraManager();
        cmManager.StoreCameras();
        AddListener(GameInfo.GetInstance());
        AddListener(AnaliticsListener.Instance);
        AddListener(RateMe.Instance);
        AddListener(AchievementsListener.Instance);

        Client.Instance.Initialize();
    }

    void Start()
    {
        StartCoroutine(InitializePlayObjectStorage());
    }

    void Update()
    {
        // Once StartNewLevel sets levelStarted, Update does nothing more, so the start sequence
        // below runs at most once.
        if (levelStarted)
            return;
        if (!isInitilized)
            Time.timeScale = 0;
        // isReadyToStart stays true, so a start held by SetGameStartOnHold(true) begins on the
        // first frame after SetGameStartOnHold(false).
        if (isReadyToStart && !gameStartOnHold)
            StartGame();
    }

    IEnumerator InitializePlayObjectStorage()
    {
        yield return StartCoroutine(PlayObjectStorage.GetInstance().Initialize());
        // Setting this ends the per-frame reset of timeScale in Update, but time stays at 0 until
        // StartNewLevel sets it to 1.
        isInitilized = true;
        isReadyToStart = true;

        if (LoadingHints.Instance != null)
            LoadingHints.Instance.MainThreadReady();
    }

    public void SetGameStartOnHold(bool val)
    {
        gameStartOnHold = val;
    }

    public bool AddListener(IMainThread listener)
    {
        if (!m_listeners.Contains(listener))
        {
            m_listeners.Add(listener);
            return true;
        }
        return false;
    }
    public void RemoveListener(IMainThread listener)
    {
        if (m_listeners.Contains(listener))
            m_listeners.Remove(listener);
    }

    private void StartGame()
    {
        PlayObjectStorage.GetInstance().CompleteInitialization();
        PlayObjectStorage.GetInstance().KillEveryBody();
        cmManager.RevertCameras();
        // Disabling the component keeps Update from calling StartGame again while the comic plays.
        // StartNewLevel enables it again.
        enabled = false;

        Comics.Instance.ShowTextureWithDelegate((int)LocationManager.GetLastChoosedLocation(), () => StartNewLevel());
    }

    public void StartNewLevel()
    {
        UIComponentCamera.Camera.enabled = true;
        Time.timeScale = 1.0f;

        InGamePauseButton.GetInstance().Show();
        PlayerEmotionManager.UnLockEmotion();
        Bonus.ForceDeactivate(false);
        // This is set before listeners are notified, so Update stays idle even though the
        // component is re-enabled at the end.
        levelStarted = true;
        PlayObjectStorage.GetInstance().KillEveryBody();

        Vector3 tmp = CameraControllerNew.OFFSET_FROM_PERSEY;
        tmp.x = tmp.x;
        CameraControllerNew.SetCameraPosition(tmp);

        List<IMainThread> aCopyOfListeners = new List<IMainThread>(m_listeners);
        for (int i = 0; i < aCopyOfListeners.Count; i++)
        {
            if (aCopyOfListeners[i] != null) aCopyOfListeners[i].LevelStart();
        }
        
        // IsLevelPlaying turns true only after every non-null listener has handled LevelStart.
        IsLevelPlaying = true;

        BonusX.ResetAllPowerUps();

        StartGamePlay();

        GameStarter.Start();

        enabled = true;
    }

    public void StartGamePlay()
    {
        SurvivalGameState = SurvivalGameStates.Play;
    }
    public void StopGamePlay()
    {
        SurvivalGameState = SurvivalGameStates.Stop;
    }

    public void EndLevelWin()
    {
        SurvivalGameState = SurvivalGameStates.Win;
        PlayerEmotionManager.UnLockEmotion();
        // отключаем таймер
        TimeCounter.Instance.enabled = false;

        Client.Instance.SumbitCurrentScores();
        //Временная неуязвимость после окончания уровня (для улетания в магазин с флагом в руках)
        GameInfo.GetInstance().Player.SetInvulnerableTime(30);

        // начало анимации перехода монеток в магазин, а только потом уже все остальное
        PlayerRevival.Instance.StartTransferCoinsWithPostDelegate((_) =>
            {
                // This runs after the first transferred coin lands, or at once when GetCoin is not
                // above zero, so EndLevel follows the coin transfer.
                if (ClientSceneListener.Instance != null)
                    ClientSceneListener.Instance.BeforeLevelEndEvent();

                EndLevel();
            });
    }

    public void EndLevel()
    {
        // This is cleared before listeners hear LevelEnd, so they already see the level as
        // stopped.
        IsLevelPlaying = false;
        List<IMainThread> aCopyOfListeners = new List<IMainThread>(m_listeners);
        foreach (IMainThread listener in aCopyOfListeners)
        {
            listener.LevelEnd();
        }
    }

    public void PlayerDeath()
    {
        List<IMainThread> aCopyOfListeners = new List<IMainThread>(m_listeners);
        foreach (IMainThread listener in aCopyOfListeners)
        {
            listener.PlayerDeath();
        }
    }
    public void PlayerDeathStart()
    {
        // The state becomes Death before any listener is told, while PlayerDeath leaves
        // SurvivalGameState as it is.
        SurvivalGameState = SurvivalGameStates.Death;
        List<IMainThread> aCopyOfListeners = new List<IMainThread>(m_listeners);
        foreach (IMainThread listener in aCopyOfListeners)
        {
            listener.PlayerDeathStart();
        }
    }

    public void PlayerFinish()
    {
        List<IMainThread> aCopyOfListeners = new List<IMainThread>(m_listeners);
        foreach (IMainThread listener in aCopyOfListeners)
        {
            listener.PlayerFinish();
        }
    }
}
