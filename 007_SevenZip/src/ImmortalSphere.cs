/*
 * Blinks a material's _alpha while immortality lasts. Play sets the duration and fade period and
 * enables Update; Update produces a triangle-wave alpha and calls Stop when time runs out. Stop
 * zeroes alpha and disables the component. SetMaterial gives every child renderer this material,
 * so alpha changes show on all of them.
 */
using UnityEngine;

public class ImmortalSphere : MonoBehaviour
{
    private const float fadeTime = 0.2f;
    private const float middleFadeBase = 0.15f;
    private const float middleFadeMult = 0.85f;

    private const float HalfPI = Mathf.PI * 0.5f;

    [SerializeField]
    private Material immortalMaterial;

    private float time;
    private float length;

    private float fade;
    private float fade_inv;

    public void SetMaterial()
    {
        Renderer[] rendereds = GetComponentsInChildren<Renderer>();
        foreach (var item in rendereds)
        {
            item.sharedMaterial = immortalMaterial;
        }
    }

    public void Play(float length)
    {
        this.length = length;

        time = 0;

        // The fade is stretched so whole 0.4 s blinks fill the length: with length 1.0, 1.0 % 0.4
        // = 0.2, so fade = 0.2 × 1 / 0.8 = 0.25.
        fade = fadeTime * (length / (length - length % 0.4f));
        fade_inv = 1f / fade;

        enabled = true;
    }

    public void Stop()
    {
        time = length = 0;
        immortalMaterial.SetFloat("_alpha", 0f);

        enabled = false;
    }

    private void Awake()
    {
        enabled = false;
    }

    private void Update()
    {
        if ((time += Time.deltaTime) < length)
        {
            float xTime = time % (fade + fade);
            // xTime rises from 0 to fade and then falls back, a triangle with period 2 × fade.
            float alpha = xTime > fade ? fade - (xTime - fade) : xTime;

            if (time > fade &&
                time < length - fade)
            {
                // In the middle, alpha is mapped into 0.15–1 so the sphere never fully vanishes;
                // the first and last fade span 0–1.
                alpha = MathUtil.Min(1f, middleFadeBase + alpha * fade_inv * middleFadeMult);
            }
            else
                alpha *= fade_inv;

            immortalMaterial.SetFloat("_alpha", alpha);
        }
        else
        {
            Stop();
        }
    }
}
