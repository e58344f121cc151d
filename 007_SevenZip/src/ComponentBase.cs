/*
 * Abstract Unity component tied to a PlayObject. The two-argument Initialize stores it first, so
 * subclass Initialize(firstInit) overrides can already read playObject.
 */
using UnityEngine;

public abstract class ComponentBase : MonoBehaviour
{
    protected PlayObject playObject;

    public abstract void Initialize(bool firstInit);

    public virtual void Deactivate()
    {
    }

    public void Initialize(PlayObject playObject, bool firstInit)
    {
        this.playObject = playObject;
        this.Initialize(firstInit);
    }

    public PlayObject GetPlayObject()
    {
        return this.playObject;
    }
}
