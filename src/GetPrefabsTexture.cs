/*
 * Copies the sprite texture of the assigned txture object onto this object's GUITexture at start.
 */
using UnityEngine;

public class GetPrefabsTexture : MonoBehaviour {

	public GameObject txture;
		// Use this for initialization
	void Start () {
		SpriteRenderer sp = txture.GetComponent<SpriteRenderer>();
		guiTexture.texture = sp.sprite.texture;
	}
		
}
