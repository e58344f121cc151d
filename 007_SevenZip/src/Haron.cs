/*
 * A singleton that shows and hides a scene built from child sprites. Show enables the boat and
 * haron sprites and sets haron to the HARON_NORMAL sprite at the haronAlive anchor. SetZombies
 * switches haron to the HARON_DEAD sprite at the haronDead anchor and enables every sprite under
 * zombies. Hide disables every exSprite under this object, boat and zombies included. Instance
 * stays null until Awake runs.
 */
using UnityEngine;

public class Haron : MonoBehaviour
{
	private const string HARON_NORMAL = "haron_alone";
	private const string HARON_DEAD = "haron_dead";

	[SerializeField] private exSprite boat;
	[SerializeField] private exSprite haron;
	[SerializeField] private Transform zombies;

	[SerializeField] private Transform haronAlive;
	[SerializeField] private Transform haronDead;

	public static Haron Instance {get; private set;}

	public bool Showed {get; private set;}

	public void Show()
	{
		Showed = true;

		boat.enabled = haron.enabled = true;

		haron.SetSprite(haron.atlas, haron.atlas.GetIndexByName(HARON_NORMAL));
		haron.transform.localPosition = haronAlive.localPosition;
	}

	public void SetZombies()
	{
		haron.SetSprite(haron.atlas, haron.atlas.GetIndexByName(HARON_DEAD));
		haron.transform.localPosition = haronDead.localPosition;
		foreach (var item in zombies.GetComponentsInChildren<exSprite>())
		{
			item.enabled = true;
		}
	}

	public void Hide()
	{
		Showed = false;

		foreach (var item in GetComponentsInChildren<exSprite>())
		{
			item.enabled = false;        
		}
	}

	private void Awake()
	{
		Instance = this;
	}
}
