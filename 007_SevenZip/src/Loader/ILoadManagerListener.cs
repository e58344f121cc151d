/*
 * Receives load manager events together with the affected scene name.
 */
namespace Loader
{
	public interface ILoadManagerListener
	{
		void SceneLoaderEvent(LoadManagerEvents ev, string sceneName);
	}
}
