using UnityEngine;

/// <summary>
/// Destroys any object tagged Fire that collides with this object.
/// </summary>
public class rockettrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnCollisionEnter(Collision other)
    {
        if (other.collider.tag == "Fire")
        {
            Destroy(other.gameObject);
        }
    }
}
