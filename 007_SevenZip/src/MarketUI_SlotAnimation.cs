/*
 * Holds a loop flag; its public and lifecycle methods have empty bodies.
 */
using UnityEngine;

public class MarketUI_SlotAnimation : MonoBehaviour
{
	private bool loop;

	public void Pulse(bool loop)
	{
	}

	public void Shake()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
