/*
 * Plays explosions from a fixed pool of ten child objects shared through static fields. Start
 * fills the pool, and spawnSplosion rescales, moves and triggers the next slot, wrapping 9 back to
 * 0, so an eleventh overlapping call restarts the oldest one.
 */
using UnityEngine;




using UnityEngine.UI;

public class SplosionManager : MonoBehaviour {
    public static GameObject[] splosions = new GameObject[10];
    public static int j = 0;

    private int i;

    void Start() {
        foreach (Transform splosion in transform) {
            splosions[i] = splosion.gameObject;
            i++;
        }
    }

    public static void spawnSplosion(Vector3 spawnPos, float splodeScale) {
        splosions[j].transform.localScale = new Vector3(splodeScale, splodeScale, splodeScale);
        splosions[j].transform.position = spawnPos;
        explosion script = (explosion) splosions[j].GetComponent("explosion");
        script.startSplode();
        j = j + 1;
        if (j > 9) {
            j = 0;
        }
    }
}
