using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a click on the back key and returns from level selection to the main menu.
/// </summary>
public class backkey : MonoBehaviour {

	AudioSource audioSource;
	// Use this for initialization
	void Start () {
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = Resources.Load("click") as AudioClip; 
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown is true only on the frame the key goes down, so a held key starts one coroutine.
		if (Input.GetKeyDown("escape")) {
				StartCoroutine("backKey");
		}
		// Turns the sound back on once no "story2" object is left.
		if (!GameObject.Find("story2")) {
			if(!gameObject.GetComponent<AudioSource>().enabled) {
				gameObject.GetComponent<AudioSource>().enabled = true;
			}
		}
	}

	IEnumerator backKey() {
		audioSource.Play();
		// Only acts while a level-selection screen is open.
		if (GameObject.Find("LevelSelection(Clone)") || GameObject.Find("LevelSelection1(Clone)")) {
			// The wait lets the click be heard before the menus are replaced.
			yield return new WaitForSeconds(.3f);
			GameObject[] destroyobjects = GameObject.FindGameObjectsWithTag("1");
			for (int k =0; k < destroyobjects.Length; k++) {
				Destroy(destroyobjects[k]);
			}
			Instantiate(Resources.Load("MainMenu"));
		}
	}
}
