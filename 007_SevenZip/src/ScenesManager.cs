using UnityEngine;

/// <summary>
/// Loads scene prefabs by their path under Resources, e.g. "_missions/Runner_01".
/// </summary>
public sealed class ScenesManager : ResourcesManager
{
	public static new ScenesManager Instance
	{
		get
		{
			ResourcesController rInst = ResourcesController.Instance;
			if (rInst != null)
			{
				ScenesManager man = rInst.GetInstance<ScenesManager>();
				if (man != null)
					return man;
			}
			return (ScenesManager)GetInstance("ScenesManager");
		}
	}
}
