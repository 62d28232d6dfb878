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
	/// Hit by the player: plays the death state, switches off movement and this script, and clears
	/// the enemy alert. The animation is switched off 2 seconds later, once the death state has
	/// played.
	/// </summary>
	public void OnCollisionEnter(Collision cc)
    {
		if (cc.gameObject.tag == "Player") {
						GetComponent<Animator>().SetBool("IsShoot",false);
						GetComponent<Animator>().SetBool("isDead",true);
						GetComponent<CharacterController>().enabled = false;
						Invoke("AnimatorOff", 2f);
						GetComponent<MuzzleOnOff>().enabled = false;
						PlayerCarNew.isEnemyAlert = false;
					}

    }
	void AnimatorOff()
	{
		GetComponent<Animator>().enabled = false;
	}
}
