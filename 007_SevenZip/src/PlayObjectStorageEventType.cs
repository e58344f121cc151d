/// <summary>
/// PlayObject storage events Initilized and KilledEveryBody, valued 0 and 1.
/// </summary>
public enum PlayObjectStorageEventType
{
    Initilized, KilledEveryBody
}
