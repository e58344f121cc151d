/*
 * During survival levels, turns friends' scores into bot runners that appear ahead of the player
 * as their distance in GameInfo.Scores nears each score, while a separate avatar previews a score
 * further ahead. LevelStart resets per-run state, and Update refreshes scores when
 * HighscoresStorage's count changes and walks the highest-first scores array from the cursor
 * lastPos toward higher scores. showedMeters is shared by runner spawning, the avatar and
 * IndexBinarySearch so each score value is used once. Awake builds the avatar's quad mesh and
 * material, and OnDestroy releases them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HighscoreManager : MonoBehaviour, IMainThread
{
    private const string PREFIX = "GCFR_";

    private const int MAX_NAME_CHARACTERS = 16;

    private const float MIN_RECORD_DISTANCE = 90;

    private const float MAX_RECORD_DISTANCE = 100;

    private const float MIN_INTERVAL = 180;

    private const float MAX_INTERVAL = 200;

    private readonly float MIN_ANIM_DELTA = 330f;

    private const float AVERAGE_ANIM_INTERVAL = 75f;

    private const float MAX_AVATAR_DISTANCE = 10000;

    private int newScoreIndex = -1;

    private int lastScoresCount = -1;

    public const float MAXDELTA = 10f;

    [SerializeField]
    private Avatar avatar;
    [SerializeField]
    private GameObject runnerHead;

    /// <summary>
    /// Score values already given a runner or avatar; keyed by value, so equal scores from two
    /// friends count once.
    /// </summary>
    private HashSet<int> showedMeters;

    /// <summary>
    /// Cursor into scores: entries at this index and beyond are passed or shown; -1 restarts from
    /// the lowest score.
    /// </summary>
    private int lastPos;
    private Camera cam;
    private int curRecord;
    /// <summary>
    /// Friends' scores after GetScores thins them, read as highest first, so index 0 is the top.
    /// </summary>
    private HighscoreInfo[] scores;
    private bool firstPlace;

    private Mesh mesh;
    private Material mat;

    public bool Pause { get; set; }

    public static HighscoreManager Instance { get; private set; }

    public void LevelStart()
    {
        ElsarexAndroidPlugin.Instance.LoadScores();
        // With avatars disabled Update stays off and Pause blocks previews; otherwise Update runs
        // only in survival levels.
        if (QualityEnabler.EnableAvatar)
        {
            enabled = LevelController.IsSurvival;
            showedMeters = new HashSet<int>();
            newScoreIndex = -1;
            firstPlace = false;
            lastPos = -1;
            curRecord = LevelLoader.Instance.GetLevelProgress(Constants.LevelPack.SURVIVAL, 0);
            GetScores();
            Pause = false;
        }
        else
        {
            enabled = false;
            Pause = true;
        }
        avatar.Hide();
    }

    public void LevelEnd()
    {
        // Disabling stops Update, so no runners spawn after the level ends or the player dies.
        enabled = false;
        newScoreIndex = -1;
    }

    public void PlayerDeath()
    {
        avatar.AnimateHide();
        enabled = false;
    }

    public void PlayerFinish()
    {
    }

    public void PlayerDeathStart()
    {
    }

    private void SaveShowed()
    {
    }

    /// <summary>
    /// Expects array sorted highest first and showedMeters created. Finds the lowest score still
    /// above number, then moves toward higher scores past ones already shown, returning -1 if none
    /// remains. With 500, 300, 200, 100 and number 250 it finds index 1, returns 0 if 300 is shown,
    /// and -1 if 500 is too.
    /// </summary>
    public int IndexBinarySearch(HighscoreInfo[] array, float number)
    {
        long Lo = 0;
        long Hi = array.Length - 1;
        int value;
        int resultIndex = -1;
        if (Hi == 0)
        {
            if (array[0].Score > number)
                resultIndex = 0;
            else
                resultIndex = -1;
        }
        else if (array[Lo].Score < number)
        {
            resultIndex = -1;
        }
        else if (array[Hi].Score > number)
        {
            resultIndex = (int)Hi;
        }
        else
        {
            while (true)
            {
                try
                {
                    value = (int)(Lo + (Hi - Lo) / 2);
                    if (array[value].Score > number)
                    {
                        if (value == array.Length - 1 || array[value + 1].Score <= number)
                        {
                            resultIndex = value;
                            break;
                        }
                        else
                        {
                            Lo = value;
                        }
                    }
                    else
                    {
                        if (value == 0)
                        {
                            resultIndex = -1;
                            break;
                        }
                        if (array[value - 1].Score > number)
                        {
                            resultIndex = value - 1;
                            break;
                        }
                        else
                        {
                            Hi = value + 1;
                        }
                    }
                }
                catch
                {
                    resultIndex = -1;
                }
            }
        }

        if (resultIndex >= 0 && resultIndex < array.Length)
        {
            for (; resultIndex >= 0; resultIndex--)
            {
                if (!showedMeters.Contains(array[resultIndex].Score))
                {
                    break;
                }
            }
        }

        return resultIndex;
    }

    public void CreateRunner(string name, int meters)
    {
        if (BackgroundController.Instance.CurrentBG == BackgroundType.FROZEN)
            return;

        var xPosition = 0f;

        if (name.Length > 8)
            name = name.Substring(0, 8);

        // Camera x plus orthographicSize times aspect is the view's right edge; the runner starts
        // 3 units past it, on the ground.
        xPosition = cam.transform.position.x + cam.orthographicSize * cam.aspect;
        var runnerStartPosition = new Vector3();

        runnerStartPosition.x = xPosition + 3;
        runnerStartPosition.z = 0;
        runnerStartPosition.y = Ground.GetInstance().GetHeighGround();

        // The score gap is divided by LocalMultiplier to get world distance: player x 50, score
        // 1190, current 1000, multiplier 2 give 145; Cmp_FakeRun gets it relative to the start.
        float targetX = GameInfo.GetInstance().Player.transform.position.x + ((meters - GameInfo.Scores) / MultiplierManager.LocalMultiplier);

        PlayObject po = PlayObjectStorage.GetInstance().CreatePlayObjectByName("_obstacles/RunnerBot", runnerStartPosition, Quaternion.identity, null, false);
        var f = po.GetComponent<Cmp_FakeRun>();
        f.TargetX = targetX - runnerStartPosition.x;

        GameObject runnerHeadObject = Instantiate(runnerHead) as GameObject;
        var runnerHeadTransform = runnerHeadObject.transform;
        runnerHeadTransform.parent = po.transform;

        Cmp_Follower followerHead = runnerHeadTransform.GetComponent<Cmp_Follower>();
        var text = runnerHeadTransform.GetComponent<exSpriteFont>();

        text.text = name;

        followerHead.Delta = new Vector3(0f, 1.2f, 11.5f +  UnityEngine.Random.value);
        followerHead.ObjectToFollow = po.GetComponentInChildren<SphereCollider>().transform;

        var runnerHeadObj = po.GetComponentInChildren<Cmp_RunnerVisual>();

        runnerHeadObj.SetCrazyFace(true);

        (po as Runner).SetAnotherPlayer();

        (po as Runner).Avatar = runnerHeadObject;
    }

    public void RemoveShowed(int meters)
    {
        if (showedMeters != null && showedMeters.Contains(meters))
            showedMeters.Remove(meters);
    }

    private void Awake()
    {
        MainThread.GetInstance().AddListener(this);
        Instance = this;

        cam = Camera.mainCamera;

        if (!QualityEnabler.EnableAvatar)
            return;

        // A 1.3 by 1.3 quad centred on the origin, triangles 0-1-2 and 2-3-0, UVs spanning the
        // whole texture.
        var width = 0.65f;
        var height = 0.65f;

        mesh = new Mesh();
        var vertices = new Vector3[4];
        var uvs = new Vector2[4];
        var indices = new int[6];

        vertices[0] = new Vector3(-1 * width, -1 * height, 0);
        vertices[1] = new Vector3(1 * width, -1 * height, 0);
        vertices[2] = new Vector3(1 * width, 1 * height, 0);
        vertices[3] = new Vector3(-1 * width, 1 * height, 0);

        uvs[0] = new Vector2(0f, 0f);
        uvs[1] = new Vector2(1f, 0f);
        uvs[2] = new Vector2(1f, 1f);
        uvs[3] = new Vector2(0f, 1f);

        indices[0] = 0;
        indices[1] = 1;
        indices[2] = 2;
        indices[3] = 2;
        indices[4] = 3;
        indices[5] = 0;

        mesh.vertices = vertices;
        mesh.uv = uvs;
        mesh.triangles = indices;

        avatar.SelfMFilter.sharedMesh = mesh;
        mat = new Material(Shader.Find("Custom/Atlas/Flat"));
        avatar.SelfRenderer.sharedMaterial = mat;
    }

    private void OnDestroy()
    {
        // Both were made at runtime in Awake, so they are destroyed with this object.
        Destroy(mat);
        Destroy(mesh);
    }

    private void Update()
    {
        if (!QualityEnabler.EnableAvatar)
            return;

        // Refetches when nothing is held, the last fetch was empty, or the stored count differs
        // from the last fetched length.
        if (HighscoresStorage.Count > 0)
        {
            if (scores == null || lastScoresCount == 0 || lastScoresCount != HighscoresStorage.Count)
                GetScores();
        }

        if (scores == null || scores.Length == 0 || !MainThread.GetInstance().IsLevelPlaying)
            return;
        if (firstPlace)
        { return; }

        var curMeters = (int)GameInfo.Scores;
        if (lastPos == -1)
            lastPos = scores.Length;

        if (lastPos < 0 || lastPos > scores.Length)
            lastPos = scores.Length;

        int i = lastPos - 1;
        if (i >= 0)
        {
            CheckShowAwatar(scores, curMeters, i);
            // With curMeters 1000, a score from 1180 to 1200 gets a runner, a lower one only
            // advances the cursor, and a higher one ends the walk; the saved record is skipped.
            for (; i >= 0; i--)
            {
                HighscoreInfo hInfo = scores[i];

                if (hInfo.Score == curRecord)
                {
                    continue;
                }

                if (hInfo.Score > curMeters + MAX_INTERVAL)
                    break;

                if (hInfo.Score < curMeters + MIN_INTERVAL)
                {
                    lastPos = i;
                }
                else if (!showedMeters.Contains(hInfo.Score))
                {
                    CreateRunner(hInfo.Name, hInfo.Score);
                    showedMeters.Add(hInfo.Score);
                    lastPos = i;
                    // Index 0 is the top score; once it has a runner, Update returns early for the
                    // rest of the level.
                    if (i == 0)
                        firstPlace = true;
                }
            }
        }

        if (avatar.Showed)
        {
            CheckAvatarAnimation(curMeters, avatar.CurrentScore);
        }
    }

    private void GetScores()
    {
        // Without a friends list, scores are cleared so Update retries later.
        if (HighscoresStorage.FriendsScoresList == null)
        {
            lastScoresCount = -1;
            scores = null;
            return;
        }
        scores = HighscoresStorage.FriendsScores;
        lastScoresCount = scores == null ? -1 : scores.Length;

        if (scores == null || scores.Length < 2)
            return;
        var scoresNotNull = new List<HighscoreInfo>(scores);

        int distanceBetweenScores = (int)UnityEngine.Random.Range(MIN_RECORD_DISTANCE, MAX_RECORD_DISTANCE);

        int lastValue = 0;
        int currI = scoresNotNull.Count - 1;

        int currentRunScore = LevelLoader.Instance.GetLevelProgress(Constants.LevelPack.SURVIVAL, 0);

        // From the lowest score up, keeps one only if it is at least a random 90 to 100 above the
        // last kept one and not the saved progress; index 0 is always kept. E.g. 500, 300, 250,
        // 120, 60 with any gaps in that range becomes 500, 250, 120.
        for (; currI > 0; currI--)
        {
            int currScore = scoresNotNull[currI].Score;

            if (currScore < lastValue + distanceBetweenScores || currentRunScore == currScore)
            {
                scoresNotNull.RemoveAt(currI);
            }
            else
            {
                lastValue = currScore;
                distanceBetweenScores = (int)UnityEngine.Random.Range(MIN_RECORD_DISTANCE, MAX_RECORD_DISTANCE);
            }
        }

        scores = scoresNotNull.ToArray();

        lastPos = -1; // для того, чтобы начать по новой выдавать забеги
    }

    /// <summary>
    /// Only with no avatar up, not paused and the level playing: walks from index i toward higher
    /// scores, giving up once one is over 10000 times LocalMultiplier ahead, and shows the first
    /// unshown one over 330 times LocalMultiplier ahead, marking it so Update gives it no runner.
    /// Index 0 is never checked; exceptions yield false.
    /// </summary>
    private bool CheckShowAwatar(HighscoreInfo[] scores, int curMeters, int i)
    {
        if (!avatar.Showed && !Pause && MainThread.GetInstance().IsLevelPlaying && i < scores.Length)
        {
            try
            {
                for (; i > 0; i--)
                {
                    HighscoreInfo hInfo = scores[i];
                    if (hInfo.Score > curMeters + (MAX_AVATAR_DISTANCE * MultiplierManager.LocalMultiplier))
                        return false;

                    if (hInfo.Score > curMeters + (MIN_ANIM_DELTA * MultiplierManager.LocalMultiplier) && !showedMeters.Contains(hInfo.Score))
                    {
                        // The rank is list count minus the score's key index, e.g. 10 entries and
                        // index 7 give 3.
                        avatar.Show(hInfo.Avatar, hInfo.Score, hInfo.Name, HighscoresStorage.FriendsScoresList.Count - HighscoresStorage.FriendsScoresList.IndexOfKey(hInfo.Score));
                        showedMeters.Add(hInfo.Score);
                        return true;
                    }
                }
            }
            catch
            {
            }
        }
        return false;
    }

    /// <summary>
    /// Acts only when the avatar is not already moving down and its score is under (200 + 75) times
    /// LocalMultiplier ahead. With multiplier 1 and curMeters 1000, scores 1256 to 1274 animate
    /// down and 1255 or less hide it.
    /// </summary>
    private void CheckAvatarAnimation(int curMeters, int score)
    {
        if (!avatar.AnimatingDown && (curMeters + MAX_INTERVAL * MultiplierManager.LocalMultiplier + AVERAGE_ANIM_INTERVAL * MultiplierManager.LocalMultiplier) > score)
        {
            if (curMeters + MIN_INTERVAL * MultiplierManager.LocalMultiplier + AVERAGE_ANIM_INTERVAL * MultiplierManager.LocalMultiplier < score)
            {
                avatar.AnimateDown();
            }
            else
            {
                avatar.AnimateHide();
            }
        }
    }
}
