/*
 * On the first 2D collision this object receives, gives each assigned car object its configured
 * velocity. Later collisions do nothing because IsFirstTime is cleared first.
 */
using UnityEngine;

public class TraficControl : MonoBehaviour {
	
	
	
	public GameObject car1;
	public Vector2 car1Velocity;
	
	
	public GameObject car2;
	public Vector2 car2Velocity;
	
	
	public GameObject car3;
	public Vector2 car3Velocity;
	
	
	public GameObject car4;
 
	public Vector2 car4Velocity;
	
	public GameObject car5;
	
	public Vector2 car5Velocity;
	
	
	bool IsFirstTime = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		
		if(IsFirstTime)
		{
			IsFirstTime=false;
			// Unassigned car slots are skipped, so fewer than five cars can be wired up.
			if(car1!=null)
			{
				car1.rigidbody2D.velocity=car1Velocity;
			}
			if(car2!=null)
			{
				car2.rigidbody2D.velocity=car2Velocity;
			}
			if(car3!=null)
			{
				car3.rigidbody2D.velocity=car3Velocity;
			}
			if(car4!=null)
			{
				car4.rigidbody2D.velocity=car4Velocity;
			}
			if(car5!=null)
			{
				car5.rigidbody2D.velocity=car5Velocity;
			}
		}
		
		
	}
}
