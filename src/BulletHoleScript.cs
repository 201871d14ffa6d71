/*
 * Gives a bullet-hole sprite its look when it starts. It uses the colour set paired with the blood
 * option chosen in GameModel, and removes the hole when no pair matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletHoleScript : MonoBehaviour
{
    public tk2dSprite mySprite;
    public List<BulletHoleBloodColorPair> pairs;

    void Start()
    {
        BulletHoleBloodColorPair pairToUse = null;
        foreach (BulletHoleBloodColorPair pair in pairs)
        {
            if (pair.bloodID == Singleton<GameModel>.instance.optionBloodID)
            {
                pairToUse = pair;
                break;
            }
        }

        if (pairToUse == null)
        {
            Destroy(gameObject);
            return;
        }

        // One colour is picked at random from the pair, and the scale is uniform between 0.6 and
        // 1.
        mySprite.color = pairToUse.holeColors[Random.Range(0, pairToUse.holeColors.Length)];
        mySprite.scale = Random.Range(.6f, 1f) * Vector3.one;
    }

    [System.Serializable]
    public class BulletHoleBloodColorPair
    {
        public BloodID bloodID;
        public Color[] holeColors = new Color[1] { Color.white };
    }
}
