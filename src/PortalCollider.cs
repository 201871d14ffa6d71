/*
 * Decides what a portal projectile does on a collision. If it hits a wall with a BoxCollider while
 * the other portal is missing or at least 0.9 units from ps, the portal lines up with that wall,
 * its Rigidbody is frozen and its collider becomes a trigger. Any other hit turns the collider
 * into a trigger and calls BeforeDestroy.
 */
using UnityEngine;

public class PortalCollider : MonoBehaviour {

	public PortalWeaponScript ps;
	private Rigidbody rig;
	private BoxCollider box;

	// Use this for initialization
	void Start () {
		rig = GetComponent<Rigidbody>();
		box = GetComponent<BoxCollider>();
	}
	
	protected void OnCollisionEnter(Collision iCollision)
	{
		if(ps == null)
		{
			return;
		}

		if(iCollision.gameObject.tag == GHConst.TAG_WALL && iCollision.gameObject.GetComponent<BoxCollider>())
		{
			if(ps.GetOtherPortal() == null ||
				Vector3.Distance(ps.GetOtherPortal().transform.position, ps.transform.position) >= 0.9f)
			{
				Vector3 t_wallSize = iCollision.gameObject.GetComponent<BoxCollider>().size;
				Vector3 t_wallPos = iCollision.gameObject.transform.position;
				ps.LineUpWithWall(t_wallSize, t_wallPos);
				// Components are fetched again here in case a collision arrives before Start has
				// cached them.
				if(!rig)
				{
					rig = GetComponent<Rigidbody>();
				}
				if(rig)
				{
					rig.isKinematic = true;
				}
				if(!box)
				{
					box = GetComponent<BoxCollider>();
				}
				if(box)
				{
					box.isTrigger = true;
				}
			}
			else
			{
				if(!box)
				{
					box = GetComponent<BoxCollider>();
				}
				if(box)
				{
					box.isTrigger = true;
				}
				ps.BeforeDestroy();
			}
		}
		else
		{
			if(!box)
			{
				box = GetComponent<BoxCollider>();
			}
			if(box)
			{
				box.isTrigger = true;
			}
			ps.BeforeDestroy();
		}
	}

}
