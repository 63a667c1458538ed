/*
 * A short-lived mini cube that runs Fade from Start. Fade retags it enemyMini2 after 1.5 s, moves
 * it to layer 10 after 3 s and destroys it at 5 s. Touching an "enemy"-tagged cube makes it spawn
 * an explosion and disappear at once. Freezing only swaps the material.
 */
using System;
using System.Collections;
using UnityEngine;

public class cubeEnemyMini : MonoBehaviour
{
	public cubeEnemyMini.CubeSize cubeSize;
	public Material iceMaterial;
	public Material cubeRed;
	private bool isIced;

	private void Start()
	{
		base.StartCoroutine(this.Fade());
	}

	private void OnCollisionEnter(Collision otherObject)
	{
		if (otherObject.gameObject.tag == "enemy")
		{
			SplosionManager.spawnSplosion(base.transform.position, 1f);
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private IEnumerator Fade()
	{
		yield return new WaitForSeconds(1.5f);
		base.gameObject.tag = "enemyMini2";
		yield return new WaitForSeconds(1.5f);
		base.gameObject.layer = 10;
		// IgnoreLayerCollision is global, so from this point nothing on layer 9 collides with
		// anything on layer 10.
		Physics.IgnoreLayerCollision(9, 10);
		yield return new WaitForSeconds(2f);
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	public void iceCube(bool iceTheCube)
	{
		if (iceTheCube && !this.isIced)
		{
			base.GetComponent<Renderer>().material = this.iceMaterial;
			this.isIced = true;
		}
		else if (!iceTheCube && this.isIced)
		{
			base.GetComponent<Renderer>().material = this.cubeRed;
			this.isIced = false;
		}
		else if (iceTheCube && this.isIced)
		{
			base.GetComponent<Renderer>().material = this.iceMaterial;
		}
	}

	public enum CubeState
	{
		move,
		still,
		sploding,
		delayed
	}

	public enum CubeSize
	{
		mini,
		small,
		large,
		huge
	}
}
