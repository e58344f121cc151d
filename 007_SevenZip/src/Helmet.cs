/*
 * Physics object for a loose helmet that passes ground-contact events on to registered IHelmet
 * listeners; Initialize resets its motion and mass.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Шлем.
/// </summary>
public class Helmet : PlayObject {

	List<IHelmet> listeners;
	// Methods
	public override string GetKeyName()
	{
		return "_other/Helmet";
	}

	public void AddListener (IHelmet listener)
	{
		listeners.Add (listener);
	}

	public override void Initialize(bool firstInit)
	{
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = new Vector3 (0, 0, -10);
		rigidbody.mass = 10;
		// The list is recreated on every Initialize, so listeners must register after it runs and
		// earlier registrations are dropped.
		listeners = new List<IHelmet>();
	}

	public override void Deactivate ()	
	{
		rigidbody.Sleep ();
	}

	public void LandGround ()
	{
		foreach (IHelmet helmet in listeners)
		{
			helmet.LandGround();
		}
	}

	public void OnStayGround ()
	{
		foreach (IHelmet helmet in listeners)
		{
			helmet.OnStayGround();
		}
	}
}
