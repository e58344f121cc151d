using UnityEngine;

public class iCloudAlarm : MonoBehaviour
{
    exSprite sprite;
	// Use this for initialization
	void Start () {
        sprite = GetComponent<exSprite>();
        sprite.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
        if(sprite.enabled)
            sprite.enabled = false;
	}
}
