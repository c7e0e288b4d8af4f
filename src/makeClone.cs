using UnityEngine;

public class makeClone : MonoBehaviour {

	/// <summary>
	/// Fields are never assigned; the class has no behaviour.
	/// </summary>
	private GameObject original;
	// This is the object we want to clone
	private GameObject clone;
	// This is where we will store the clone
	

	void Start () {  

	}
	void Update () {




	}
}
