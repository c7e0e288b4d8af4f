/*
 * Recomputes this object's scale every frame so its y scale is scaleOnRatio1.y times the screen's
 * width/height ratio.
 */
using UnityEngine;

public class GUIAspectRatioScale : MonoBehaviour
{
	private Transform myTrans;
	private float widthHeightRatio;
	
	public Vector2 scaleOnRatio1 = new Vector2(0.1f, 0.1f);
	
	private void Start()
	{
		SetScale ();
	}
	
	private void SetScale ()
	{
		myTrans = transform;
		widthHeightRatio = (float)Screen.width / Screen.height;
		// At 1920x1080 the ratio is about 1.78, so a y of 0.1 becomes about 0.178.
		myTrans.localScale = new Vector3(scaleOnRatio1.x, widthHeightRatio * scaleOnRatio1.y, 1.0f);

	}
	
	void Update()
	{
		SetScale();
	}
}
