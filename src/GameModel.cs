public class GameModel : Singleton<GameModel>
{
	public BloodID optionBloodID;
	public bool gameLoaded;
}
