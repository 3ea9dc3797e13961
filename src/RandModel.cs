/*
 * Spawns ten copies of an object, each shifted by a random x and z offset within ±5 units of the
 * source's position, with y unchanged.
 */
using UnityEngine;

public class RandModel : MonoBehaviour {

	public static void Rand (GameObject go) {
        for (int i = 0; i < 10; i++) { 
            var goInstance=Object.Instantiate(go) ;
            goInstance.transform.position = go.transform.position;
            Vector3 pos = new Vector3();
            pos.x = Random.Range(-1f,1f);
            pos.z = Random.Range(-1f, 1f);
            pos *= 5f;
            goInstance.transform.position += pos;
        }
	}
}
