using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("engine")]
public class StartTests
{
	public StartTests() { Engine.Fresh(); }

	[Fact]
	public void TheStartLoadsTheLoadingSceneAndAnswersCommands()
	{
		Host.Program.Start();
		Assert.Equal("Loading", SceneManager.GetActiveScene().name);
		Assert.NotNull(Object.FindObjectOfType<EventManager>());
		Assert.StartsWith("scene Loading", Host.Program.Command("show"));
		Assert.StartsWith("unknown command", Host.Program.Command("jump"));
	}
}
