public static class GHConst
{
	public const string TAG_WALL = "Wall";
	// At most this many of a level's hearts and diamonds are dropped as pickups; the rest goes
	// straight to the account.
	public const int MAX_DROPPED_HEART_COUNT = 3;
	public const int MAX_DROPPED_DIAMOND_COUNT = 3;
	public const int STARTER_PACK_AVAILABLE_HOURS = 48;
}
