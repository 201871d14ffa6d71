using UnityEngine;

public class TouchableObject : MonoBehaviour
{
}
