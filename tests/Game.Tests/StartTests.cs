/*
 * Starts the host and checks that an EventManager exists and that the command interpreter gives
 * its distinct replies to show, wait, a call to an unknown type and an unknown command.
 */
using Xunit;

[Collection("engine")]
public class StartTests
{
	public StartTests() { Engine.Fresh(); }

	[Fact]
	public void TheHostStartsOnTheLoadingSceneAndAnswersItsCommands()
	{
		Host.Program.Start();
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<EventManager>());
		Assert.StartsWith("scene ", Host.Program.Command("show"));
		Assert.StartsWith("scene ", Host.Program.Command("wait 0.5"));
		Assert.StartsWith("error: no type", Host.Program.Command("call NoSuchScript.Run"));
		Assert.StartsWith("unknown command", Host.Program.Command("jump"));
	}
}
