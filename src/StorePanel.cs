using UnityEngine;

public class StorePanel : MonoBehaviour
{
	public TextMesh heartsPriceText;
}
