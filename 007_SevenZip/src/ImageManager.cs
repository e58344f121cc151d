/*
 * Loads textures from "_images/" through the base cache, inside a folder chosen by screen width:
 * "_sd/" below 1300 pixels, "_hd/" otherwise. The prefix is static, so every instance shares it.
 * When a load or unload misses under the current folder, the prefix flips to the other folder and
 * stays flipped for later calls.
 */
using UnityEngine;

public class ImageManager : ResourcesManager
{
	public ImageManager()
	{
		RootPath = "_images/";
	}
	
	private static string prefix = string.Empty;
	private const string prefHD = "_hd/";
	private const string prefSD = "_sd/";
	
	public static new ImageManager Instance
	{
		get
		{	
			ResourcesController rInst = ResourcesController.Instance;
			if (rInst != null)
			{
				ImageManager man = rInst.GetInstance<ImageManager>();
				if (man != null)
					return man;
			}
			return (ImageManager)GetInstance("ImageManager");
		}
	}
	
	public new Texture2D this[string imagePath]
	{
		get
		{
			Texture2D image = LoadResource(imagePath);
			return image;
		}
	}
	
	/// <summary>
	/// Tries the current folder, then the other one. At a width of 1280 it looks in "_sd/" first
	/// and then "_hd/". It returns null when neither folder has the asset; a loaded asset that is
	/// not a texture makes the cast throw.
	/// </summary>
	protected new Texture2D LoadResource(string name)
	{
		ChoosePrefix();
		Object resource = base.LoadResource(prefix + name);
		if (resource == null)
		{
			ChooseOtherPrefix();
			resource = base.LoadResource(prefix + name);
		}
		return (Texture2D)resource;
	}
	
	public override bool UnLoad (string name)
	{
		ChoosePrefix();
		bool res = base.UnLoad(prefix + name);
		if (!res)
		{
			ChooseOtherPrefix();
			res = base.UnLoad(prefix + name);
		}
		return res;
	}
	
	void ChoosePrefix()
	{
		if (prefix == string.Empty)
		{
			if (Screen.width < 1300)
				prefix = prefSD;
			else
				prefix = prefHD;
		}
	}
	
	/// <summary>
	/// A prefix that is still empty falls to the default and becomes HD.
	/// </summary>
	void ChooseOtherPrefix()
	{
		switch (prefix)
		{
			case prefHD : prefix = prefSD; break;
			case prefSD : prefix = prefHD; break;
			default : prefix = prefHD; break;
		}
	}
	
	void Awake()
	{
		ChoosePrefix();
	}
}
