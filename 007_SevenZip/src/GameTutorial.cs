/*
 * Shows a tutorial prefab over the game and freezes time until the pointer is released. Show asks
 * TutorialChooser which tutorial is due, places the matching prefab in front of a second camera
 * and enables the component. While enabled, Update keeps Time.timeScale at zero and closes the
 * tutorial on any release. Hide restores the saved time scale, re-enables BoxButtonListener and
 * destroys the instance.
 */
using UnityEngine;

public class GameTutorial : MonoBehaviour {
    [SerializeField]
    private GameObject tutorialOne;
    [SerializeField]
    private GameObject tutorialTwo;
    [SerializeField]
    private GameObject tutorialThree;
    [SerializeField]
    private GameObject tutorialFour;
    [SerializeField]
    private GameObject webTutorialOne;
    [SerializeField]
    private GameObject webTutorialFour;

    public static GameTutorial Instance { get; private set; }

    private Camera cam;
    private GameTutorialType curType;
    private bool buttonShowed;

    private GameObject newTutorial = null;
    private Transform button;
    /// <summary>
    /// Saved in Show and written back by Hide, since Update forces the scale to zero every frame.
    /// </summary>
    private float lastTimeScale = 1.0f;

    public GameTutorialType CurrentType { get { return curType; } }

    /// <summary>
    /// Показать обучение
    /// </summary>
    public void Show()
    {
        curType = TutorialChooser.CurType(false);
        if (curType == GameTutorialType.Hide)
        {
            return;
        }
        Show(curType);
        base.enabled = true;
        lastTimeScale =  Time.timeScale;
        if (BoxButtonListener.GetInstance() != null)
            BoxButtonListener.GetInstance().enabled = false;
    }
   
    /// <summary>
    /// Скрыть обучение
    /// </summary>
    public void Hide()
    {
        curType = GameTutorialType.Hide;
        base.enabled = false;
        Time.timeScale = lastTimeScale;
        if (BoxButtonListener.GetInstance() != null)
            BoxButtonListener.GetInstance().enabled = true;
        Destroy(newTutorial);
    }

    private void Show(GameTutorialType type)
    {
        InGamePauseButton.GetInstance().Hide();
        GameObject tutorial = null;
        switch (type)
        {
            case GameTutorialType.JumpOn:
                tutorial = tutorialTwo;
                break;
            case GameTutorialType.Market:
                tutorial = tutorialThree;
                break;
            case GameTutorialType.Battle:
                tutorial = tutorialFour;
                break;
            case GameTutorialType.Jump:
            default:
                tutorial = tutorialOne;
                break;
        }
        // An empty inspector slot closes the tutorial at once.
        if (tutorial == null)
        {
            Hide();
            return;
        }
        // Subtracting (0,0,-1) moves the prefab one unit along +z from the camera: a camera at
        // z=-10 gives z=-9.
        newTutorial = Instantiate(tutorial, cam.transform.position - new Vector3(0, 0, -1), Quaternion.identity) as GameObject;
        // The close button is shown only once survival progress at index 0 reaches 500. Otherwise
        // the child named _Button is deactivated, though its scale is still reset on release.
        buttonShowed = LevelLoader.Instance.GetLevelProgress(Constants.LevelPack.SURVIVAL, 0) >= 500;
        button = newTutorial.transform.FindChild("_Button");
        if (!buttonShowed)
        {
            button.gameObject.SetActiveRecursively(false);
        }
    }

    private void Update()
    {
        if (Time.timeScale != 0.0f)
            Time.timeScale = 0.0f;
        if (Input.GetMouseButton(0))
        {
            Vector3 vec = Input.mousePosition;
            vec = cam.ScreenToViewportPoint(vec);

            if (buttonShowed)
            {
                // While the pointer is held, the button grows to 1.1 in the bottom-centre band of
                // the viewport (x 0.35–0.65, y up to 0.1).
                if (vec.x >= 0.35f && vec.x <= 0.65f && vec.y <= 0.1f)
                {
                    button.localScale = Vector3.one * 1.1f;
                }
                else
                    button.localScale = Vector3.one;
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            button.localScale = Vector3.one;
            Vector3 vec = Input.mousePosition;
            vec = cam.ScreenToViewportPoint(vec);
            // A release inside x 0.4–0.6, y up to 0.3 also tells TutorialChooser to disable this
            // type. A release anywhere else only hides it.
            if (buttonShowed && vec.x >= 0.4f && vec.x <= 0.6f && vec.y <= 0.3f)
            {
                TutorialChooser.DisableTexture(curType);
                Hide();
            }
            else
            {
                Hide();
            }
        }
    }

    private void Awake()
    {
        Instance = this;
        // Camera.allCameras needs at least two cameras here. Update stays off until Show enables
        // it.
        cam = Camera.allCameras[1];
        base.enabled = false;
    }
}
