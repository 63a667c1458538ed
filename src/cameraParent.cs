/*
 * Turns the object by a yaw step and a pitch step on each call. Each step is scaled by 0.5 and
 * clamped to ±45 and ±20 degrees, and the resulting angle is then kept within the same range
 * around zero. Because eulerAngles read 0 to 360, negative angles show up above 180, so each clamp
 * splits at 180.
 */
using UnityEngine;

public class cameraParent : MonoBehaviour
{
	private float turnY;
	private float turnX;
	private float turnSens = 0.5f;
	private float maxX = 20f;
	private float minX = -20f;
	private float maxY = 45f;
	private float minY = -45f;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void turnCamera(float turnAmt, float tiltAmt)
	{
		this.turnY = turnAmt * this.turnSens;
		if (this.turnY > this.maxY)
		{
			this.turnY = this.maxY;
		}
		if (this.turnY < this.minY)
		{
			this.turnY = this.minY;
		}
		float yaw = base.transform.eulerAngles.y + this.turnY;
		// Example: a yaw of 40 plus a step of 10 gives 50, which is clamped to 45. A yaw of 330
		// plus a step of -30 gives 300, which is raised to 315 (360 - 45).
		if (yaw > this.maxY && yaw < 180f)
		{
			yaw = this.maxY;
		}
		else if (yaw < 360f + this.minY && yaw > 180f)
		{
			yaw = 360f + this.minY;
		}
		this.turnX = tiltAmt * this.turnSens;
		if (this.turnX > this.maxX)
		{
			this.turnX = this.maxX;
		}
		if (this.turnX < this.minX)
		{
			this.turnX = this.minX;
		}
		float pitch = base.transform.eulerAngles.x + this.turnX;
		if (pitch > this.maxX && pitch < 180f)
		{
			pitch = this.maxX;
		}
		else if (pitch < 360f + this.minX && pitch > 180f)
		{
			pitch = 360f + this.minX;
		}
		base.transform.eulerAngles = new Vector3(pitch, yaw, 0f);
	}
}
