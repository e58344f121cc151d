/*
 * Turns push notifications on or off from the cloud panel, and keeps the button's label, tint and
 * position in step with the current setting.
 */
using UnityEngine;

public class iCloudPushButton : iCloudButton {

	public override void Show() {
		base.Show();
		Refresh();
	}

	public override void Click() {
		// The setting is flipped first, so Refresh shows the new value.
		PushNotifications.Instance.EnableNotifications = !PushNotifications.Instance.EnableNotifications;
		Refresh();

		Out();
	}

	public void Refresh() {
		text.text = "Notifications: " + (PushNotifications.Instance.EnableNotifications  ? "ON" : "OFF");
		text.ForceUpdateMesh(text.GetComponent<MeshFilter>().sharedMesh);
		var color = PushNotifications.Instance.EnableNotifications ? 
			new Color(1, 1, 1, 1) : new Color(0.5f, 1, 0.5f, 0.8f);
		center.color = left.color = right.color = color;
		left.ForceUpdateMesh(left.GetComponent<MeshFilter>().sharedMesh);
		right.ForceUpdateMesh(right.GetComponent<MeshFilter>().sharedMesh);
		center.ForceUpdateMesh(center.GetComponent<MeshFilter>().sharedMesh);

		Vector3 position = transform.position;
		// The world y is set to -1.4 each time, which overrides the height-based position the
		// panel set in Awake.
		transform.position = new Vector3(position.x, -1.4f, position.z);
	}
}
