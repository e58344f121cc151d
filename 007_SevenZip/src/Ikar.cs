/*
 * Plays a one-shot sequence for a figure. It rises from startPos to sunPos over 36 s, burns for 1
 * s with a fading flag and a tremble, then falls to downPos over 7 s. Each frame picks the stage
 * from time and fireTime rather than from a stored state, and three sprite names mark the stages.
 * Refresh restarts the sequence, and Start calls it once, so it plays as soon as the object
 * starts.
 */
using System;
using UnityEngine;

public class Ikar : MonoBehaviour
{
    private const string NORMAL_IKAR = "Ikar_1";
    private const string FIRE_IKAR = "Ikar_2";
    private const string DOWN_IKAR = "Ikar_3";

    private const string NORMAL_FLAG = "wecome";
    private const string FIRE_FLAG = "wecome_burn";

    private const float SUN_METERS = 400f;
    private const float DOWN_METERS = 50f;
    private const float FIRE_TIME = 1f;

    private const float SUN_TIME = 36f;
    private const float DOWN_TIME = 7f;

    [SerializeField]
    private exSprite ikar;
    [SerializeField]
    private exSprite flag;
    [SerializeField]
    private exSprite flagBurn;
    [SerializeField]
    private Transform startPos;
    [SerializeField]
    private Transform sunPos;
    [SerializeField]
    private Transform downPos;
    [SerializeField]
    private Material mat;

    /// <summary>
    /// Cached in Awake; Refresh uses it, so Refresh must not run before Awake.
    /// </summary>
    private Transform ikarTransform;

    private float fireTime;
    private float time;

    public static Ikar Instance { get; private set; }

    public void Refresh()
    {
        ikar.SetSprite(ikar.atlas, ikar.atlas.GetIndexByName(NORMAL_IKAR), false);
        ikarTransform.position = startPos.position;
        this.fireTime = 0;
        this.time = 0;

        flagBurn.enabled = false;
        flag.color = new Color(1, 1, 1, 1f);
    }

    private void Awake()
    {
        Instance = this;

        ikarTransform = ikar.transform;
    }

	// Use this for initialization
	private void Start () 
	{
        // Gives each anchor the figure's z, so the lerps only move in x and y; this rewrites the
        // anchor transforms themselves.
        if (startPos.position.z != ikarTransform.position.z)
        {
            var newPos = startPos.position;
            newPos.z = ikarTransform.position.z;
            startPos.position = newPos;
        }
        if (sunPos.position.z != ikarTransform.position.z)
        {
            var newPos = sunPos.position;
            newPos.z = ikarTransform.position.z;
            sunPos.position = newPos;
        }
        if (downPos.position.z != ikarTransform.position.z)
        {
            var newPos = downPos.position;
            newPos.z = ikarTransform.position.z;
            downPos.position = newPos;
        }

        Refresh();        
	}

    // Update is called once per frame
    private void Update()
    {
        time += Time.deltaTime;

        if (time < SUN_TIME)
        {
            ikarTransform.position = MathUtil.Lerp(startPos.position, sunPos.position,
                MathUtil.Min(1, (time) / SUN_TIME));
        }
        else if (fireTime < FIRE_TIME)
        {
            // fireTime is zero only on the first burning frame, so the sprite swap and burn
            // overlay happen once.
            if (fireTime == 0f)
            {
                ikar.SetSprite(ikar.atlas, ikar.atlas.GetIndexByName(FIRE_IKAR), false);
                flagBurn.enabled = true;
            }
            fireTime += Time.deltaTime;
            // The flag fades twice as fast as the burn overlay: at fireTime 0.5 the flag is fully
            // clear while flagBurn is at half alpha.
            var color = new Color(1, 1, 1, MathUtil.Max(0, 1f - fireTime * 2 / FIRE_TIME));
            flag.color = color;
            flagBurn.color = new Color(1, 1, 1, MathUtil.Max(0, 1f - fireTime / FIRE_TIME));

            // Each frame takes a fresh random offset of up to 0.1 in x and y from sunPos, so it
            // trembles without drifting.
            ikarTransform.position = sunPos.position +
                new Vector3(UnityEngine.Random.Range(0f, 0.1f), UnityEngine.Random.Range(0f, 0.1f), 0);
        }
        else if (ikarTransform.position != downPos.position)
        {
            // flagBurn still being enabled marks the first falling frame, so the fall sprite is
            // set once.
            if (flagBurn.enabled == true)
            {
                flagBurn.enabled = false;
                ikar.SetSprite(ikar.atlas, ikar.atlas.GetIndexByName(DOWN_IKAR), false);
            }

            // time still counts from the start, so the 37 s of rise and burn are subtracted; at
            // time 40.5 the figure is halfway down. The branch is skipped once the position equals
            // downPos.
            ikarTransform.position = MathUtil.Lerp(sunPos.position, downPos.position, MathUtil.Min(1, ((time - FIRE_TIME - SUN_TIME)) / DOWN_TIME));
        }
    }
}
