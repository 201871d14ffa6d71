/*
 * Adds a charge-up to the gun weapon. While a touch is held, each chargeTime seconds of Moved
 * events lights the next object in charges, and a new press resets the count and hides them all.
 */
using UnityEngine;

public class PortalWeaponManager : GunWeaponManager {
	
	private float currentChargeTime;
	private int currentChargeCount;
	public float chargeTime = 0.5f;
	public GameObject[] charges = new GameObject[6];
	
	public AudioClip chargingSound;

	
	protected override void Awake()
	{
		base.Awake();
		
		currentChargeTime = chargeTime;
		currentChargeCount = 0;
		foreach(GameObject charge in charges){
			if(charge != null){
				charge.SetActive(false);
			}
		}
	}

	protected void Charge()
	{
		// The sound plays only when counting starts from zero, so once per cycle.
		if(currentChargeCount == 0)
		{
			AudioController.instance.PlayWeaponSound (chargingSound, gameObject, 1);
		}

		currentChargeCount++;
		// With 6 charges, calls 1 to 6 light entries 0 to 5; the seventh hides them all and resets
		// the count, so the next call plays the sound again.
		if(currentChargeCount <= charges.Length)
		{
			if(charges[currentChargeCount -1] != null)
			{
				charges[currentChargeCount-1].SetActive(true);
			}
		}
		else
		{
			currentChargeCount = 0;
			foreach(GameObject charge in charges){
				if(charge != null){
					charge.SetActive(false);
				}
			}
		}
	}

	override public void TouchAction(TouchableObject touchedObject, int touchIndex, TouchType touchType, Vector3 position)
	{
		base.TouchAction(touchedObject, touchIndex, touchType, position);
		if(touchType == TouchType.Began)
		{
			autoFireTimer = coolDownInitialAutoFire;
			
			currentChargeTime = chargeTime;
			currentChargeCount = 0;
			foreach(GameObject charge in charges){
				if(charge != null){
					charge.SetActive(false);
				}
			}
		}
		else if(touchType == TouchType.Moved)
		{
			currentChargeTime -= Time.deltaTime;
			if(currentChargeTime<=0)
			{
				Charge();
				// Adding rather than resetting keeps the overshoot: with a chargeTime of 0.5, a
				// frame ending at -0.02 leaves 0.48.
				currentChargeTime += chargeTime;
			}
		}
		else if(touchType == TouchType.Ended)
		{
		}

	}
}
