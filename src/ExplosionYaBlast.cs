using UnityEngine;

/// <summary>
/// Breakaway model: on contact with an "explosionEffects" trigger, it spawns the blast effect and
/// lets the parts of the current level fall and collide.
/// </summary>
public class ExplosionYaBlast : MonoBehaviour {
	/// <summary>
	/// One rigidbody array per level, indexed by MainMenu.levels_select: allParts is level 0,
	/// allPartsLevel2 is level 1, and so on to allPartsLevel20 at level 19.
	/// </summary>
	public Rigidbody[] allParts;  // List of rigidbodies which you want to activate after explosion. Add all your model rigidbodies in it.
	public Rigidbody[] allPartsLevel2;
	public Rigidbody[] allPartsLevel3;
	public Rigidbody[] allPartsLevel4;
	public Rigidbody[] allPartsLevel5;
	public Rigidbody[] allPartsLevel6;
	public Rigidbody[] allPartsLevel7;
	public Rigidbody[] allPartsLevel8;
	public Rigidbody[] allPartsLevel9;
	public Rigidbody[] allPartsLevel10;
	public Rigidbody[] allPartsLevel11;
	public Rigidbody[] allPartsLevel12;
	public Rigidbody[] allPartsLevel13;
	public Rigidbody[] allPartsLevel14;
	public Rigidbody[] allPartsLevel15;
	public Rigidbody[] allPartsLevel16;
	public Rigidbody[] allPartsLevel17;
	public Rigidbody[] allPartsLevel18;
	public Rigidbody[] allPartsLevel19;
	public Rigidbody[] allPartsLevel20;

	/// <summary>
	/// Collider arrays follow the same level mapping as the rigidbody arrays; keep both filled for
	/// each level.
	/// </summary>
	public Collider[] allParts_col; // List of colliders which you want to activate after explosion. Add all your model colliders in it.
	public Collider[] allParts_colLevel2; 
	public Collider[] allParts_colLevel3; 
	public Collider[] allParts_colLevel4; 
	public Collider[] allParts_colLevel5; 
	public Collider[] allParts_colLevel6; 
	public Collider[] allParts_colLevel7; 
	public Collider[] allParts_colLevel8; 
	public Collider[] allParts_colLevel9; 
	public Collider[] allParts_colLevel10; 
	public Collider[] allParts_colLevel11; 
	public Collider[] allParts_colLevel12; 
	public Collider[] allParts_colLevel13; 
	public Collider[] allParts_colLevel14; 
	public Collider[] allParts_colLevel15; 
	public Collider[] allParts_colLevel16; 
	public Collider[] allParts_colLevel17; 
	public Collider[] allParts_colLevel18; 
	public Collider[] allParts_colLevel19; 
	public Collider[] allParts_colLevel20; 


    /// <summary>
    /// Static, so every instance shares it; Start resets it to false whenever an instance starts.
    /// </summary>
    public static bool showExplosion;

	void Start () {
		
		showExplosion = false;
		
	}

     /// <summary>
     /// Only the array for MainMenu.levels_select is touched. A value outside 0 to 19 matches no
     /// branch and nothing changes. An unassigned array for the chosen level throws in foreach.
     /// </summary>
     public void addRigidbodyies(){

		if (MainMenu.levels_select == 0) {

			foreach (Rigidbody part in allParts) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}

		} else if (MainMenu.levels_select == 1) {
			
			foreach (Rigidbody part in allPartsLevel2) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		} else if (MainMenu.levels_select == 2) {
			
			foreach (Rigidbody part in allPartsLevel3) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		} else if (MainMenu.levels_select == 3) {
			
			foreach (Rigidbody part in allPartsLevel4) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		} else if (MainMenu.levels_select == 4) {
			
			foreach (Rigidbody part in allPartsLevel5) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		} else if (MainMenu.levels_select == 5) {
			
			foreach (Rigidbody part in allPartsLevel6) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 6) {
			
			foreach (Rigidbody part in allPartsLevel7) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 7) {
			
			foreach (Rigidbody part in allPartsLevel8) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 8) {
			
			foreach (Rigidbody part in allPartsLevel9) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 9) {
			
			foreach (Rigidbody part in allPartsLevel10) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 10) {
			
			foreach (Rigidbody part in allPartsLevel11) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 11) {
			
			foreach (Rigidbody part in allPartsLevel12) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 12) {
			
			foreach (Rigidbody part in allPartsLevel13) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 13) {
			
			foreach (Rigidbody part in allPartsLevel14) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 14) {
			
			foreach (Rigidbody part in allPartsLevel15) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 15) {
			
			foreach (Rigidbody part in allPartsLevel16) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 16) {
			
			foreach (Rigidbody part in allPartsLevel17) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 17) {
			
			foreach (Rigidbody part in allPartsLevel18) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 18) {
			
			foreach (Rigidbody part in allPartsLevel19) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}
		else if (MainMenu.levels_select == 19) {
			
			foreach (Rigidbody part in allPartsLevel20) {						// Enabling all rigidbodies with gravity.
				part.useGravity = true;										
			}
			
		}

	}

	/// <summary>
	/// Same level mapping as addRigidbodyies; parts whose colliders stay off would fall through the
	/// ground once gravity is on.
	/// </summary>
	public void addColliders(){

		if (MainMenu.levels_select == 0) {
		
			foreach (Collider colPart in allParts_col) {						// Enabling all colliders.
				colPart.enabled = true;
			}

		} else if (MainMenu.levels_select == 1) {
			
			foreach (Collider colPart in allParts_colLevel2) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}  else if (MainMenu.levels_select == 2) {
			
			foreach (Collider colPart in allParts_colLevel3) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		} else if (MainMenu.levels_select == 3) {
			
			foreach (Collider colPart in allParts_colLevel4) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		} else if (MainMenu.levels_select == 4) {
			
			foreach (Collider colPart in allParts_colLevel5) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		} else if (MainMenu.levels_select == 5) {
			
			foreach (Collider colPart in allParts_colLevel6) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 6) {
			
			foreach (Collider colPart in allParts_colLevel7) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 7) {
			
			foreach (Collider colPart in allParts_colLevel8) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 8) {
			
			foreach (Collider colPart in allParts_colLevel9) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 9) {
			
			foreach (Collider colPart in allParts_colLevel10) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 10) {
			
			foreach (Collider colPart in allParts_colLevel11) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 11) {
			
			foreach (Collider colPart in allParts_colLevel12) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 12) {
			
			foreach (Collider colPart in allParts_colLevel13) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 13) {
			
			foreach (Collider colPart in allParts_colLevel14) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 14) {
			
			foreach (Collider colPart in allParts_colLevel15) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 15) {
			
			foreach (Collider colPart in allParts_colLevel16) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 16) {
			
			foreach (Collider colPart in allParts_colLevel17) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 17) {
			
			foreach (Collider colPart in allParts_colLevel18) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 18) {
			
			foreach (Collider colPart in allParts_colLevel19) {						// Enabling all colliders.
				colPart.enabled = true;
			}
			
		}
		else if (MainMenu.levels_select == 19) {
			
			foreach (Collider colPart in allParts_colLevel20) {						// Enabling all colliders.
				colPart.enabled = true;
			}
		}
		}

	/// <summary>
	/// Parts are released only for the tag "explosionEffects"; every other tag is ignored.
	/// </summary>
	public void OnTriggerEnter(Collider cc){

		switch (cc.gameObject.tag) {

		case "explosionEffects" : 

        showExplosion=true;

        // The effect is spawned at this object's position with no rotation, before the parts are
        // released.
        Instantiate(PlayerCarNew.instance.showBlastEffects, transform.position, Quaternion.identity);
      
        addRigidbodyies ();
		addColliders ();
		break;
	}
	}
}
