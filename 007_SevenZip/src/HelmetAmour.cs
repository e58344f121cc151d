/*
 * Equippable helmet that grants extra lives at run start. When worn by a Player it listens for
 * start events, and, depending on the location, Start or End calls PlayerRevival. That static
 * method finds the first active instance in a shared registry and fills every free bonus-life
 * slot, showing a flying icon for each.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelmetAmour : HelmetBase, IListener<PerseyStartEvent>
{
	/// <summary>
	/// Filled in Awake and emptied in OnDestroy so the static PlayerRevival can reach live helmets.
	/// </summary>
	static private List <HelmetAmour> instances = new List <HelmetAmour> (10);

	[SerializeField]
	private	string[] description;

	#region implemented abstract members of HelmetBase

	public override string[] GetDescription ()
	{
		return description;
	}


	void Awake()
	{
		instances.Add (this);
	}

	protected override void OnDestroy ()
	{
		base.OnDestroy ();
		instances.Remove (this);
	}

	public override void Initialize (bool firstInit)
	{
		base.Initialize (firstInit);
		if ((firstInit) && (player != null))
			PerseyStartComp.AddListener (this);
	}

	private static void GiveAdditionalLifes(Vector3 position)
	{

		FM2_BonusLife bonusLife 	=	FM2_PowerUpBase.GetPowerUp<FM2_BonusLife>();

		float correctionHeight = 2;

		// The loop ends only when IsSlotsAvailable returns false, so each Execute call is expected
		// to use up a slot.
		while (bonusLife.IsSlotsAvailable())
		{
			FM2_Icon powerUpIcon    =  (FM2_Icon) GameObject.Instantiate(bonusLife.IconPrefab);
	        powerUpIcon.renderer.sharedMaterial = FM2_LevelStartMarket.Instance.IconMaterial;
        	powerUpIcon.gameObject.layer = LayerMask.NameToLayer("UI_Components"); 
        	powerUpIcon.transform.parent       =   null;
        
			bonusLife.Execute();

            Camera uiCamera         =       GameObject.FindGameObjectWithTag("UI_Camera").camera;
            // Adds the offset between the UI camera and the main camera so the icon appears at the
            // helmet's spot in UI space.
            Vector3 iconOnCameraPosition  =       position 
		                        +   uiCamera.transform.position
		                        -   Camera.mainCamera.transform.position;

           	iconOnCameraPosition.z = -0.1f;

            FM2_AdditionalLifesController.Instance.AddBonusLife (iconOnCameraPosition, powerUpIcon, false, correctionHeight);

            GameObject.Destroy(powerUpIcon.gameObject);
            // Each further icon starts a quarter unit lower: 2, 1.75, 1.5 and so on.
            correctionHeight -= 0.25f;
		
		}
	}

	public void Event (PerseyStartEvent eventType)
	{
		// Sochi and Inferno grant lives on End, every other location on Start.
		switch (eventType)
		{
			case PerseyStartEvent.Start:
			{
				switch (LocationManager.GetLastChoosedLocation())
				{
					case LocationType.Sochi:
					case LocationType.Inferno:
					break;
					default:
					PlayerRevival();
					break;
				}
			}
			break;
			case PerseyStartEvent.End:
			{
					switch (LocationManager.GetLastChoosedLocation())
					{
						case LocationType.Sochi:
						case LocationType.Inferno:
						PlayerRevival ();
						break;
					}
			}
			break;
		}
	}

	public static void PlayerRevival()
	{
		if (instances != null)
			foreach (HelmetAmour helmet in instances)
		{
			if (helmet.gameObject.active)
			{
				GiveAdditionalLifes(helmet.transform.position);
				// Only the first active helmet grants lives, so several instances do not stack.
				return;
			}
		}
	}
	#endregion
}
