public class MultiplayerController : Singleton<MultiplayerController>
{
	public int playerCount = 1;

	public float GetMultiplayerNerfAmount()
	{
		return 1f / playerCount;
	}
}
