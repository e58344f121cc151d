/*
 * Notified of a proxied MonoBehaviour's lifecycle events, Start and OnDestroy.
 */
using UnityEngine;
public interface IMonoProxyListener
{
    void OnMonoEvent(MonoEvent monoEvent);
}
