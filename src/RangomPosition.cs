/*
 * Picks random spawn points with whole-unit x and z, tests each by dropping a sphere from height
 * 50 over 51 units, and returns the accepted point at y 0. Both overloads keep sampling until a
 * point passes.
 */
using UnityEngine;

public class RangomPosition  
{
	public static Vector3 getRandomPosition(float xLength, float zLength)
    {
		Vector3 pos = Vector3.zero;
		while(true)
        {

			var x =Random.Range(-xLength / 2, xLength / 2);
			
			var z = Random.Range(-zLength / 2, zLength / 2);
			pos.x = x;
			pos.z = z;
			pos.y = 50;
			// Casting to int truncates toward zero: with a length of 95 the range is -47.5 to
			// 47.5, so 12.8 becomes 12 and -3.6 becomes -3.
			pos.x = (int)pos.x;
			pos.z = (int)pos.z;
			RaycastHit hitInfo;
			// A point is accepted only when a radius-1 sphere hits something whose hit point is at
			// height 0.01 or lower.
			if (Physics.SphereCast(pos, 1, -Vector3.up, out hitInfo, 51))
			{

				if (!Physics.SphereCast(pos, 1, -Vector3.up, out hitInfo, 51) || !(hitInfo.point.y > 0.01f))
				{
					break;
				}
			}
		}
		pos.y = 0;

	
		return pos;
	}

	public static Vector3 getRandomPosition(float xLength, float zLenght,float tankRadius, float Radius)
    {
		Vector3 pos = Vector3.zero;
		while(true)
        {

			var x = Random.Range(-xLength / 2, xLength / 2);
			
			var z = Random.Range(-zLenght / 2, zLenght / 2);
			pos.x = x;
			pos.z = z;
			pos.y = 50;
			pos.x = (int)pos.x;
			pos.z = (int)pos.z;
			RaycastHit hitInfo;
			// A point is accepted at once if a sphere of radius Radius hits nothing; otherwise a
			// tankRadius sphere must hit at height 0.01 or lower.
			if (!Physics.SphereCast(pos, Radius, -Vector3.up, out hitInfo , 51))
			{
				break;
			}
			if (Physics.SphereCast(pos, tankRadius, -Vector3.up, out hitInfo, 51))
			{

				if (!Physics.SphereCast(pos, tankRadius, -Vector3.up, out hitInfo, 51) || !(hitInfo.point.y>0.01f))
				{
					break;
				}
			}
		}
		pos.y = 0;

		return pos;

	}

}
