/*
 * Turns on the Animator's IsBlast parameter once, in the first Update after Start caches the
 * Animator.
 */
using UnityEngine;

public class BlastAnimationController : MonoBehaviour {

    Animator animator;
    
    bool isFirstTime = true;
    
	void Start () {
        animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
        if(isFirstTime)
        {
            animator.SetBool("IsBlast", true);
            // Keeps later frames from setting it again.
            isFirstTime = false;
        }
	}
}
