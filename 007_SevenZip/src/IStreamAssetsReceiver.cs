/*
 * Receives a loaded Unity Texture2D through a single callback.
 */
using UnityEngine;

public interface IStreamAssetsReceiver
{
	void IStreamReciverTextureLoaded(Texture2D texture);
}
