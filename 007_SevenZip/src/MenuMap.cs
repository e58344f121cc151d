/*
 * Acts as a menu screen that opens the market and frames it. Awake sizes and places the border,
 * grass, back-button, eye and background sprites from the UI camera's orthographic view, then
 * builds a blink timeline. Update replays that timeline in a loop, switching the lid sprites and
 * moving the pupils at the end of each cycle.
 */
using UnityEngine;

public class MenuMap : MenuScreen
{
    public const float Z_TOP = -1.0f;
    const float Z_MIDDLE = 0.0f;
    const float Z_BACK = 1.0f;
    /// <summary>
    /// Set in Awake, so it is null until then, and the last MenuMap to wake wins.
    /// </summary>
    private static MenuMap instance;
    public static MenuMap Instance { get { return instance; } }

    private float[] anim;
    enum BlinkState
    {
        Open, HalfBlink, Blink
    }
    BlinkState[] animStates;

    // Camera to fit border sprites
    UnityEngine.Camera cam;

    [SerializeField]
    private exSprite leftPart;
    [SerializeField]
    private exSprite rightPart;
    [SerializeField]
    private exSprite topPart;
    [SerializeField]
    private exSprite bottomPart;
    [SerializeField]
    private exSprite grassOne;
    [SerializeField]
    private exSprite grassTwo;
    [SerializeField]
    private exSprite bush;
    [SerializeField]
    private exSprite goldenSheep;
    [SerializeField]
    private BackButton backButton;
    [SerializeField]
    private exSprite lidsOpen;
    [SerializeField]
    private exSprite lidsClose;
    [SerializeField]
    private exSprite pupils;
    [SerializeField]
    private MarketPlace market;
    private float currentTime;

    /// <summary>
    /// OnShow activates the hierarchy before opening the market, while OnHide closes the market
    /// first.
    /// </summary>
    override public void OnShow()
    {
        gameObject.SetActiveRecursively(true);
        GetComponent<exSprite>().enabled = true;

        market.Show(-1);
    }

    override public void OnHide()
    {
        market.Hide();
        gameObject.SetActiveRecursively(false);
        GetComponent<exSprite>().enabled = false;
    }

    private void Awake()
    {
        instance = this;
        cam = GameObject.FindGameObjectWithTag("UI_Camera").camera;
        // dv is the orthographic half-height and dh the half-width, in world units.
        float dv = cam.orthographicSize;
        float dh = dv * cam.aspect;

        // scaling
        float scale = 2 * dv / leftPart.height;
        Vector2 orthoScale = new Vector2(scale, scale);
        backButton.SetScale(scale);
        // edit back button position
        Vector3 temp = backButton.transform.position;
        float currentZ = temp.z;
        // Places the back button just inside the view's top-left corner, offset by its own size,
        // and keeps its z.
        temp = cam.ViewportToWorldPoint(new Vector3(0f, 1, 0f)) + new Vector3(backButton.Width * 1.8f, backButton.Heigth * -1.4f, 0f);
        temp.z = currentZ;
        backButton.transform.position = temp;
        
        temp = transform.position;
        temp.z = 1.1f;
        transform.position = temp;
        temp.z -= 0.1f;

        // edit background frame position
        exSprite[] border = {goldenSheep, bush, grassTwo, grassOne, leftPart, rightPart};
        foreach(exSprite g in border)
        {
            ((exSpriteBase)g).scale = orthoScale;
        }

        // Puts the side parts flush with the screen edges. For example, with dh 8, width 100 and
        // scale 0.05, leftPart's centre sits at -8 + 2.5 = -5.5.
        leftPart.transform.position = new Vector3(-dh + leftPart.width * ((exSpriteBase)leftPart).scale.x * 0.5f, 0.0f, 0f);
        rightPart.transform.position = new Vector3(dh - rightPart.width * ((exSpriteBase)rightPart).scale.x * 0.5f, 0.0f, 0f);
        lidsOpen.scale = pupils.scale = lidsClose.scale = ((exSpriteBase)leftPart).scale;
        // The lids and pupils copy leftPart's scale and its local position moved 3 units toward
        // negative z.
        lidsOpen.transform.localPosition = pupils.transform.localPosition = lidsClose.transform.localPosition = ((exSpriteBase)leftPart).transform.localPosition - new Vector3(0.0f, 0.0f, 3.0f);
        OpenEyes();

        // State k holds while elapsed time is in [anim[k-1], anim[k]). That gives half, closed,
        // half, open, half, closed and half in 0.1 s steps up to 0.7 s, then open until 5 s.
        anim = new float[8];
        animStates = new BlinkState[anim.Length];
        anim[0] = 0.1f;
        animStates[0] = BlinkState.HalfBlink;
        anim[1] = 0.2f;
        animStates[1] = BlinkState.Blink;
        anim[2] = 0.3f;
        animStates[2] = BlinkState.HalfBlink;
        anim[3] = 0.4f;
        animStates[3] = BlinkState.Open;
        anim[4] = 0.5f;
        animStates[4] = BlinkState.HalfBlink;
        anim[5] = 0.6f;
        animStates[5] = BlinkState.Blink;
        anim[6] = 0.7f;
        animStates[6] = BlinkState.HalfBlink;

        anim[7] = 5.0f;
        animStates[7] = BlinkState.Open;

        // edit top/bottom scale
        float w = (rightPart.transform.position.x - leftPart.transform.position.x) - (rightPart.width * rightPart.scale.x + leftPart.width * leftPart.scale.x) * 0.5f;
        orthoScale.x = w / (topPart.width - 10);
        topPart.scale = orthoScale;
        orthoScale.x = w / (bottomPart.width - 10);
        bottomPart.scale = orthoScale;
        topPart.transform.position = new Vector3(0.0f, dv - topPart.height * topPart.scale.y * 0.5f, Z_BACK);
        bottomPart.transform.position = new Vector3(0.0f, -dv + bottomPart.height * topPart.scale.y * 0.5f, Z_BACK);
        // h is the gap between the inner edges of the top and bottom parts.
        float h = (topPart.transform.position.y - bottomPart.transform.position.y) - (topPart.height * topPart.scale.y + bottomPart.height * bottomPart.scale.y) * 0.5f;

        // edit grass position
        goldenSheep.transform.position = new Vector3(dh * -0.05f, -dv + goldenSheep.scale.y * goldenSheep.height * 0.5f + 0.1f, Z_TOP);
        grassOne.transform.position = bush.transform.position = grassTwo.transform.position = new Vector3(0.0f, dv - bush.scale.y * bush.height * 1.5f, Z_TOP);
        grassTwo.transform.position += new Vector3(grassTwo.scale.x * grassTwo.width * 0.5f, grassTwo.scale.y * grassTwo.height * 1.5f, 0f);
        bush.transform.position += new Vector3(bush.scale.x * bush.width * 1.5f, 0.1f, 0f);

        // The background covers the framed area plus 0.5 on each axis, enlarged by 10%.
        orthoScale = new Vector2((w + 0.5f) / GetComponent<exSprite>().width, (h + 0.5f) / GetComponent<exSprite>().height) * 1.1f;
        GetComponent<exSprite>().scale = orthoScale;

        transform.Translate(0.0f, 0.0f, 20.0f);
    }

    private void HalfBlink()
    {
        lidsOpen.enabled = true;
        lidsClose.enabled = false;
    }

    private void Blink()
    {
        lidsOpen.enabled = false;
        lidsClose.enabled = true;
    }

    private void OpenEyes()
    {
        lidsOpen.enabled = lidsClose.enabled = false;
    }

    void Update()
    {
        // A currentTime of 0 marks a new cycle, whose start becomes this frame's Time.time.
        if(currentTime == 0.0f)
        {
            currentTime = Time.time;
        }
        float t = Time.time - currentTime;
        int i;
        // Finds the largest i with anim[i] <= t, or -1, and the increment then uses the next
        // entry. For example, t 0.15 uses entry 1 (Blink) and t 0.05 uses entry 0.
        for(i = anim.Length - 1; t < anim[i]; )
        {
            i--;
            if(i < 0) break;
        }
        i++;
        // From 5 s on, i would run past the array, so it is clamped to the final Open entry.
        if(i == anim.Length)
        {
            i--;
        }
        switch(animStates[i])
        {
            case BlinkState.Blink:
                Blink();
                break;
            case BlinkState.HalfBlink:
                HalfBlink();
                break;
            case BlinkState.Open:
                OpenEyes();
                break;
        }
        // At 5 s the cycle restarts, and the pupils alternate between the lids' position and one
        // shifted left by 2·scale.x and down by scale.y.
        if(i == anim.Length - 1 && t >= anim[i])
        {
            currentTime = 0.0f;
            if(pupils.transform.position == leftPart.transform.position - new Vector3(0.0f, 0.0f, 3.0f))
            {
                pupils.transform.position = leftPart.transform.position - new Vector3(pupils.scale.x * 2.0f, pupils.scale.y, 3.0f);
            }
            else
            {
                pupils.transform.position = leftPart.transform.position - new Vector3(0.0f, 0.0f, 3.0f);
            }
        }
    }
}
