/*
 * Shows a mountain sprite at one of two depths and grows a fire sprite in step with Zeus's
 * lighting animation. ShowFire starts the growth, and Update widens the fire from zero to
 * NORMAL_SCALE using Zeus.Instance.LightInterpol. Zeus.Instance must therefore exist while it
 * grows.
 */
using UnityEngine;

public class LeftMountain : MonoBehaviour 
{
    private const float Z_BACK = 1f;
    private const float Z_FRONT = 0.3f;
    private const float NORMAL_SCALE = 0.023f;

    [SerializeField]
    private exSprite fire;

    [SerializeField]
    private exSprite sprite;

    private bool needScale;
            
    public static LeftMountain Instance { get; private set; }

	public void Show(bool front)
    {
        this.sprite.enabled = true;
        var tf = sprite.transform;
        var newPos = tf.localPosition;
        // Front uses local z 0.3, back uses 1.
        newPos.z = front ? Z_FRONT : Z_BACK;
        tf.localPosition = newPos;
	}

    public void ShowFire()
    {
        needScale = true;
        fire.scale = new Vector2(0, NORMAL_SCALE);
    }

    public void Hide()
    {        
        // Puts the mountain back at the back depth and disables every child sprite, the fire
        // included.
        var tf = sprite.transform;
        var newPos = tf.localPosition;
        newPos.z = Z_BACK;
        tf.localPosition = newPos;

        foreach (var spr in GetComponentsInChildren<exSprite>())
            spr.enabled = false;

    }

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        if (needScale)
        {
            // The fire is enabled on the first frame and scaled from the next one.
            if (!fire.enabled)
            {
                fire.enabled = true;
            }
            else
            {
                fire.scale = new Vector2(MathUtil.Lerp(0, NORMAL_SCALE, Zeus.Instance.LightInterpol), NORMAL_SCALE);
                // Growth stops only when LightInterpol equals exactly 1.
                if (Zeus.Instance.LightInterpol == 1)
                {           
                    needScale = false;
                }
            }
        }

    }
}
