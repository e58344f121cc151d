/// <summary>
/// MonoBehaviour lifecycle events forwarded to listeners: Start and OnDestroy.
/// </summary>
public enum MonoEvent
{
    Start,
    OnDestroy
}
