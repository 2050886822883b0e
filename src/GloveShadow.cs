/*
 * Sets this object's material to white with an alpha that follows the height of the object tagged
 * Gloves, so it grows more opaque as the glove drops.
 */
using UnityEngine;

public class GloveShadow : MonoBehaviour {

	private Transform gloveTrans;
	float Ymin = 0.3f;
	float Ymax = 2.35f;
	void Start () {
		gloveTrans = GameObject.FindGameObjectWithTag("Gloves").transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha runs from 0.15 at y 2.35 to 0.5 at y 0.3, the same height range that GlovesMove
		// clamps the glove to.
		renderer.material.SetColor("_Color",new Vector4(
		                                           1f,
		                                           1f,
		                                           1f,
		                                           0.15f + (Ymax - gloveTrans.position.y) / (Ymax - Ymin) * 0.35f
		                                           ));
	}
}
