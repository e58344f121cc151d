/*
 * Component exposing two mesh references and a flag, with no behaviour.
 */
using UnityEngine;

public class UV_Clone : MonoBehaviour {
	public Mesh meshFrom;
	public Mesh meshTo;
	public bool doIt;
}
