using UnityEngine;

public class activefalse : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
    /// <summary>
    /// The GameObject is deactivated first, and then its Animator is disabled.
    /// </summary>
    public void SetFalse()
    {
        gameObject.SetActive(false);
        GetComponent<Animator>().enabled = false;
    }
}
