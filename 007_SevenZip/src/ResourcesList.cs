/*
 * Component holding only a private string that starts empty.
 */
using UnityEngine;

public class ResourcesList : MonoBehaviour {

	private string list = string.Empty;
}
