/// <summary>
/// Callback for when a sound bundle has finished loading.
/// </summary>
public interface ISoundBundleLoader
{
	void OnLoaded();
}
