/*
 * In the Inferno location, spawns one lava splash when the object first drops below height over a
 * hole. enabled is set at each Initialize from the last chosen location. The splash sits at the
 * ground's y, shifted by default 0.6 units left.
 */
using UnityEngine;

public class Cmp_LavaSplash : ComponentBase 
{
	[SerializeField]
	private UnityEngine.Vector2 shift = new UnityEngine.Vector2(-0.6f, 0);
	[SerializeField]
	private float scale = 1;

    [SerializeField]
    private float height = 1;

    private bool lavaShplash;
    private Transform selfTransform;
    private Ground ground;

    public override void Initialize(bool firstInit)
    {
        
        if (firstInit)
        {
            selfTransform = transform;
            ground = Ground.GetInstance();
        }

        lavaShplash = false;
        enabled = LocationManager.GetLastChoosedLocation() == LocationType.Inferno;
        
    }


    void Update()
    {
        if(selfTransform.position.y < height && !lavaShplash)
        {
            RaycastHit hit;
            // The ray starts 10 units below the object and goes up 8, stopping 2 below it; only a
            // first hit tagged Hole triggers the splash.
            bool isHole = Physics.Raycast(selfTransform.position + new Vector3(0f,-10f,0f), new Vector3(0,1,0), out hit, 8);
            if (isHole && hit.transform.CompareTag("Hole"))
            {
                UnityEngine.Vector3 v = new UnityEngine.Vector3(selfTransform.position.x + shift.x, ground.GetYPosGround() + shift.y, 0);
                EffectManager.Instance.SpawnLavaSplash(v, scale);
            }
            
            // The flag is set even when no hole is found, so only the first frame below height is
            // checked.
            lavaShplash = true;
        }


    }
}
