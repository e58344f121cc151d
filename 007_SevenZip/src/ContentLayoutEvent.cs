/// <summary>
/// Lifecycle events of a content layout: shown or destroyed.
/// </summary>
public enum ContentLayoutEvent
{
    OnShow,

    OnDestroy
}
