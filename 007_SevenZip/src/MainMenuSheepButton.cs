/*
 * Places a sheep model running its idle animation at the left tenth of the screen, below the view.
 * Start deactivates it, so it only rises once something enables it again; Update then slides it
 * linearly from startPosition to targetPosition.
 */
using UnityEngine;

public class MainMenuSheepButton : MonoBehaviour
{
    private const string ANIM_IDLE = "idle";
    
    ModelSheme model;

    [SerializeField]
    Transform alignTransform;

    float t;

    [SerializeField]
    Vector3 startPosition = new Vector3(-8f, -10f);
    [SerializeField]
    Vector3 targetPosition = new Vector3(-8f, -3f);

    void Awake()
    {
        if (model == null)
        {
            model = GetComponent<ModelSheme>();
        }

        // Both positions share the x that corresponds to 10% of the screen width on the first
        // camera.
        var pos = Camera.allCameras[0].ScreenToWorldPoint(new Vector3(Screen.width * .1f, 0));
        startPosition.x = targetPosition.x = pos.x;   

        transform.position = startPosition;
        
        model.Play(ANIM_IDLE);
    }

    void Start ()
    {
        this.gameObject.SetActiveRecursively(false);
        this.enabled = false;
    }

    void Update()
    {
        if(t < 1f)
        {
            // The step scales with the fractional part of Time.time, so the speed changes within
            // each second; the position is not clamped after t passes 1.
            t += Time.deltaTime * .5f * (Time.time % 1);
            transform.position = startPosition + (targetPosition - startPosition) * t;
        }
    }
}
