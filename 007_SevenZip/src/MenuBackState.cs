/// <summary>
/// Menu background zoom direction: zoom out or zoom in.
/// </summary>
public enum MenuBackState
{
	ZoomOut,
	ZoomIn
}
