/*
 * Fits the camera viewport to a fixed aspect of 1.6666666 by letterboxing or pillarboxing it. On a
 * 4:3 screen, scaleheight is 1.333/1.667 = 0.8, so the rect gets a height of 0.8 and y = 0.1. On a
 * 16:9 screen, scaleheight is 1.0667, so the width is 0.9375 and x = 0.03125.
 */
using UnityEngine;

/*============================== must add this script into the camera==========================*/


public class changeCameraView : MonoBehaviour {

	void Start () {

		float targetaspect = 1.6666666f;
        float windowaspect = (float)Screen.width / Screen.height;
        float scaleheight = windowaspect / targetaspect;
        Camera camera = GetComponent<Camera>();
        if (scaleheight < 1.0f)
        {

            Rect rect = camera.rect;
            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            rect.y = (1.0f - scaleheight) / 2.0f;
            camera.rect = rect;
        }
        else {
            //Add pillarbox
            float scalewidth = 1.0f/ scaleheight;

            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;

            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;

            camera.rect = rect;
        }

	}

	void Update () {

	}
}
