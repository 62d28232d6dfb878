using UnityEngine;

public class rotateBlades : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Spins at 1000 degrees per second around the local Y axis, independent of frame rate.
        transform.Rotate(0, 1000 * Time.deltaTime, 0);
	}
}
