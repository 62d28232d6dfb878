using UnityEngine;

/// <summary>
/// Enemy shooter; animation events are expected to call the muzzle flash methods.
/// </summary>
public class MuzzleOnOff : MonoBehaviour {

    public GameObject muzzleOnOff;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void MuzzleFlashOn()
	{
		print ("check kr beta!!! #Renrevel");
	  muzzleOnOff.SetActive(true);
	}
	public void MuzzleFlashOff()
	{
		print ("i love unity!!! #Renrevel");
		muzzleOnOff.SetActive(false);
	}

	/// <summary>
	/// Hit by the player: plays the death state, then switches off movement, animation and this
	/// script, and clears the enemy alert.
	/// </summary>
	public void OnCollisionEnter(Collision cc)
    {
		if (cc.gameObject.tag == "Player") {
						GetComponent<Animator>().SetBool("IsShoot",false);
						GetComponent<Animator>().SetBool("isDead",true);
						GetComponent<CharacterController>().enabled = false;
						GetComponent<Animator>().enabled = false;
						GetComponent<MuzzleOnOff>().enabled = false;
						PlayerCarNew.isEnemyAlert = false;
					}

    }
}
