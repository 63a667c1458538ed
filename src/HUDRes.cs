/*
 * Holds public boolean flags that are set per object in the Inspector, plus a static hudCamera
 * shared by every instance. Static fields are not serialized, so hudCamera has to be assigned from
 * code.
 */
using UnityEngine;

public class HUDRes : MonoBehaviour {
	public bool isUpperLeft;
	public bool isUpperRight;
	public bool isLowerLeft;
	public bool isLowerRight;
	public bool isConfirmSphere;
	public bool isBuy;
	public bool isQuestion;
	public bool isConfirmText;
	public bool isTitleLogo;
	public bool isTitleSpheres;
	public bool isTitlePlay;
	public bool isSelectScreens;
	public bool isControlSelect;
	public bool isTiltTick;
	public bool isSwipeTick;
	public bool isCalibrate;
	public bool isCalibrateText;
	public bool isInvertText;
	public bool isSoundOn;
	public bool isTutorialBg;
	public bool isTutorialText;
	public static Camera hudCamera;
	// Use this for initialization
	void Start () {
	
	}
}
