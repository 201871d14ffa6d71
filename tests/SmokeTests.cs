using Xunit;

public class SmokeTests : EngineTest
{
	[Fact]
	public void Starts()
	{
		StartGame();
		Assert.Equal(1, (int)PlayerModel.instance.level);
	}
}
