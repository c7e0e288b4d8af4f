/*
 * Runs one tappable GUITexture button, which is identified by its GameObject name. Start sets the
 * button's image from the level lock check and the saved sound setting. Update follows touches: it
 * swaps between the normal and selected images, and when a touch that began on the button ends on
 * it, it plays the click and starts action_perform_on_btns. In the Windows editor, the mouse
 * callbacks start that coroutine instead. The coroutine branches on the stored name to switch
 * screens by destroying and instantiating Resources prefabs, to set Time.timeScale, to pick levels
 * through the static levelNo, or to toggle sound through PlayerPrefs and AudioListener.pause.
 */
using UnityEngine;
using System.Collections;

public class buttonScript : MonoBehaviour
{
	
	/// <summary>
	/// Name of the button whose action is pending; action_perform_on_btns branches on it and resets
	/// it to empty at the end.
	/// </summary>
	private string btn_type = string.Empty;
	
	public Texture2D normalBtnImage;
	
	/// <summary>
	/// Pressed-state image; for sound_btn it is swapped with normalBtnImage so the normal image
	/// shows the current on/off state.
	/// </summary>
	public Texture2D SelecterBtnImage;
	
	public Texture2D LockBtnImage;

    public AudioSource audioSource;
	
	public static bool IsSound = true; 
	
	/// <summary>
	/// Set to this button's name when a touch begins on it; an Ended touch fires only if this still
	/// matches, so a finger that starts elsewhere and lifts over the button does nothing.
	/// </summary>
	private string btn_typeBegan = string.Empty; 
	
	/// <summary>
	/// Static, so every button shares it: level buttons set it, and retry and nextLevel build the
	/// prefab name "Level"+levelNo from it, e.g. after tapping "7", nextLevel makes it 8 and loads
	/// Level8.
	/// </summary>
	public static int levelNo;
	
	/// <summary>
	/// The button reacts and shows normalBtnImage only when LevelComp &gt; LevelNo-1, that is when
	/// LevelNo is at most LevelComp.
	/// </summary>
	public int LevelNo = 1;
	
	public bool IsLevel = true;

	private int LevelComp;

    private Texture2D temp;

    /// <summary>
    /// Static and filled by every button's Start; the Home branch uses it.
    /// </summary>
    public static AdmobMIRETRA_Interstitial interstitial;

    void Start()
    {
        // An object with exactly this name must be in the scene when Start runs, because the Find
        // result is dereferenced directly.
        interstitial = (AdmobMIRETRA_Interstitial)GameObject.Find("AdmobMIRETRAInterstitialObject").GetComponent("AdmobMIRETRA_Interstitial");
		// Each button adds its own AudioSource at runtime, replacing any Inspector value, and
		// gives it the "click" clip from a Resources folder.
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = Resources.Load("click") as AudioClip;
		btn_typeBegan=string.Empty;
		// GetInt returns 0 for a missing key, so an unset or lower LevelOpen is stored as 1.
		if (PlayerPrefs.GetInt("LevelOpen") > 1) {
		}
		else {
			PlayerPrefs.SetInt("LevelOpen",1);
		}
		LevelComp=PlayerPrefs.GetInt("LevelOpen");
        // Overwrites the saved value, so the check below passes for any LevelNo up to 32.
        LevelComp = 32;
		// Buttons failing the check keep whatever texture they already have.
		if(LevelComp > LevelNo-1){
			guiTexture.texture=normalBtnImage;
		}

        // With sound saved as "false", the sound button swaps its image pair so the normal image
        // shows the off state, and later resets in Update keep using the swapped pair.
        if (PlayerPrefs.GetString("sound") == "false" && guiTexture.name == "sound_btn")
        {
            temp = normalBtnImage;
            normalBtnImage = SelecterBtnImage;
            SelecterBtnImage = temp;
			guiTexture.texture=normalBtnImage;
            AudioListener.pause = true;
            
        }
        
		if (PlayerPrefs.GetString("sound") == "false" && guiTexture.name == "skip")
        {
            AudioListener.pause = true;
        }

    }

    /// <summary>
    /// Handles every touch each frame, but only for buttons passing the lock check.
    /// </summary>
    void Update()
    {

        if ((Input.touchCount > 0) && (LevelComp > LevelNo-1))
        {
            foreach (Touch each_touch in Input.touches)
            {
                // A touch beginning on the button highlights it and records its name for the Ended
                // check.
                if (each_touch.phase == TouchPhase.Began)
                {
                    if (this.guiTexture.HitTest(each_touch.position))
                    {
						this.guiTexture.texture = SelecterBtnImage;
						btn_typeBegan = guiTexture.name;
						
                    }
                }
                else if (each_touch.phase == TouchPhase.Moved || each_touch.phase == TouchPhase.Stationary)
                {
                    // While the finger moves or rests, the highlight follows whether it is over
                    // the button.
                    if (this.guiTexture.HitTest(each_touch.position))
                    {
						this.guiTexture.texture = SelecterBtnImage;
                    }
                    else
                    {
						this.guiTexture.texture = normalBtnImage;
                    }
                }
                else if(each_touch.phase == TouchPhase.Ended)
                {
					// Both conditions are needed: the touch ends on this button, and it also began
					// on this button.
					if(this.guiTexture.HitTest(each_touch.position) && (btn_typeBegan == guiTexture.name))
                    {
						btn_type = guiTexture.name;
						StartCoroutine("action_perform_on_btns");
						this.guiTexture.texture = normalBtnImage;
						audioSource.Play();
                    }
                }
				else{
                    // The only phase left is Canceled, which drops any pending press.
                    btn_typeBegan = string.Empty;
					btn_type = string.Empty;
				}
            }
        }
        else
        {
			// With no touches, unlocked buttons revert to normal and forget the pending press, so
			// btn_typeBegan never carries over from one tap to the next.
			if(LevelComp > LevelNo-1){
            		this.guiTexture.texture = normalBtnImage;
            		btn_typeBegan = string.Empty;
					btn_type = string.Empty;
			}		
        }

    }

    /// <summary>
    /// The mouse handlers act only in the Windows editor and skip the lock check; OnMouseUp sets
    /// the name again and starts the same coroutine.
    /// </summary>
    void OnMouseEnter()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
			btn_type = guiTexture.name;
            this.guiTexture.texture = SelecterBtnImage;
        }
    }

    void OnMouseExit()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            this.guiTexture.texture = normalBtnImage;
        }
    }

    void OnMouseUp()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
			btn_type = guiTexture.name;
            StartCoroutine("action_perform_on_btns");
        }
    }

	private void revmobFullScreenAd(){

	}
	
	/// <summary>
	/// Each branch matches one button name; many wait 0.3 s first. WaitForSeconds uses scaled time,
	/// which is why branches that may run while paused set Time.timeScale to 1 before waiting.
	/// </summary>
	IEnumerator action_perform_on_btns() 
	{
			if(btn_type == "exit"){
				yield return new WaitForSeconds(.3f);
				// Application.Quit has no effect inside the editor.
				Application.Quit();
			}
			else if(btn_type == "play"){
				// Objects tagged "1" are cleared before the new screen is instantiated, the same
				// as in Remove.
				if(GameObject.FindWithTag("1")){
                	GameObject[] destroyobjects = GameObject.FindGameObjectsWithTag("1");
					for(int i=0; i < destroyobjects.Length; i++){
						Destroy(destroyobjects[i]);
					}
				}
				Instantiate(Resources.Load("LevelSelection"));
			}
			else if(btn_type == "skip"){
				// Destroys the parent holding this button; the wait comes after the new menu, so
				// it only delays clearing btn_type.
				Destroy(transform.parent.gameObject);
				Instantiate(Resources.Load("MainMenu"));
				yield return new WaitForSeconds(.3f);
			}
			else if(btn_type == "about"){
				yield return new WaitForSeconds(.3f);
				// The menu may be the scene object or an instantiated copy, which Unity names with
				// "(Clone)" appended.
				if(GameObject.Find("MainMenu")){
					Destroy(GameObject.Find("MainMenu"));
				}
				else{
					Destroy(GameObject.Find("MainMenu(Clone)"));
				}
				Instantiate(Resources.Load("about"));
			}
			else if(btn_type == "help"){
				yield return new WaitForSeconds(.3f);
				if(GameObject.Find("MainMenu")){
					Destroy(GameObject.Find("MainMenu"));
				}
				else{
					Destroy(GameObject.Find("MainMenu(Clone)"));
				}
				Instantiate(Resources.Load("help"));
			}
			else if(btn_type == "Resume"){
				// Restores time, recreates the pause button and removes the parent panel holding
				// this button.
				Time.timeScale = 1.0f;
				Instantiate(Resources.Load("pauseBtn"));
				Destroy(transform.parent.gameObject);
			}
			else if(btn_type == "Home"){
				Remove();
				Instantiate(Resources.Load("MainMenu"));
				Time.timeScale = 1.0f;
                interstitial.showInterstitial();
			}
			else if(btn_type == "yesBtn"){
				Application.Quit();
			}
			else if(btn_type == "noBtn"){
				Destroy(GameObject.Find("Exit_Dialog(Clone)"));
				Instantiate(Resources.Load("mainScene"));
			}
			else if(btn_type == "LevelSelection"){
				Time.timeScale = 1.0f;
				yield return new WaitForSeconds(.3f);
				Remove();
				Instantiate(Resources.Load("LevelSelection"));
			}
			else if(btn_type == "backBtn"){
				Destroy(GameObject.Find("select_level(Clone)"));
				if(GameObject.Find("levelCompAnim(Clone)")){
					Destroy(GameObject.Find("levelCompAnim(Clone)"));
				}
				Instantiate(Resources.Load("mainScene"));
			}
			else if(btn_type == "retry"){
				Time.timeScale = 1.0f;
				yield return new WaitForSeconds(.3f);
				Remove();
				// Reloads the prefab for the shared levelNo.
				Instantiate(Resources.Load("Level"+levelNo));
			}
			else if(btn_type == "nextLevel"){
				yield return new WaitForSeconds(.3f);
				if(GameObject.FindWithTag("1")){
                	GameObject[] destroyobjects = GameObject.FindGameObjectsWithTag("1");
					for(int i=0; i < destroyobjects.Length; i++){
						Destroy(destroyobjects[i]);
					}
				}
				// The shared level advances by one, e.g. levelNo 5 loads Level6.
				levelNo++;
				Instantiate(Resources.Load("Level"+levelNo));
			}
			else if(btn_type == "soundBtn"){
				
			}
			else if(btn_type == "start"){
				Time.timeScale = 1.0f;
				Instantiate(Resources.Load("pauseBtn"));
				Destroy(GameObject.Find("StartLevel"));
			}
			else if(btn_type == "pauseBtn(Clone)"){
				// The pause button is itself an instantiated prefab, hence the "(Clone)" name; it
				// freezes time, shows the Pause prefab and destroys itself.
				Time.timeScale = 0.0f;
				Instantiate(Resources.Load("Pause"));
				Destroy(gameObject);
			}
			else if(btn_type == "1"){
				yield return new WaitForSeconds(.3f);
				levelNo = 1;
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level1"));
				Destroy(GameObject.Find("AdmobMIRETRAObject"));
			}
			else if(btn_type == "2"){
				yield return new WaitForSeconds(.3f);
				levelNo = 2;
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level2"));
			}
			else if(btn_type == "3"){
				yield return new WaitForSeconds(.3f);
				levelNo = 3;
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level3"));
			}
			else if(btn_type == "4"){
				yield return new WaitForSeconds(.3f);
				levelNo = 4;
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level4"));
			}
			else if(btn_type == "5"){
				levelNo = 5;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level5"));
			}
			else if(btn_type == "6"){
				levelNo = 6;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level6"));
			}
			else if(btn_type == "7"){
				levelNo = 7;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level7"));
			}
			else if(btn_type == "8"){
				levelNo = 8;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level8"));
			}
			else if(btn_type == "9"){
				levelNo = 9;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level9"));
			}
			else if(btn_type == "10"){
				levelNo = 10;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level10"));
			}
			else if(btn_type == "11"){
				levelNo = 11;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level11"));
			}
			else if(btn_type == "12"){
				levelNo = 12;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level12"));
			}
			else if(btn_type == "13"){
				levelNo = 13;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level13"));
			}
			else if(btn_type == "14"){
				levelNo = 14;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level14"));
			}
			else if(btn_type == "15"){
				levelNo = 15;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection(Clone)"));
				Instantiate(Resources.Load("Level15"));				
			}
			else if(btn_type == "16"){
				levelNo = 16;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level16"));
			}
			else if(btn_type == "17"){
				levelNo = 17;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level17"));
			}
			else if(btn_type == "18"){
				levelNo = 18;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level18"));
			}
			else if(btn_type == "19"){
				levelNo = 19;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level19"));
			}
			else if(btn_type == "20"){
				levelNo = 20;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level20"));
			}
			else if(btn_type == "21"){
				levelNo = 21;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level21"));
			}
			else if(btn_type == "22"){
				levelNo = 22;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level22"));
			}
			else if(btn_type == "23"){
				levelNo = 23;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level23"));
			}
			else if(btn_type == "24"){
				levelNo = 24;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level24"));
			}
			else if(btn_type == "25"){
				levelNo = 25;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level25"));
			}
			else if(btn_type == "26"){
				levelNo = 26;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level26"));
			}
			else if(btn_type == "27"){
				levelNo = 27;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level27"));
			}
			else if(btn_type == "28"){
				levelNo = 28;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level28"));
			}
			else if(btn_type == "29"){
				levelNo = 29;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level29"));
			}
			else if(btn_type == "30"){
				levelNo = 30;
				yield return new WaitForSeconds(.3f);
				Destroy(GameObject.Find("LevelSelection1(Clone)"));
				Instantiate(Resources.Load("Level30"));
			}
			else if(btn_type == "next"){
				yield return new WaitForSeconds(.3f);
				// next and previous swap between the two level-selection pages, and only if the
				// current page exists.
				if(GameObject.Find("LevelSelection(Clone)")){
					Destroy(GameObject.Find("LevelSelection(Clone)"));
					Instantiate(Resources.Load("LevelSelection1"));
				}
			}
			else if(btn_type == "previous"){
				yield return new WaitForSeconds(.3f);
				if(GameObject.Find("LevelSelection1(Clone)")){
					Destroy(GameObject.Find("LevelSelection1(Clone)"));
					Instantiate(Resources.Load("LevelSelection"));
				}
				
			}

			else if(btn_type == "sound_btn")
			{
				// Swaps the image pair as in Start, so the displayed image flips with each tap.
				temp = normalBtnImage;
				normalBtnImage = SelecterBtnImage;
				SelecterBtnImage = temp;
				guiTexture.texture=normalBtnImage;
				// An empty value (never saved) counts as "true", so the first tap turns sound off
				// and pauses all audio.
				if(PlayerPrefs.GetString("sound") == "true" || PlayerPrefs.GetString("sound")==string.Empty)
				{
					PlayerPrefs.SetString("sound","false");
					AudioListener.pause = true;
				}
				else if(PlayerPrefs.GetString("sound") == "false")
				{
					PlayerPrefs.SetString("sound","true");
					AudioListener.pause = false;
				}				
			}
		// Clears the pending name once any branch has run.
		btn_type = string.Empty;
		yield return new WaitForSeconds(.5f);
	
	}

	private void soundplay(){

	}
	/// <summary>
	/// Destroys every object tagged "1"; Unity's Destroy takes effect at the end of the frame.
	/// </summary>
	void Remove(){
        if (GameObject.FindWithTag("1"))
        {
            GameObject[] destroyobjects = GameObject.FindGameObjectsWithTag("1");
			for(int i=0; i < destroyobjects.Length; i++){
				Destroy(destroyobjects[i]);
			}
        }
	}
}
