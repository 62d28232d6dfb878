using UnityEngine;

/// <summary>
/// Sits on the intro camera so that the skip button can switch it off.
/// </summary>
public class CameraHide : MonoBehaviour {

	public static CameraHide hide_instance;

	void Awake () {
		hide_instance = this;
	}

	public void closeCamera () {
		gameObject.SetActive (false);
	}
}
