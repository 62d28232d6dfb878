using UnityEngine;

/// <summary>
/// Records the start time only. Nothing else happens in this script.
/// </summary>
public class camSlerpCheck : MonoBehaviour {

    public Transform sunrise;
    public Transform sunset;
    private float startTime;
    public float journeyTime = 1.0F;

    // Use this for initialization
    void Start()
    {
        startTime = Time.time;
       

    }

    // Update is called once per frame
    void Update()
    {
    }
}
