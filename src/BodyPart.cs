using UnityEngine;

public class BodyPart : MonoBehaviour
{
}
