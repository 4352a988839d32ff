using Xunit;

public class GameInitializeSequenceTests
{
	[Fact]
	public void Placeholder() { Assert.True(true); }
}
