/*
 * Keeps this object behind and above a target every frame, easing its yaw and height toward the
 * target's and then turning to face it.
 */
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		[SerializeField]
		public Transform target;

		[SerializeField]
		private float rotationDamping;

		[SerializeField]
		public float heightDamping;

		[SerializeField]
		public float distance = 10f;

		[SerializeField]
		public float height = 5f;

		private void Start()
		{
		}

		private void LateUpdate()
		{
			if (!this.target)
			{
				return;
			}
			float wantedRotationAngle = this.target.eulerAngles.y;
			float wantedHeight = this.target.position.y + this.height;
			float currentRotationAngle = base.transform.eulerAngles.y;
			float currentHeight = base.transform.position.y;
			// Damping times deltaTime is the fraction of the gap closed this frame. For example,
			// damping 2 at 0.016 s closes 3.2% of the gap. LerpAngle takes the short way across
			// 360 degrees. rotationDamping defaults to 0, which holds the yaw.
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
			Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
			base.transform.position = this.target.position;
			// Steps back by distance along the eased yaw. The height from this step is then
			// replaced by the eased height.
			base.transform.position -= currentRotation * Vector3.forward * this.distance;
			base.transform.position = new Vector3(base.transform.position.x, currentHeight, base.transform.position.z);
			base.transform.LookAt(this.target);
		}
	}
}
