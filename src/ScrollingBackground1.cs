using UnityEngine;

public class ScrollingBackground1 : MonoBehaviour {

	public float speed = 1f;

	
	// Update is called once per frame
	void Update () {
		// Offset is computed from total time, so changing speed makes the texture jump.
		float move = Time.time * speed;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0f, move);
	
	}
}
