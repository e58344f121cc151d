/// <summary>
/// Base class for buttons on the simple camera layer 
/// which not supposed to use full screen layer z=-90
/// </summary>
using System;
using UnityEngine;

public abstract class GameButton : MonoBehaviour {
    /// images for button states
    [SerializeField]
    protected Texture2D normalSprite;
    [SerializeField]
    protected Texture2D pushedSprite;
	
    /// <summary>
    /// Action on click
    /// </summary>
    protected abstract void OnClick();

    /// <summary>
    /// Check if screen coordinate belongs to the button box
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    protected bool InRect(Vector2 position) {
        // Screen point is turned into world space on the main camera and tested against the
        // BoxCollider size around the button's x/y position. Rotation and scale are ignored.
        position = Camera.mainCamera.ScreenToWorldPoint(position);
        //some abuse of Vector2 and Vector3
        Vector2 scale = this.transform.position;
        Vector2 boxSize = (this.collider as BoxCollider).size;
        // Only buttons at world z exactly 0 respond. Moving a button off that plane disables hits.
        return (position.x >= scale.x - boxSize.x*0.5f) && (position.x <= scale.x + boxSize.x*0.5f) && (position.y >= scale.y - boxSize.y*0.5f) && (position.y <= scale.y + boxSize.y*0.5f) && (this.transform.position.z == 0);
    }

    protected void ChangeSprite(bool pushed) {
        // Both textures are required. If either is missing the material is left unchanged.
        if (this.normalSprite == null || this.pushedSprite == null) {
            return;
        }
        // sharedMaterial is changed, so every renderer sharing this material changes sprite too.
        this.renderer.sharedMaterial.mainTexture = pushed ? this.pushedSprite : this.normalSprite;
    }

    protected virtual void OnAwake() {}

    protected virtual void OnUpdate() {
        //controlling via mouse or touch
        if (InputSwitcher.GetPointerDown(0)) {
            //if pressed in rect
            if (this.InRect(InputSwitcher.GetPointerPosition(0))) {
                //change state
                this.ChangeSprite(true);
            } else {
                //ignore
                this.ChangeSprite(false);
            }
        }
        
        if (InputSwitcher.GetPointerUp(0)) {
            //change sprite
            this.ChangeSprite(false);
            if (this.InRect(InputSwitcher.GetPointerPosition(0))) {
                //execute code
                this.OnClick();
            }
        }
    }

    private void Awake() {
       this.OnAwake();
    }

    private void Update() {
       this.OnUpdate();
    }
}
