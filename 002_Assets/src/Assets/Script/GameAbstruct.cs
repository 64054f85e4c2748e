/*
 * Raycasts from a camera through a screen point and returns the hit collider's GameObject, or
 * null.
 */
using UnityEngine;

public class GameAbstruct : MonoBehaviour
{

	public GameObject GetRaycastObj(Camera c, Vector2 pos)
	{
		RaycastHit hit = new RaycastHit();
		var ray = c.ScreenPointToRay(pos);
		if (Physics.Raycast(ray, out hit))
		{
			return hit.collider.gameObject;
		}
		return null;
	}

}
