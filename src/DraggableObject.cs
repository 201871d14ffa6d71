using UnityEngine;

public class DraggableObject : MonoBehaviour
{
}
