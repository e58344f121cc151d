/*
 * Drives a scrolling friends leaderboard built from a small fixed set of record objects that are
 * reused as a ring: as the list moves, the record leaving one edge of the view is moved to the
 * other edge and refilled from the scores array. Show copies the scores, reports a changed friend
 * count and calls Initialize. Initialize decides whether the player's improved rank should be
 * animated, then calls Refresh to lay out the records and scroll bar, or to switch to the empty
 * screen. Each Update either steps the rank animation (ShowPrevios, Increase, Scroll, Decrease)
 * or, when the list is longer than one screen, reuses records, applies drag and momentum, and
 * clamps the list to its ends. Awake sets Instance, and other code reaches the manager through it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public
class LBScrollManager : MonoBehaviour
{
    /// <summary>
    /// Number of score rows visible at once; lists of this length or shorter never scroll and get
    /// no scroll bar.
    /// </summary>
    private const int RECORDS_IN_SCREEN = 5;
    /// <summary>
    /// Vertical spacing of rows in local units; Refresh puts record i at 3 * RECORD_HEIGTH - i *
    /// RECORD_HEIGTH, so index 0 sits at 4.5 and index 4 at -1.5.
    /// </summary>
    private const float RECORD_HEIGTH = 1.5f;
    /// <summary>
    /// Local y range of the scroll bar thumb: at the top of the list the thumb sits at
    /// SCROLLBAR_MAX_Y, and at the end at SCROLLBAR_MIN_Y raised by the thumb's scaled height.
    /// </summary>
    private const float SCROLLBAR_MAX_Y = 2.9617710f;
    private const float SCROLLBAR_MIN_Y = -4.5400430f;

    /// <summary>
    /// Scale of the player's own record while it is lifted out of the list during the rank
    /// animation.
    /// </summary>
    private readonly Vector3 INCREASE_SCALE = new Vector3(1.2f, 1.2f, 1);
    private readonly Vector3 NORMAL_SCALE = Vector3.one;

    /// <summary>
    /// View area as (center x, center y, width, height) relative to the UI camera; with these
    /// values a touch counts as inside for x from -5.775 to 4.975 and y from -2.95 to 4.55.
    /// </summary>
    public readonly Vector4 rectBase = new Vector4(-0.4f, 0.8f, 10.75f, 7.5f);
    
    [SerializeField]
    private Transform recordsParent = null;
    [SerializeField]
    private LeaderboardRecord selfRecord = null;

    [SerializeField]
    private exSprite scrollBar = null;
    private Transform scrollBarTransform = null;
    private Vector3 scrollBarNormalPos = Vector3.zero;
    /// <summary>
    /// Full scroll bar scale captured in Awake; Refresh shrinks its y component from this value for
    /// longer lists.
    /// </summary>
    private Vector2 scrollBarMaxScale = Vector2.zero;

    private LBButton[] _buttons = null;

    /// <summary>
    /// Local position of recordsParent at rest; scroll distance is measured from it, so a y of
    /// normalPos.y + n * RECORD_HEIGTH means n rows are scrolled.
    /// </summary>
    private Vector3 normalPos;

    /// <summary>
    /// Set by MoveRecordsBlocks when the last score has been loaded at the bottom. While it is set,
    /// no record is moved back to the top. It clears once the bottom record has dropped fully below
    /// the view.
    /// </summary>
    private bool lastOffset = false;

    /// <summary>
    /// World-space view area: Refresh sets it to rectBase shifted by the camera position.
    /// </summary>
    private Vector4 rect = new Vector4(-0.4f, 0.8f, 10.75f, 7.5f);

    private Camera cam = null;

    private bool buttonsShowed = false;
    
    [SerializeField]
    private LeaderboardRecord[] records = null;

    private bool lockScroll = false;

    [SerializeField]
    private exSprite botSprite;

    private int topIndex = 0;
    private int botIndex = 0;

    /// <summary>
    /// Scroll speed applied in UserScroll. While dragging it is the pointer's vertical pixel change
    /// for that frame; after release it shrinks by 6% each frame.
    /// </summary>
    private float velocity = 0;
    /// <summary>
    /// Index of the score in the top visible row. The top record holds scores[offset - 1], or is
    /// cleared at 0, and the bottom record holds scores[offset + RECORDS_IN_SCREEN]. It can reach
    /// -1 when the list is pulled past its start.
    /// </summary>
    private int offset = 0;

    private Vector3 previousMousePositionosition = Vector3.zero;

    private HighscoreInfo[] scores;
    
    private RecordAnimationState currentState;

    /// <summary>
    /// Ranks from TimeStorage.IndexOfTime for the player's current and previous times; the
    /// animation carries the player's record from previousPosition to currentPosition.
    /// </summary>
    private int currentPosition;
    private int previousPosition;

    private bool needAnimation = false;

    /// <summary>
    /// Progress of the current animation state from 0 to 1; NextAnimationState resets it.
    /// </summary>
    private float time = 0.0f;
    [SerializeField]
    private float INCREASE_SPEED = 3.0f;
    [SerializeField]
    private float DECREASE_SPEED = 1.0f;
    [SerializeField]
    private float MOVE_SPEED = 1.5f;
    /// <summary>
    /// Positions captured when the Increase state ends; they are the start points of the Scroll
    /// state's interpolation.
    /// </summary>
    private Vector3 startScrollPos;
    private Vector3 startSelfPos;

    /// <summary>
    /// True between a press inside the view area and its release; only then does pointer movement
    /// set velocity.
    /// </summary>
    private bool isFinderDown = false;
    /// <summary>
    /// Lets AnimateDecrease snap the rows below the player's record only once, at the half-way
    /// point.
    /// </summary>
    private bool wasCenter = false;

    private LBButton[] buttons {
        get {
            // Collected from child objects on first use and cached, so buttons added later are not
            // included.
            if (_buttons == null) {
                _buttons = (LBButton[])GetComponentsInChildren<LBButton>();
            }
        
            return _buttons;
        }
    }

    public bool LockScroll {
        get {
            return lockScroll;
        }
        // Setting it either way also ends any drag and stops momentum; while it is true Update
        // does nothing.
        set {
            lockScroll = value;
            isFinderDown = false;
            velocity = 0;
        }
    }

    public bool Animated {
        get {
            return needAnimation;
        }
    }

    public float Velocity {
        get {
            return velocity;
        }
    }

    public Vector4 VisualRect {
        get {
            return rect;
        }
    }

    public bool Showed {
        get;
        set;
    }

    public Transform RecordsParent {
        get {
            return recordsParent;
        }
    }

    public static LBScrollManager Instance {
        get;
        private set;
    }

    public void Show()
    {
        // scores is taken here because Initialize reads its length straight away.
        if (Showed) {
            return;
        }

        scores = TimeStorage.FriendsTimes;
        var receivedCount = scores == null ? 0 : scores.Length;
        // The friend count is reported only when it differs from the count saved at the last
        // report. The default of -1 means the first run always reports.
        var prevCount = PlayerPrefs.GetInt("LastKeenLength", -1);
        if (receivedCount != prevCount)
        {
            PlayerPrefs.SetInt("LastKeenLength", receivedCount);
            Dictionary<string, object> kv = new Dictionary<string, object>();
            kv.Add("friends_count", receivedCount);
            Keen.Send("leader_board", kv);
        }

        foreach (LBButton button in buttons)
        {
            button.Show();
        }

        buttonsShowed = true;
        Showed = true;

        Initialize();
    }

    public void Hide()
    {
        selfRecord.Hide();

        foreach (LBButton button in buttons)
        {
            button.Hide();
        }

        buttonsShowed = false;

        foreach (LeaderboardRecord record in records)
        {
            record.Hide();
        }

        Showed = false;

        botSprite.enabled = false;
        scrollBar.enabled = false;

        LBPreview.Instance.Hide();
    }

    public void SetRecordsRect(Vector4 rect) {
        foreach (LeaderboardRecord record in records) {
            record.SetRect(rect);
        }
    }

    private void Awake()
    {
        // Requires an object tagged UI_Camera; its camera converts touches in IsInRect, and its
        // position offsets the view area in Refresh.
        normalPos = recordsParent.localPosition;

        cam = GameObject.FindGameObjectWithTag("UI_Camera").camera;

        Showed = false;
        Instance = this;
        
        scrollBarTransform = scrollBar.transform;
        scrollBarNormalPos = scrollBarTransform.localPosition;
        scrollBarMaxScale = scrollBar.scale;
    }

    /// <summary>
    /// Recomputes the ranks and the animation decision, then rebuilds the list. CheckNeedResresh
    /// also calls it whenever the score data changes.
    /// </summary>
    private void Initialize() {        
        long previousTimeRecord = Client.Instance.PreviousTimeRecord;
        
        currentPosition = TimeStorage.IndexOfTime(TimeStorage.SelfTime);
        previousPosition = TimeStorage.IndexOfTime(previousTimeRecord);
        
        // Refresh may later remove the player's entry from scores, so AnimateMove checks again
        // whether previousPosition exceeds scores.Length.
        if (previousPosition > RECORDS_IN_SCREEN) {
            previousPosition = MathUtil.Min(previousPosition, scores.Length);    
        }
                
        // Animates only when there is more than one score, the player has a time, the rank
        // improved by at least two places and the time differs from the previous record. For
        // example, previous 6 and current 3 animates; previous 4 and current 3 does not.
        needAnimation = scores.Length > 1
            && TimeStorage.SelfTime > 0
            && currentPosition < previousPosition - 1
            && TimeStorage.SelfTime != previousTimeRecord;
        
        Client.Instance.GUIReorderShowDone();
                
        // Box buttons stay off for the whole animation; LateUpdate keeps them off, and the final
        // state of AnimatePositionChange turns them back on.
        if (needAnimation) {
            BoxButtonListener.GetInstance().enabled = false;
        }

        currentState = RecordAnimationState.ShowPrevios;
                
        // ShowPreviousPosition fills and places selfRecord on the first animation step.
        selfRecord.Hide();
        Refresh();
    }

    private void ShowEmptyScreen() {
        foreach (LeaderboardRecord record in records) {
            record.Clear();
        }

        botSprite.enabled = false;

        if (buttonsShowed) {
            buttonsShowed = false;

            foreach (LBButton button in buttons)
            {
                button.Hide();
            }
        }

        Hide();

        if (!LBEmptyScreen.Instance.Showed) {
            LBEmptyScreen.Instance.Show();
        }
    }

    private bool IsSelfName(HighscoreInfo info) {
        // Compares references, not names: true only for the very object TimeStorage.SelfHighscore
        // refers to.
        return (object)info == TimeStorage.SelfHighscore;
    }

    private void SetButtonShowed(bool showed) {
        buttonsShowed = showed;

        foreach (LBButton button in buttons)
        {
            if (showed) {
                button.Show();
            } else {
                button.Hide();
            }
        }
    }

    /// <summary>
    /// Resets the scroll state and layout. It returns false after switching to the empty screen, or
    /// true once the rows, starting scroll and scroll bar are set.
    /// </summary>
    public bool Refresh()
    {
        TimeStorage.HaveChange = false;    

        Vector3 camPos = cam.transform.position;
        // Moves the view area with the camera so world-space edge checks in MoveRecordsBlocks and
        // CheckStopScroll line up.
        rect = new Vector4(camPos.x, camPos.y, 0, 0) + rectBase;    

        topIndex = 0;
        botIndex = records.Length - 1;

        recordsParent.localPosition = normalPos;

        MoveScrollBar();

        velocity = 0;
        offset = 0;
        lastOffset = false;
        botSprite.enabled = false;

        LBPreview.Instance.Hide();
        
        if (TimeStorage.FriendsTimes == null
            || TimeStorage.Count == 0
        ) {
            ShowEmptyScreen();
            return false;
        }

        if (TimeStorage.FriendsTimes == null || TimeStorage.FriendsTimes.Length == 0) {
            if (scores == null || scores.Length == 0) {
                ShowEmptyScreen();
                return false;
            }
        }

        if (TimeStorage.FriendsTimes != null && TimeStorage.FriendsTimes.Length > 0) {
            
            // During the animation selfRecord draws the player's entry, so it is removed from the
            // rows; otherwise a copy of the whole array is used.
            if (needAnimation) {
                List<HighscoreInfo> list = new List<HighscoreInfo>(TimeStorage.FriendsTimes);
                list.Remove(TimeStorage.SelfHighscore);

                scores = list.ToArray();    
            } else {
                scores = (HighscoreInfo[])TimeStorage.FriendsTimes.Clone();
            }

        }

        // A list holding only the player counts as empty.
        if (scores != null
            && scores.Length == 1
            && IsSelfName(scores[0])
        ) {
            ShowEmptyScreen();
            return false;
        }

        if (!buttonsShowed) {
            SetButtonShowed(true);
        }

        if (LBEmptyScreen.Instance.Showed) {
            LBEmptyScreen.Instance.Hide();
        }

        botSprite.enabled = false;

        // Puts every record back in its grid slot from 4.5 downward and blanks it; index 0 ends up
        // above the visible rows.
        for (int i = 0; i < records.Length; i++) {
            Vector3 position = records[i].transform.localPosition;
            position.y = 3 * RECORD_HEIGTH - i * RECORD_HEIGTH;

            records[i].transform.localPosition = position;
            records[i].Clear();
        }

        // Fills records 1 to botIndex - 1 with scores from index 0. With seven records, records 1
        // to 5 show scores 0 to 4, and result ends at 6 when at least five scores exist.
        int result = 1;
        for (; result < botIndex && result - 1 < scores.Length; result++) {
            HighscoreInfo record = scores[result - 1];
            records[result].FromHighscoreInfo(record, (result - 1) % 2 == 0, result - 1);
        }

        if (result < botIndex)
        {
            // Fewer scores than rows: the unused rows are hidden, odd ones keep their exSprite
            // enabled, and the spare records at both ends are blanked.
            for (; result < botIndex; result++) {
                records[result].Hide();
                if(result % 2 != 0)
                    records[result].GetComponent<exSprite>().enabled=true;                
            }

            records[topIndex].Clear();
            records[botIndex].Clear();
        } else if (scores.Length > RECORDS_IN_SCREEN) {
            // Otherwise the record below the view is loaded with the next score, matching the
            // offset rule of MoveRecordsBlocks.
            records[botIndex].FromHighscoreInfo(scores[RECORDS_IN_SCREEN], false, RECORDS_IN_SCREEN);
        }

        // Without the animation, a scrollable list starts scrolled so the player's rank is the top
        // row. A rank that is both in the first screen and within the last screen scrolls to the
        // end instead: with 8 scores and currentPosition 4 the list moves 3 rows, not 4.
        bool needMoveOnStart = !needAnimation && scores.Length > RECORDS_IN_SCREEN;
        
        if (needMoveOnStart) {
            camPos = recordsParent.localPosition;

            if (currentPosition >= scores.Length - RECORDS_IN_SCREEN
                && currentPosition < RECORDS_IN_SCREEN
            ) {
                camPos.y += RECORD_HEIGTH * (scores.Length - RECORDS_IN_SCREEN);
            } else {
                camPos.y += RECORD_HEIGTH * (currentPosition);
            }

            recordsParent.localPosition = camPos;
            // Reuses rows to match the new scroll position.
            MoveRecordsBlocks();
        }

        scrollBar.enabled = scores.Length > RECORDS_IN_SCREEN;
        
        if (scrollBar.enabled) {
            // The thumb shrinks as the list grows: resultScale is 0 at 6 scores, 0.5 at 11, and
            // reaches 1 at 16, where the y scale target is 0.33 of full height.
            float resultScale = (scores.Length - RECORDS_IN_SCREEN - 1) * 0.1f;
            
            if (resultScale > 1) {
                resultScale = 1;
            } else if (resultScale < 0) {
                resultScale = 0;
            }

            scrollBar.scale = new Vector2(
                scrollBarMaxScale.x,
                MathUtil.LerpClamp(
                    scrollBarMaxScale.y,
                    scrollBarMaxScale.y * 0.33f,
                    resultScale
                )
            );

            scrollBar.ForceUpdateMesh(scrollBar.GetComponent<MeshFilter>().sharedMesh);
        }
        return true;
    }
    
    /// <summary>
    /// Hides only the rows and marks the board hidden; buttons, the scroll bar and selfRecord are
    /// left as they are.
    /// </summary>
    public void RecordsHide()
    {
        foreach (LeaderboardRecord record in records) {
            record.Hide();
        }

        Showed = false;
    }
    
    /// <summary>
    /// Returns true only when normal scrolling should run this frame. Any sign of changed data
    /// re-runs Initialize and skips the frame: no live array, no copy, a length mismatch or the
    /// HaveChange flag. Lists that fit on one screen also return false, so they never scroll.
    /// </summary>
    private bool CheckNeedResresh()
    {
        if (TimeStorage.FriendsTimes == null) {
            Initialize();
            return false;
        }

        if (scores == null) {
            Initialize();
            return false;
        }

        // This is also true after the animation when Refresh removed the player's entry from
        // scores: the first normal frame then re-runs Initialize and rebuilds the list.
        if (scores != null && scores.Length != TimeStorage.FriendsTimes.Length) {
            Initialize();
            return false;
        }

        if (TimeStorage.HaveChange) {
            Initialize();
            return false;
        }

        if (scores == null || scores.Length <= RECORDS_IN_SCREEN) {
            return false;
        }

        return true;
    }
    
    /// <summary>
    /// Clamps the list to its ends in world space. If the record holding the last score has its
    /// lower edge above the view's bottom, or the record holding the first has its upper edge below
    /// the view's top, the parent shifts by exactly that gap and momentum stops. Only the first
    /// correction found is applied.
    /// </summary>
    private void CheckStopScroll()
    {
        int length = scores.Length;
        for (int i = 0; i < records.Length; i++) {
            int position = records[i].Position;

            if (length > RECORDS_IN_SCREEN
                && position == length
            ) {
                if (records[i].transform.position.y - records[i].Height * 0.5f > rect.y - rect.w * 0.5f) {
                    recordsParent.localPosition -= new Vector3(0, records[i].transform.position.y - records[i].Height * 0.5f
                        - (rect.y - rect.w * 0.5f));
                    velocity = 0;
                    break;
                }
            }

            if (position == 1) {
                if (records[i].transform.position.y + records[i].Height * 0.5f < rect.y + rect.w * 0.5f) {
                    recordsParent.localPosition += new Vector3(0, rect.y + rect.w * 0.5f - 
                        (records[i].transform.position.y + records[i].Height * 0.5f));
                    velocity = 0;
                    break;
                }
            }
        }
    }

    private void MoveRecordsBlocks()
    {
        // Content moved down until the top record's lower edge is inside the view: the bottom
        // record is moved above it and loaded with scores[offset - 1], or cleared at the start of
        // the list.
        while (records[topIndex].transform.position.y - records[topIndex].Height * 0.5f < rect.y + rect.w * 0.5f) {
            if (offset < 0) {
                break;
            }

            if (lastOffset) {
                break;
            }

            offset--;

            botSprite.enabled = false;

            Vector3 position = records[botIndex].transform.position;
            position.y = records[topIndex].transform.position.y + records[topIndex].Height;
            records[botIndex].transform.position = position;

            if (offset >= 1) {
                records[botIndex].FromHighscoreInfo(scores[offset - 1], (offset - 1) % 2 == 0, offset - 1);
            } else {
                records[botIndex].Clear();
            }

            topIndex = botIndex;
            botIndex -= 1;

            if (botIndex < 0) {
                botIndex = records.Length - 1;
            }
        }

        // Content moved up until the bottom record's lower edge is inside the view: the top record
        // is moved below it and loaded with the next score.
        while (records[botIndex].transform.position.y
            - records[botIndex].Height * 0.5f
            > rect.y - rect.w * 0.5f
        ) {
            // Stops once the bottom record holds the last score. With 10 scores the loop stops at
            // offset 4, where the bottom record holds scores[9]; lastOffset is then set because 4
            // < 5.
            if (offset + RECORDS_IN_SCREEN > scores.Length - 2) {
                if (offset < scores.Length - RECORDS_IN_SCREEN) {
                    lastOffset = true;
                }

                break;
            }

            offset++;

            botSprite.enabled = false;

            Vector3 position = records[topIndex].transform.position;
            position.y = records[botIndex].transform.position.y - records[botIndex].Height;
            records[topIndex].transform.position = position;
            botIndex = topIndex;
            topIndex += 1;
            
            if (topIndex > records.Length - 1) {
                topIndex = 0;    
            }

            records[botIndex].FromHighscoreInfo(scores[offset + RECORDS_IN_SCREEN], (offset + RECORDS_IN_SCREEN) % 2 == 0, offset + RECORDS_IN_SCREEN);
        }

        if (lastOffset) {
            // Once the bottom record is entirely below the view, moving rows back to the top is
            // allowed again.
            if (records[botIndex].transform.position.y
                + records[botIndex].Height * 0.5f
                < rect.y - rect.w * 0.5f
            ) {
                lastOffset = false;
            }
        }
        
        MoveScrollBar();
    }

    /// <summary>
    /// Tests against rectBase relative to the camera, the same area that rect covers in world
    /// space.
    /// </summary>
    private bool IsInRect(Vector3 pos)
    {
        Vector2 position = cam.ScreenToWorldPoint(pos) - cam.transform.position;

        if (position.x <= rectBase.x + rectBase.z / 2.0f &&
            position.x >= rectBase.x - rectBase.z / 2.0f) {}
        else return false;

        if (position.y <= rectBase.y + rectBase.w / 2.0f &&
            position.y >= rectBase.y - rectBase.w / 2.0f) {}
        else return false;

        return true;
    }

    private void UserScroll() {
        if (scores.Length <= RECORDS_IN_SCREEN || lockScroll) {
            return;
        }

        if (Input.GetMouseButtonUp(0)) {
            isFinderDown = false;
        }

        // Once momentum has died out, the outer leaderboard scroll is released.
        if (MathUtil.Abs(velocity) <= 0.001f) {
            velocity = 0;
            LeaderboardManager.Instance.LockScroll = false;
        }

        // Pulled past the first row: a fixed upward velocity pushes the list back.
        if (offset < 0) {
            velocity = 2;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // A press outside the view area releases the outer leaderboard scroll and skips
            // movement this frame; a press inside starts a drag and takes that lock.
            if (!IsInRect(Input.mousePosition)) {
                isFinderDown = false;
                LeaderboardManager.Instance.LockScroll = false;

                return;
            } else {
                isFinderDown = true;
                previousMousePositionosition = Input.mousePosition;

                LeaderboardManager.Instance.LockScroll = true;
            }
        }

        if (Input.GetMouseButton(0) && isFinderDown)
        {
            velocity = (Input.mousePosition - previousMousePositionosition).y;
            previousMousePositionosition = Input.mousePosition;
        }

        // Time.deltaTime is 0 while timeScale is 0, so fixedDeltaTime keeps the list moving when
        // the game is paused.
        recordsParent.localPosition +=
            new Vector3(0, velocity * (Time.timeScale == 0? Time.fixedDeltaTime: Time.deltaTime));

        velocity *= 0.94f;
    } 

    /// <summary>
    /// Runs one step of the rank animation and returns true while it is in progress. States advance
    /// by adding 1 to the enum, so their declared order fixes the sequence. The state after
    /// Decrease re-enables box buttons, hides selfRecord, clears needAnimation and returns false.
    /// </summary>
    private bool AnimatePositionChange() {
        switch (currentState) {
            case RecordAnimationState.ShowPrevios :
            {
                ShowPreviousPosition();

                currentState += 1;
                time = 0;
            }
            break;
            case RecordAnimationState.Increase :
            {
                if (!AnimateIncrease()) {
                    NextAnimationState();

                    // Start points for AnimateMove are taken once Increase finishes, and the rows
                    // below the player are snapped to whole-row positions.
                    startScrollPos = recordsParent.localPosition;
                    startSelfPos = selfRecord.transform.localPosition;

                    CenterUnderRecord();
                }
            }
            break;
            case RecordAnimationState.Scroll :
            {
                if (!AnimateMove()) {
                    NextAnimationState();

                    wasCenter = false;
                }
            }
            break;
            case RecordAnimationState.Decrease :
            {
                if (!AnimateDecrease()) {
                    NextAnimationState();
                }
            }
            break;
            default:
            {
                needAnimation = false;
                BoxButtonListener.GetInstance().enabled = true;
                selfRecord.Hide();
                
                return false;
            }
        }

        return true;
    }

    private void NextAnimationState() {
        time = 0;
        currentState += 1;
    }

    private void ShowPreviousPosition() {
        bool needMove = false;

        // If the old rank is off the first screen, the list scrolls first. It scrolls
        // previousPosition - 5 rows when the jump spans more than a screen, otherwise
        // currentPosition rows, each limited to the range 0 to scores.Length - 5.
        if (previousPosition >= RECORDS_IN_SCREEN) {
            float offsetY = 0;

            if (previousPosition - currentPosition > RECORDS_IN_SCREEN) {
                offsetY = RECORD_HEIGTH * MathUtil.Max(
                    0,
                    MathUtil.Min(scores.Length - RECORDS_IN_SCREEN, previousPosition - RECORDS_IN_SCREEN)
                );    
            }
            else {
                offsetY = RECORD_HEIGTH * MathUtil.Max(0, MathUtil.Min(scores.Length - RECORDS_IN_SCREEN, currentPosition));
            }

            recordsParent.localPosition = normalPos + new Vector3(0, offsetY);

            MoveRecordsBlocks();
        }

        selfRecord.FromHighscoreInfo(
            TimeStorage.SelfHighscore,
            (TimeStorage.SelfHighscore.position - 1) % 2 == 0, TimeStorage.SelfHighscore.position - 1
        );
        
        // Visible row of the old rank; row r sits at local y 4.5 - 1.5 * r. For example,
        // previousPosition 3 with offset 0 gives row 3 at y 0, the slot records[3] has in
        // Refresh's layout.
        int result;
        if (previousPosition >= RECORDS_IN_SCREEN) {
            result = previousPosition - offset - 1;
            if (needMove) {
                result += 1;
            }
        } else {
            result = previousPosition - offset;
        }
          
        Vector3 position = normalPos + new Vector3(0, 3 * RECORD_HEIGTH - RECORD_HEIGTH * result);
        position.z = selfRecord.transform.localPosition.z;

        selfRecord.transform.localPosition = position;
        
        // When the move stays within a screen, the rows at or below the player's record drop one
        // row, so it appears in its old place among them.
        if (previousPosition < RECORDS_IN_SCREEN || previousPosition - currentPosition <= RECORDS_IN_SCREEN) {
            MoveUnderRecords(-RECORD_HEIGTH);
        }
    }

    /// <summary>
    /// Enlarges selfRecord along IncreaserCurve. In the same short-jump case it lifts the rows
    /// below by RECORD_HEIGTH times the scaled frame time, about one row over the step, closing the
    /// gap ShowPreviousPosition opened. Returns false on the frame time reaches 1.
    /// </summary>
    private bool AnimateIncrease() {
        time += (Time.timeScale == 0? Time.fixedDeltaTime: Time.deltaTime) * INCREASE_SPEED;
        
        if (time > 1) {
            time = 1;
        }

        float timeKoef = LBScrollAnimationCurves.Instance.IncreaserCurve.Evaluate(time);

        selfRecord.transform.localScale = MathUtil.LerpClamp(
            NORMAL_SCALE, 
            INCREASE_SCALE,
            timeKoef
        );
                    
        if (previousPosition < RECORDS_IN_SCREEN || previousPosition - currentPosition <= RECORDS_IN_SCREEN) {
            float delta = RECORD_HEIGTH * (Time.timeScale == 0? Time.fixedDeltaTime: Time.deltaTime) * INCREASE_SPEED;
            MoveUnderRecords(delta);
        }

        if (time == 1) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Shrinks selfRecord back to normal scale. During the first half it pushes the rows below down
    /// about one row, at twice the speed for half the time, then snaps them once at the half-way
    /// mark; plate opacity follows time throughout.
    /// </summary>
    private bool AnimateDecrease() {
        time += (Time.timeScale == 0? Time.fixedDeltaTime: Time.deltaTime) * DECREASE_SPEED;
        
        if (time > 1) {
            time = 1;
        }

        float timeKoef = LBScrollAnimationCurves.Instance.DecreaserCurve.Evaluate(time);

        selfRecord.transform.localScale = MathUtil.LerpClamp(
            INCREASE_SCALE, 
            NORMAL_SCALE,
            timeKoef
        );
        
        if (time < 0.5f) {
            float delta = RECORD_HEIGTH * (Time.timeScale == 0? Time.fixedDeltaTime: Time.deltaTime) * DECREASE_SPEED * 2;
            MoveUnderRecords(delta * (-1));    
        } else if (!wasCenter) {
            wasCenter = true;
            CenterUnderRecord();
        }

        ChangeOpacityUnderRecords(time);

        if (time == 1) {
            return false;
        }

        return true;
    }

    private void MoveUnderRecords(float delta) {
        Vector3 pos;
        // Rows up to 0.01 above the player's record still count as level with it.
        float startPos = selfRecord.transform.position.y + 0.01f;

        foreach (LeaderboardRecord record in records) {
            pos = record.transform.position;

            if (pos.y <= startPos) {
                pos.y += delta;
                record.transform.position = pos;
            }
        }
    }

    /// <summary>
    /// Snaps the rows at or below the player's record to the nearest multiple of RECORD_HEIGTH in
    /// local y, so 2.9 becomes 3.0, removing drift from frame-time moves.
    /// </summary>
    private void CenterUnderRecord() {
        Vector3 pos;
        float startPos = selfRecord.transform.position.y + 0.01f;

        foreach (LeaderboardRecord record in records) {
            pos = record.transform.position;

            if (pos.y <= startPos) {
                pos = record.transform.localPosition;
                pos.y = Mathf.RoundToInt(record.transform.localPosition.y / RECORD_HEIGTH) * RECORD_HEIGTH;
                record.transform.localPosition = pos;
            }
        }
    }

    /// <summary>
    /// Fades the plates of rows below the player's record with koef: dark plates go from opaque to
    /// clear, the others from clear to opaque. Rows with Position below 1 and social-button rows
    /// are skipped.
    /// </summary>
    private void ChangeOpacityUnderRecords(float koef) {
        Vector3 pos;
        float startPos = selfRecord.transform.position.y;

        Color color = new Color(1,1,1, MathUtil.LerpClamp(0, 1, koef));
        Color darkColor = new Color(1,1,1, MathUtil.LerpClamp(1, 0, koef));
        
        foreach (LeaderboardRecord record in records) {
            pos = record.transform.position;

            if (pos.y <= startPos) {
                if (record.Position < 1) {
                    continue;
                }
                
                switch (record.Type) {
                    case HighscoreType.FacebookButton :
                    case HighscoreType.GoogleButton :
                    case HighscoreType.GCButton :
                        continue;
                }

                record.Plate.color = record.DarkPlate ? darkColor : color;
                
                if(!record.Plate.enabled)
                    record.Plate.enabled=true;
            }
        }
    }

    /// <summary>
    /// Moves selfRecord from its start to the new rank along MoveCurve, timed with INCREASE_SPEED.
    /// </summary>
    private bool AnimateMove() {
        time += (Time.timeScale == 0? Time.fixedDeltaTime: Time.deltaTime) * INCREASE_SPEED;

        if (time >= 1) {
            time = 1;
        }

        float timeKoef = LBScrollAnimationCurves.Instance.MoveCurve.Evaluate(time);

        if (previousPosition >= RECORDS_IN_SCREEN) {
            // Jump larger than a screen: the player's record goes to local y 3 above normalPos,
            // row 1 of the layout, while the list scrolls currentPosition rows and reuses records
            // as it goes.
            if (previousPosition - currentPosition > RECORDS_IN_SCREEN) {
                Vector3 pos = selfRecord.transform.localPosition;
                pos.y = 3 + normalPos.y;
                selfRecord.transform.localPosition = MathUtil.LerpClamp(startSelfPos, pos, timeKoef);
                
                pos = recordsParent.localPosition;
                pos.y = normalPos.y + currentPosition * RECORD_HEIGTH;
                recordsParent.localPosition = MathUtil.LerpClamp(startScrollPos, pos, timeKoef);

                MoveRecordsBlocks();
            }
            else {
                Vector3 pos = selfRecord.transform.localPosition;

                // When the previous rank still exceeds the list length because the player's entry
                // was removed from scores, the target row is one lower.
                int add = previousPosition > scores.Length ? 1 : 0;

                pos.y = 3 * RECORD_HEIGTH - RECORD_HEIGTH * (currentPosition - offset + add) + normalPos.y;    
                selfRecord.transform.localPosition = MathUtil.LerpClamp(startSelfPos, pos, timeKoef);
            }
        }
        else {
            Vector3 pos = selfRecord.transform.localPosition;
            // Old rank on the first screen: the target row is currentPosition - offset + 1, so
            // currentPosition 1 with offset 0 gives row 2 at local y 1.5.
            pos.y = 3 * RECORD_HEIGTH - RECORD_HEIGTH * (currentPosition - offset + 1) + normalPos.y;
            selfRecord.transform.localPosition = MathUtil.LerpClamp(startSelfPos, pos, timeKoef);
        }
        

        if (time == 1) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Maps scroll distance to a 0..1 fraction. With 9 scores the range is 4 rows, or 6 units, so a
    /// parent at normalPos.y + 3 gives 0.5 and the thumb sits half way between its end positions.
    /// Lists of five or fewer leave the bar where it is.
    /// </summary>
    private void MoveScrollBar() {
        if (scores.Length > RECORDS_IN_SCREEN) {
            float currPos = recordsParent.localPosition.y;
            float minPos = normalPos.y;
            float maxPos = normalPos.y + (scores.Length - RECORDS_IN_SCREEN) * RECORD_HEIGTH;
            float koef = (currPos - minPos) / (maxPos - minPos);
            
            if (koef < 0) {
                koef = 0;
            } else if (koef > 1) {
                koef = 1;
            }

            Vector3 newPos = scrollBarNormalPos;            
            newPos.y = MathUtil.LerpClamp(SCROLLBAR_MAX_Y, SCROLLBAR_MIN_Y + (scrollBar.scale.y * scrollBar.height), koef);

            scrollBarTransform.localPosition = newPos;
        }     
    }

    /// <summary>
    /// Does nothing while hidden or locked, or while Popup.TonerShowCounter is positive. Clamping
    /// runs after the drag step, so the position drawn this frame is already within the list's
    /// ends.
    /// </summary>
    private void Update()
    {
        if (!Showed ||
            lockScroll ||
            Popup.TonerShowCounter > 0
        ) {
            return;
        }

        if (needAnimation && AnimatePositionChange()) {
            return;
        }
            
        if (!CheckNeedResresh()) {
            return;
        }

        MoveRecordsBlocks();
        UserScroll();
        CheckStopScroll();                    
    }

    private void LateUpdate() {
        // Keeps box buttons disabled every frame while the animation runs.
        if (needAnimation) {
            BoxButtonListener.GetInstance().enabled = false;
        }
    }
}
