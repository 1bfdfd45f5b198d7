using Xunit;

public class SmokeTests : MenuTest
{
	[Fact]
	public void MenuStarts()
	{
		StartMenu();
		Assert.Contains("Coins: \"0\"", Run("show TopBar"));
	}
}
