/*
 * Spawns traffic on up to five lanes, judges the mission and shows the result. Start resets the
 * shared exploy state, pauses time and marks lanes at or beyond roadRows as finished. Each Update
 * spawns a car from a lane's own prefab-number range when its schedule is due, and counts spawns
 * made while exploy.exploded is true; a lane finishes when that count reaches addSevenCar. Two
 * seconds after every lane finishes, an interstitial is shown and LevelComplete or LevelFail is
 * created, depending on whether exploy.MISSION_CAR_DESTROY_COUNT reached MissionDestroyCar.
 */
using UnityEngine;

public class GameControler : MonoBehaviour {

	public string showText;
	public int MissionDestroyCar;
	/// <summary>
	/// Copied from car in Start, so other scripts can read the mission car's prefab name
	/// statically.
	/// </summary>
	public static string MISSION_CAR = string.Empty;
	public string car;
	public int roadRows;

	public int Start1;
	public int End1 = 9;
	public Vector3 Position1;
	public Vector2 Velocity1;
	public float Rotation1;
	public float CarDistance1 = .5f;

	public int Start2;
	public int End2 = 9;
	public Vector3 Position2;
	public Vector2 Velocity2;
	public float Rotation2;
	public float CarDistance2 = .5f;

	public int Start3;
	public int End3 = 9;
	public Vector3 Position3;
	public Vector2 Velocity3;
	public float Rotation3;
	public float CarDistance3 = .5f;

	public int Start4;
	public int End4 =9;
	public Vector3 Position4;
	public Vector2 Velocity4;
	public float Rotation4;
	public float CarDistance4 = .5f;

	public int Start5;
	public int End5 = 9;
	public Vector3 Position5;
	public Vector2 Velocity5;
	public float Rotation5;
	public float CarDistance5 = .5f;

	private GameObject go;
	private int NoCarAdd1;
	private int NoCarAdd2;
	private int NoCarAdd3;
	private int NoCarAdd4;
	private int NoCarAdd5;

	/// <summary>
	/// Cap on the spawns counted per lane after an explosion; reaching it marks that lane finished.
	/// </summary>
	private int addSevenCar = 7;
	public static int carCount;
	public int level = 3;
	private float nextTime1 = 1f;
	private float nextTime2 = 1f;
	private float nextTime3 = 1f;
	private float nextTime4 = 1f;
	private float nextTime5 = 1f;

	private float ResultDialog;
	private bool[] timeUp = new bool[5];
	
	// Use this for initialization
	void Start () {
		exploy.MISSION_CAR_DESTROY_COUNT = 0;
		ResultDialog = 100000f;
		nextTime1= Time.time;
		nextTime2= Time.time;
		nextTime3= Time.time;
		nextTime4= Time.time;
		nextTime5= Time.time;
		MISSION_CAR = car;
		exploy.exploded = false;
		// Time.time stops advancing while timeScale is 0, so nothing spawns and no result fires
		// until it is set back to 1, for example by Escape below.
		Time.timeScale = 0f;
		// With roadRows 3, lanes 3 and 4 start finished, so only lanes 0 to 2 must complete.
		for (int i = roadRows; i < 5; i++ ) {
			timeUp[i] = true;		
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Clearing the flags makes this run once, since finished lanes fail their NoCarAdd <
		// addSevenCar check and never set them again.
		if (timeUp[0] && timeUp[1] && timeUp[2] && timeUp[3] && timeUp[4]) {
			timeUp[0] = false;
			timeUp[1] = false;
			timeUp[2] = false;
			timeUp[3] = false;
			timeUp[4] = false;
			ResultDialog = Time.time+ 2f;
		}

		if (Time.time > ResultDialog) {
			if (exploy.MISSION_CAR_DESTROY_COUNT >= MissionDestroyCar) {
				buttonScript.interstitial.showInterstitial();
				Instantiate(Resources.Load("LevelComplete"));
			} else {
				buttonScript.interstitial.showInterstitial();
				Instantiate(Resources.Load("LevelFail"));
			}
			ResultDialog = Time.time+1000000f;
		}

		if (Input.GetKeyDown(KeyCode.Escape)) {
			Time.timeScale = 1f;
		}
		if (roadRows > 0) {
			// Integer Random.Range excludes the max, so Start1 0 and End1 9 load car0 to car8;
			// when both are equal it returns that value.
			if (roadRows > 0 && Time.time > nextTime1 && NoCarAdd1 < addSevenCar) {
				// An even draw from 1 to 99, or a mission name that is empty, car36 or lacks
				// "car", gives a random car; otherwise an odd second draw also does, so the
				// mission car appears on roughly a quarter of spawns.
				if (Random.Range (1, 100) % 2 == 0 || car == null || car == string.Empty || car == "car36" || !car.Contains ("car")) {
					go = Instantiate (Resources.Load ("car" + Random.Range (Start1, End1)), Position1, Quaternion.identity) as GameObject;
					go.rigidbody2D.velocity = Velocity1;
					go.transform.eulerAngles = new Vector3 (0, 0, Rotation1);
					// The next spawn is scheduled from the previous due time, not the current
					// time, so after a lag several due spawns follow one per frame.
					nextTime1 = CarDistance1 + nextTime1;
				} else if (Random.Range (1, 100) % 2 == 1) {
					go = Instantiate (Resources.Load ("car" + Random.Range (Start1, End1)), Position1, Quaternion.identity) as GameObject;
					go.rigidbody2D.velocity = Velocity1;
					go.transform.eulerAngles = new Vector3 (0, 0, Rotation1);
					nextTime1 = CarDistance1 + nextTime1;
				} else if (Resources.Load (car)) {
					go = Instantiate (Resources.Load (car), Position1, Quaternion.identity) as GameObject;
					go.rigidbody2D.velocity = Velocity1;
					go.transform.eulerAngles = new Vector3 (0, 0, Rotation1);
					nextTime1 = CarDistance1 + nextTime1;
				}
				if (exploy.exploded) {
					NoCarAdd1++;
					// A lane whose range is car36 alone finishes after three counted spawns
					// instead of seven.
					if (NoCarAdd1 == 3 && Start1 == 36 && End1 == 36) {
						NoCarAdd1 = addSevenCar;
					}
				}
				if (NoCarAdd1 == addSevenCar) {
					timeUp [0] = true;
				}
			}
		}

		if (roadRows > 1) {
			if (roadRows > 1 && Time.time > nextTime2 && NoCarAdd2 < addSevenCar) {
				go = Instantiate (Resources.Load ("car" + Random.Range (Start2, End2)), Position2, Quaternion.identity) as GameObject;
				go.rigidbody2D.velocity = Velocity2;
				go.transform.eulerAngles = new Vector3 (0, 0, Rotation2);
				nextTime2 = CarDistance2 + nextTime2;
				if (exploy.exploded) {
					NoCarAdd2++;
					if (NoCarAdd2 == 3 && Start2 == 36 && End2 == 36) {
						NoCarAdd2 = addSevenCar;
					}
				}
				if (NoCarAdd2 == addSevenCar) {
					timeUp [1] = true;
				}
			}
		}

		if (roadRows > 2) {
			if (roadRows > 2 && Time.time > nextTime3 && NoCarAdd3 < addSevenCar) {
				go = Instantiate (Resources.Load ("car" + Random.Range (Start3, End3)), Position3, Quaternion.identity) as GameObject;
				go.rigidbody2D.velocity = Velocity3;
				go.transform.eulerAngles = new Vector3 (0, 0, Rotation3);
				nextTime3 = CarDistance3 + nextTime3;
				if (exploy.exploded) {
					NoCarAdd3++;
					if (NoCarAdd3 == 3 && Start3 == 36 && End3 == 36) {
						NoCarAdd3 = addSevenCar;
					}
				}
				if (NoCarAdd3 == addSevenCar) {
					timeUp [2] = true;
				}
			}
		}

		if (roadRows > 3) {
			if (roadRows > 3 && Time.time > nextTime4 && NoCarAdd4 < addSevenCar) {
				go = Instantiate (Resources.Load ("car" + Random.Range (Start4, End4)), Position4, Quaternion.identity) as GameObject;
				go.rigidbody2D.velocity = Velocity4;
				go.transform.eulerAngles = new Vector3 (0, 0, Rotation4);
				nextTime4 = CarDistance4 + nextTime4;
				if (exploy.exploded) {
					NoCarAdd4++;
					if (NoCarAdd4 == 3 && Start4 == 36 && End4 == 36) {
						NoCarAdd4 = addSevenCar;
					}
				}
				if (NoCarAdd4 == addSevenCar) {
					timeUp [3] = true;
				}
			}
		}

		if (roadRows > 4) {
			if (roadRows > 4 && Time.time > nextTime5 && NoCarAdd5 < addSevenCar) {
				go = Instantiate (Resources.Load ("car" + Random.Range (Start5, End5)), Position5, Quaternion.identity) as GameObject;
				go.rigidbody2D.velocity = Velocity5;
				go.transform.eulerAngles = new Vector3 (0, 0, Rotation5);
				nextTime5 = CarDistance5 + nextTime5;
				if (exploy.exploded) {
					NoCarAdd5++;
					if (NoCarAdd5 == 3 && Start5 == 36 && End5 == 36) {
						NoCarAdd5 = addSevenCar;
					}
				}
				if (NoCarAdd5 == addSevenCar) {
					timeUp [4] = true;
				}
			}
		}
	}
}
