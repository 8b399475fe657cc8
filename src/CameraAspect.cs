using UnityEngine;
public class CameraAspect : MonoBehaviour
{
	void Start()
	{
		// Fits the viewport to a 16:10 area centred in the window.
		float targetaspect = 1.6f; //(16, 10) for our background image.
		
		// determine the game window's current aspect ratio
		float windowaspect = (float)Screen.width / (float)Screen.height;
		
		// current viewport height should be scaled by this amount
		float scaleheight = windowaspect / targetaspect;
		
		// obtain camera component so we can modify its viewport
		Camera camera = GetComponent<Camera>();
		
		// if scaled height is less than current height, add letterbox
		if (scaleheight < 1.0f)
		{  
			Rect rect = camera.rect;
			
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			// Letterbox: on 16:9 the height scale is 1.778 / 1.6 = 1.11, so this branch is for
			// windows narrower than 16:10, e.g. 4:3 gives 0.833 height with 0.083 bars top and
			// bottom.
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera.rect = rect;
		}
		else // add pillarbox
		{
			float scalewidth = 1.0f / scaleheight;
			
			Rect rect = camera.rect;
			
			rect.width = scalewidth;
			rect.height = 1.0f;
			// Pillarbox: a 16:9 window gives width 0.9 with 0.05 bars each side.
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			
			camera.rect = rect;
		}
	}
}
