/*
 * Checks the splash: the loading object appears a frame after 5.98 seconds, and a frame after 0.48
 * more seconds scene 1 loads with its shop.
 */
using UnityEngine;
using Xunit;

public class LogoTests : HostTest
{
	[Fact]
	public void Splash()
	{
		Load(0);
		GameObject loading = Find<Logo>().Loading;
		Assert.False(loading.activeSelf);
		Host.Run(5.98f);
		Assert.False(loading.activeSelf);
		Host.Frame();
		Assert.True(loading.activeSelf);
		Host.Run(0.48f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find<ShopNewUI>());
	}
}
