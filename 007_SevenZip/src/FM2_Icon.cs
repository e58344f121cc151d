/*
 * Wraps a GameObject's transform and an optional sprite behind simple 2D properties: rotation is
 * given in degrees through a helper, while scale and transparency go to the sprite when one is
 * assigned and to the transform otherwise. The transform is cached in Awake, so every property
 * that reads it relies on Awake having run.
 */
using UnityEngine;

public class FM2_Icon : MonoBehaviour {
    
    Transform self;

    [SerializeField]
    exSprite sprite;

    [SerializeField]
    FM2_PowerUpBase powerup;
	// Use this for initialization
	void Awake () {
        self = transform;
	}

    public FM2_PowerUpBase PowerUp {
        get {
            return powerup;
        }
    }
    
    public Transform Parent {
        get {
            return self.parent;
        }
        set {
            self.parent = value;
        }
    }
    
    public Vector3 Position {
        get {
            return self.position;
        }
        set {
            self.position = value;
        }
    }

    public Vector3 LocalPosition {
        get {
            return self.localPosition;
        }
        set {
            self.localPosition = value;
        }
    }
    
    public float Rotation {
        get {
            return Quaternion2DHelper.DegreesFromRotation(self.rotation);
        }
        set {
            self.rotation = Quaternion2DHelper.RotationWithDegrees(value);
        }
    }

    public float LocalRotation {
        get {
            return Quaternion2DHelper.DegreesFromRotation(self.localRotation);
        }
        set {
            self.localRotation = Quaternion2DHelper.RotationWithDegrees(value);
        }
    }

    /// <summary>
    /// Without a sprite, the setter fixes z at 1, so a 2D value still gives a valid 3D local scale.
    /// </summary>
    public Vector2 Scale {
        get {
            if (sprite != null)
                return sprite.scale;
            return self.localScale;
        }
        set {
            if (sprite != null)
                sprite.scale = value;
            else
                self.localScale = new Vector3(value.x, value.y, 1f);
        }
    }
    
    /// <summary>
    /// Uniform scale: the setter writes the value to both axes, and the getter reports only x.
    /// </summary>
    public float ScaleF {
        get {
            if (sprite != null)
                return sprite.scale.x;
            return self.localScale.x;
        }
        set {
            if (sprite != null)
                sprite.scale = new Vector2(value, value);
            else
                self.localScale = new Vector3(value, value, 1f);
        }
    }
    
    /// <summary>
    /// Reports fully opaque when there is no sprite, and the setter does nothing in that case.
    /// Setting it also resets the sprite colour to white with the given alpha.
    /// </summary>
    public float Transparency {
        get {
            if (sprite == null)
                return 1f;
            return sprite.color.a;
        }
        set {
            if (sprite != null)
                sprite.color = new Color(1f, 1f, 1f, value);
        }
    }

	public Rect BoundingRect {
		get {
			return sprite.boundingRect;
		}
	}
	
	public void Kill() {
		Destroy(gameObject);
	}
}
