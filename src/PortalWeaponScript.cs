using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On the portal that the portal gun fires, beside PortalCollider; two live portals make a pair.
/// </summary>
public class PortalWeaponScript : MonoBehaviour
{
	private static List<PortalWeaponScript> livePortals = new List<PortalWeaponScript>();

	void Awake()
	{
		livePortals.RemoveAll(portal => portal == null);
		livePortals.Add(this);
	}

	public PortalWeaponScript GetOtherPortal()
	{
		foreach(PortalWeaponScript portal in livePortals)
		{
			if(portal != null && portal != this)
			{
				return portal;
			}
		}
		return null;
	}

	/// <summary>
	/// Puts the portal on the face of the wall nearest to it, within the wall's extent.
	/// </summary>
	public void LineUpWithWall(Vector3 wallSize, Vector3 wallPos)
	{
		Vector3 offset = transform.position - wallPos;
		float halfWidth = wallSize.x / 2f;
		float halfHeight = wallSize.y / 2f;
		if(System.Math.Abs(offset.x) / halfWidth >= System.Math.Abs(offset.y) / halfHeight)
		{
			offset.x = offset.x < 0 ? -halfWidth : halfWidth;
			offset.y = Mathf.Clamp(offset.y, -halfHeight, halfHeight);
		}
		else
		{
			offset.y = offset.y < 0 ? -halfHeight : halfHeight;
			offset.x = Mathf.Clamp(offset.x, -halfWidth, halfWidth);
		}
		transform.position = wallPos + offset;
	}

	public void BeforeDestroy()
	{
		livePortals.Remove(this);
		Destroy(gameObject);
	}
}
