// Stand-in for 2D Toolkit's sprite: a MonoBehaviour with the colour and scale the scripts set.
// Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
}
