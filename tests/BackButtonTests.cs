/*
 * Checks that the back-button plugin requests exactly one ad on its first frame, and asks the
 * application to quit only once Escape is released, not while it is held down.
 */
using StartApp;
using UnityEngine;
using Xunit;

public class BackButtonTests : Scene
{
	[Fact]
	public void LoadsAnAdAtStartAndQuitsWhenEscapeIsReleasedWithNoAdToHandleIt ()
	{
		int requests = StartAppWrapper.adRequests;
		Host.Spawn<StartAppBackPlugin>();
		Host.Frame();
		Assert.Equal(requests + 1, StartAppWrapper.adRequests);
		Host.PressKey(KeyCode.Escape);
		Host.Run(0.5f);
		Assert.False(Host.QuitRequested);
		Host.ReleaseKey(KeyCode.Escape);
		Host.Frame();
		Assert.True(Host.QuitRequested);
	}
}
