/*
 * Every frame, keeps this object flat under its parent at a fixed height of 0.004 and a fixed
 * rotation, whatever way the parent spins.
 */
using UnityEngine;

public class cubeShadow : MonoBehaviour
{
	private Vector3 shadowPos;

	private void Start()
	{
	}

	private void Update()
	{
		this.shadowPos = base.transform.parent.position;
		base.transform.position = new Vector3(this.shadowPos.x, 0.004f, this.shadowPos.z);
		base.transform.rotation = Quaternion.Euler(90f, 180f, 0f);
	}
}
