/*
 * Each frame, sets the child sprite's rotation to the rotation the root had when enabled, with the
 * z component negated.
 */
using UnityEngine;
using SkyGameKit;

public class RotationBullet : MonoBehaviour
{
	private Quaternion startRotation;
	public Transform bulletChild;

	void OnEnable()
	{
		startRotation = this.gameObject.transform.rotation;

		if (bulletChild == null) bulletChild = this.gameObject.transform.GetChild(0);
	}

	void Update()
	{
		bulletChild.rotation = new Quaternion(startRotation.x, startRotation.y, -startRotation.z, startRotation.w);
	}
}
