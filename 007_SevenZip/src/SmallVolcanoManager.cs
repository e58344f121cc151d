/*
 * Reveals small volcanoes one at a time in array order, each with a ShowUp interpolation.
 */
using UnityEngine;

public class SmallVolcanoManager : MonoBehaviour 
{
    [SerializeField]
    private Interpolator[] volcanos;

    private int curIndex;

    public static SmallVolcanoManager Instance { get; private set; }

    public void AddVolcano()
    {
        // Unlike the meteor pool this does not wrap: calls after the last volcano do nothing until
        // Hide resets the index.
        if (curIndex >= volcanos.Length)
            return;

        var sprite = volcanos[curIndex].GetComponentInChildren<exSprite>();
        sprite.enabled = true;
        volcanos[curIndex].SetState(InterpolationState.ShowUp);
        volcanos[curIndex].Play();
        curIndex++;
    }

    public void Hide()
    {
        foreach (var interpolator in volcanos)
        {
            // Volcanoes without a child sprite are skipped.
            var spr = interpolator.GetComponentInChildren<exSprite>();
            if (spr != null)
                spr.enabled = false;
        }
        curIndex = 0;
    }

    private void Awake()
    {
        Instance = this;
    }
}
