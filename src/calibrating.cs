/*
 * Plays a calibration sequence that holds game time at zero while three child pieces turn about y
 * in a chain, then slides the whole object back and destroys it. Update sets Time.timeScale to 0
 * on every frame, and only the last stage sets it back to 1, so the game stays paused until the
 * sequence ends. Transform.Rotate steps are fixed per frame rather than scaled by deltaTime, so
 * they keep advancing while paused.
 */
using System;
using UnityEngine;

public class calibrating : MonoBehaviour
{
	private GameObject calibrating1;
	private GameObject calibrating2;
	private GameObject calibrating3;
	private GameObject calibratingCircle;
	private float numberRate = -3f;
	private float calibratingZ = -2.5f;
	private float calibratingRate = 0.03f;

	private void Start()
	{
		this.calibrating1 = base.transform.Find("calibrating1").gameObject;
		this.calibrating2 = base.transform.Find("calibrating2").gameObject;
		this.calibrating3 = base.transform.Find("calibrating3").gameObject;
		this.calibratingCircle = base.transform.Find("calibratingCircle").gameObject;
	}

	private void Update()
	{
		Time.timeScale = 0f;
		this.calibratingCircle.transform.Rotate(new Vector3(0f, 0f, 0.4f));
		// Each piece turns by numberRate (-3 degrees) per frame. Piece 2 starts once piece 3's y
		// angle reads 180 or less, and piece 1 starts once piece 2 does, so the stages overlap.
		if (this.calibrating3.transform.eulerAngles.y >= 10f)
		{
			this.calibrating3.transform.Rotate(new Vector3(0f, this.numberRate, 0f));
		}
		if (this.calibrating3.transform.eulerAngles.y <= 180f)
		{
			if (this.calibrating2.transform.eulerAngles.y >= 10f)
			{
				this.calibrating2.transform.Rotate(new Vector3(0f, this.numberRate, 0f));
			}
			if (this.calibrating2.transform.eulerAngles.y <= 180f)
			{
				if (this.calibrating1.transform.eulerAngles.y >= 60f)
				{
					this.calibrating1.transform.Rotate(new Vector3(0f, this.numberRate, 0f));
				}
				else
				{
					// When piece 1 drops below 60 degrees, the object moves 0.03 further along
					// local z each frame from -2.5 and is destroyed at -3.5, which takes about 34
					// frames ((3.5 - 2.5) / 0.03 = 33.3).
					Time.timeScale = 1f;
					this.calibratingZ -= this.calibratingRate;
					base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, this.calibratingZ);
					if (this.calibratingZ <= -3.5f)
					{
						UnityEngine.Object.Destroy(base.gameObject);
					}
				}
			}
		}
	}
}
