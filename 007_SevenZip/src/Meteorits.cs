/*
 * Hands out meteor flights from a fixed pool in round-robin order.
 */
using UnityEngine;

public class Meteorits : MonoBehaviour 
{
    [SerializeField]
    private Meteor[] meteors;

    private int curIndex;
            
    public static Meteorits Instance { get; private set; }

    public void AddMeteor()
    {
        // Wraps before indexing: with 3 meteors, calls go 0, 1, 2, 0. A meteor still in flight
        // skips that call.
        if (curIndex == meteors.Length)
            curIndex = 0;
        meteors[curIndex].Show();
        curIndex++;
    }

    public void HideAll()
    {
        curIndex = 0;
        foreach (var meteor in meteors)
            meteor.Hide();
    }
    
    private void Awake()
    {
        Instance = this;   
    }
}
