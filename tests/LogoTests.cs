using UnityEngine;
using Xunit;

public class LogoTests : HostTest
{
	[Fact]
	public void SplashShowsLoadingAtSixSecondsAndLoadsTheMenuAtSixAndAHalf()
	{
		bool menuBuilt = false;
		GameObject loading = null;
		Host.Register(0, () =>
		{
			loading = new GameObject("Loading");
			new GameObject("Logo").AddComponent<Logo>().Loading = loading;
		});
		Host.Register(1, () => menuBuilt = true);
		Host.LoadLevel(0);
		Host.Frame();
		Assert.False(loading.activeSelf);
		Host.Run(5.98f);
		Assert.False(loading.activeSelf);
		Host.Frame();
		Assert.True(loading.activeSelf);
		Host.Run(0.48f);
		Assert.False(menuBuilt);
		Host.Frame();
		Assert.True(menuBuilt);
		Assert.Equal(1, Application.loadedLevel);
	}
}
