/*
 * Turns a screen-space direction into a normalized world direction. It offsets the camera's
 * projected screen point, converts that point back to world space, levels it to the camera's
 * height, and takes the difference from the camera position.
 */
using UnityEngine;

public class WorldDirection
{
	public static Vector3 getWorldDirection(int i)
    {
		Vector3 v = Vector3.zero;
		Vector3 cameraPos = Vector3.zero;
		cameraPos = Camera.main.transform.position;
      var v1=  Camera.main.WorldToScreenPoint(cameraPos);
        // 0 is screen right, 1 is left, 2 is up and 3 is down, each as a one-pixel offset; any
        // other value applies no offset.
        switch (i)
        {
			case 0:

				v1.x = v1.x + 1;
				break;

			case 1:

				v1.x = v1.x - 1;
				break;
			case 2:

				v1.y = v1.y + 1;
				break;
			case 3:

				v1.y = v1.y - 1;
				break;
		}

		

		v1 = Camera.main.ScreenToWorldPoint(v1);
		v1.y = cameraPos.y;
		v = (v1 - cameraPos).normalized;
	
		return v;
    }
	public static Vector3 getWorldDirection(Vector2 v)
    {

		Vector3 v1 = Vector3.zero;
		Vector3 cameraPos = Vector3.zero;
		cameraPos = Camera.main.transform.position;
		cameraPos.y = 0;
		var v2 = Camera.main.WorldToScreenPoint(cameraPos);
		// The stick vector is normalized and scaled to a 10-pixel offset, so only its direction
		// matters, not how far it is pushed.
		v2.x = v2.x + v.normalized.x*10;
		v2.y = v2.y + v.normalized.y*10;
		v1 = Camera.main.ScreenToWorldPoint(v2);
		v1.y = cameraPos.y;

		Vector3 worldDirection = (v1 - cameraPos).normalized;
		return worldDirection;



	}
}
