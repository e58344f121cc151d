/*
 * Holds its x 7 units ahead of the player; with no game info or player, it slides right at speed
 * units per second.
 */
using UnityEngine;

public class TestMove : MonoBehaviour {

	[SerializeField]
	private float speed = 10;

	void Update () {
		if (GameInfo.GetInstance() != null && GameInfo.GetInstance().Player != null)
		{
			Vector3 player = GameInfo.GetInstance().Player.PlayTransform.position;
			Vector3 v = this.transform.position;
			v.x = player.x + 7;
			this.transform.position = v;
		}else{
			transform.Translate(speed * Time.deltaTime, 0, 0);
		}
	}
}
