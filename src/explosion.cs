/*
 * Plays a short sprite explosion. Start caches the mesh's default UVs. startSplode turns the
 * object toward a fixed point and runs splode, which switches on the child emitter and steps the
 * UVs through nine frames about 0.033 s apart. At the end it moves the object away and stops
 * emission.
 */
using UnityEngine;
using System.Collections;

public class explosion : MonoBehaviour {

	Vector2[] uvs1;
	Vector2[] defaultUVs1;
	Mesh mesh1;
	float delay = 0.033f;
	float OFFSET = 0.3330078f;
	/// <summary>
	/// Fixed world point that startSplode turns the explosion to face.
	/// </summary>
	Vector3 cameraVector = new Vector3(0,1.2f,-3f);

	// Use this for initialization
	void Start () {
		MeshFilter filter1 = (MeshFilter) gameObject.GetComponent( typeof( MeshFilter ) );
		mesh1 = filter1.mesh;
		uvs1 = mesh1.uv;
		defaultUVs1 = new Vector2[uvs1.Length];
		for (int i = 0; i < uvs1.Length; i ++) {
			defaultUVs1[i] = new Vector2(uvs1[i].x, uvs1[i].y);
		}
	}
	
	public void startSplode()
	{
		transform.LookAt(cameraVector);
		StartCoroutine("splode");
	}
	
	
	void ShiftMesh(float xOffset, float yOffset) {
		for (int i = 0; i < uvs1.Length; i ++) {
			// Each shift starts from the cached defaults, so offsets are absolute rather than
			// cumulative.
			uvs1[i] = new Vector2(defaultUVs1[i].x, defaultUVs1[i].y);
			uvs1[i] = new Vector2(uvs1[i].x + xOffset , uvs1[i].y + yOffset);
		}
		
		mesh1.uv = uvs1;
	}
	
	IEnumerator splode()
	{
		ParticleEmitter particleEmit = gameObject.GetComponentInChildren <ParticleEmitter>();
		particleEmit.emit = true;
		ShiftMesh(0f,0f);
		yield return new WaitForSeconds(delay);
		// Frames run across three columns and then down three rows: (0,0) as loaded, then (1,0),
		// (2,0), (0,−1) and so on to (2,−2), each in units of OFFSET.
		ShiftMesh(1.0f*OFFSET,0f);
		yield return new WaitForSeconds(delay);
		ShiftMesh(2.0f*OFFSET,0f);
		yield return new WaitForSeconds(delay);
		ShiftMesh(0f,-1.0f*OFFSET);
		yield return new WaitForSeconds(delay);
		ShiftMesh(1.0f*OFFSET,-1.0f*OFFSET);
		yield return new WaitForSeconds(delay);
		ShiftMesh(2.0f*OFFSET,-1.0f*OFFSET);
		yield return new WaitForSeconds(delay);
		ShiftMesh(0f,-2.0f*OFFSET);
		yield return new WaitForSeconds(delay);
		ShiftMesh(1.0f*OFFSET,-2.0f*OFFSET);
		yield return new WaitForSeconds(delay);
		ShiftMesh(2.0f*OFFSET,-2.0f*OFFSET);
		yield return new WaitForSeconds(delay);
		// The object is moved to a fixed distant position instead of being destroyed.
		transform.position = new Vector3(0,500,-500);
		particleEmit.emit = false;
	}
	
}
