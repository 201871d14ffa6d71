using UnityEngine;

public class GunWeaponManager : MonoBehaviour
{
	public GameObject bulletPrefab;
	public float coolDownInitialAutoFire = 0.5f;
	public float coolDownAutoFire = 0.2f;
	protected float autoFireTimer;

	protected virtual void Awake()
	{
		autoFireTimer = coolDownInitialAutoFire;
	}

	/// <summary>
	/// Fires on Began; held, fires again after coolDownInitialAutoFire and then every
	/// coolDownAutoFire.
	/// </summary>
	public virtual void TouchAction(TouchableObject touchedObject, int touchIndex, TouchType touchType, Vector3 position)
	{
		if(touchType == TouchType.Began)
		{
			Fire(position);
			autoFireTimer = coolDownInitialAutoFire;
		}
		else if(touchType == TouchType.Moved)
		{
			autoFireTimer -= Time.deltaTime;
			if(autoFireTimer <= 0)
			{
				Fire(position);
				autoFireTimer += coolDownAutoFire;
			}
		}
	}

	protected void Fire(Vector3 position)
	{
		Instantiate(bulletPrefab, position, Quaternion.identity);
	}
}
