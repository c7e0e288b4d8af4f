/*
 * Plays a looping clip and steps the Animator integer "s" from 0 to 3 as particular sprite frames
 * appear, swapping the clip at each step. Later steps wait a set count of Update calls in
 * waitFrames, which is reset after each step so the next wait starts from zero. Holding the last
 * frame for 100 frames spawns MainMenu and destroys this object.
 */
using UnityEngine;

public class animScript : MonoBehaviour {
	 
	private Animator anim;
	private SpriteRenderer sp;
	 
	private int waitFrames = 0;

	AudioSource sound;
	
	
	// Use this for initialization
	void Start () {
		
		anim = GetComponent<Animator>();		sp = GetComponent<SpriteRenderer>();
		sound = gameObject.AddComponent<AudioSource>();
		
		sound.loop = true;
		sound.clip = Resources.Load<AudioClip>("sound/1) Rabot on road side");
		 
		sound.Play ();
	}
	
	// Update is called once per frame
	void Update () {
		// Checking s as well as the sprite name makes each step fire once even though the sprite
		// stays shown for many frames.
		if (sp.sprite.name == "story8 - Copy (2)" && anim.GetInteger("s") == 0) {
			anim.SetInteger("s",1);
			sound.clip = Resources.Load<AudioClip>("sound/6) Friends sad voices");
			sound.volume = .5f;
			 
			sound.Play ();
		}
		// waitFrames counts frames, not seconds, so the 50 and 100 frame waits depend on frame rate.
		if (sp.sprite.name == "story8-3" && anim.GetInteger("s") == 1&& waitFrames==50) {
			anim.SetInteger("s",2);
			 
			sound.clip = Resources.Load<AudioClip>("sound/7) Planning");
			sound.volume = 0.3f;
			 
			sound.Play ();
			waitFrames=0;
			 
		}
		else if(sp.sprite.name == "story8-3" && anim.GetInteger("s") == 1)
		{
			waitFrames=waitFrames+1;
		}
		if (sp.sprite.name == "story11" && anim.GetInteger("s") == 2 && waitFrames==100) {
			anim.SetInteger("s",3);
			sound.clip = Resources.Load<AudioClip>("sound/8) Vehicle");
			 
			sound.Play ();
			
			
			waitFrames=0;
			 
		}
		else if(sp.sprite.name == "story11" && anim.GetInteger("s") == 2)
		{
			waitFrames=waitFrames+1;
			 
		}
		if (sp.sprite.name == "story15" && anim.GetInteger("s") == 3&& waitFrames==100) {

			Instantiate(Resources.Load("MainMenu"));
			Destroy(gameObject);
			
			
 
		}
		else if(sp.sprite.name == "story15" && anim.GetInteger("s") == 3)
		{
			waitFrames=waitFrames+1;
			 
		}
		
	}
}
