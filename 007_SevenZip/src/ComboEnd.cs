/*
 * Shows a "bonus N coins!" label that grows and then fades out. PlayCombo places the label at the
 * UI camera's x and y with z set to 0, resets its scale and colour, and restarts the timer. Update
 * then enlarges it linearly over 1.5 seconds. After 0.75 seconds Update also adds extra growth and
 * fades the alpha, and it disables the text once the time runs out. Awake must run before
 * PlayCombo because it caches the camera position and the base scale.
 */
using UnityEngine;

public class ComboEnd : MonoBehaviour
{

    #region Constants

    private const float MAX_TIME = 1.5f;
    
    #endregion

    #region Fields

    // Transform, rotation and scale
    private Transform selfTransform;
    private Vector3 camPos;

    private exSpriteFont exText;
    private Vector2 defaultScale;

    private float time;

    private Color color = new Color(1, 1, 0, 1);

    #endregion

    #region Monobehaviour

    void Awake()
    {
        selfTransform = transform;
        camPos = UIComponentCamera.GetInstance().transform.position;
        exText = GetComponent<exSpriteFont>();
        defaultScale = exText.scale;
    }

    #endregion

    #region Methods

    public void PlayCombo(int a)
    {
        Vector3 pos = camPos;
        pos.z = 0;

        exText.enabled = true;
        selfTransform.position = pos;
        exText.scale = defaultScale;

        exText.text = "bonus " + a + " coins!";
        

        time = 0;
        // Alpha goes back to full because the fade phase in Update lowers it on this same shared
        // colour.
        color.a = 1;
        exText.botColor = color;
        exText.topColor = color;
    }

    void Update()
    {
        time += Time.deltaTime;
        if (time < MAX_TIME)
        {
            if (time > 0.75f)
            {
                // t rises from 0 at 0.75 s to 1 at 1.5 s. For example, at time 1.125, t = 0.5,
                // alpha = 0.3 and scale = defaultScale * (1 + 0.75 + 2.5), which is 4.25 times.
                // Alpha reaches 0 at t = 0.8, that is at 1.35 s.
                float t = 2 * time / MAX_TIME - 1;
                color.a = 0.8f - t;
                exText.botColor = color;
                exText.topColor = color;
                
                exText.scale = defaultScale * (1 + time / MAX_TIME + t * 5);
            }
            else
            {
                exText.scale = defaultScale * (1 + time / MAX_TIME);
            }
        }
        else
        {
            exText.enabled = false;
        }
    }

    #endregion
}
