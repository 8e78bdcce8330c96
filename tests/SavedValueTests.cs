/*
 * Checks that values written to PlayerPrefs, either directly or through a menu purchase, change
 * what the plane does in the following run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Values the menu saves under one name and the run reads under another.
public class SavedValueTests : HostTest
{
	[Fact]
	public void SecondGunBoughtInTheMenuFiresInTheNextRun()
	{
		// The coin balance is set first so the menu purchase has something to spend.
		PlayerPrefs.SetInt("CoinsScore", 10);
		RunTests.Fly("button ShopNewUI.BuyGun2");
		ItemTaker plane = Find<ItemTaker>();
		Assert.True(plane.Gun2.activeSelf);
		// The bought gun must replace the first one, not run alongside it.
		Assert.False(plane.Gun1.activeSelf);
		Assert.True(RunTests.Shots(1) > 0);
	}

	[Fact]
	public void BombBoughtInTheMenuIsLaunchedInTheNextRunAndSpent()
	{
		PlayerPrefs.SetInt("CoinsScore", 10);
		GameMangaer gm = RunTests.Fly("button ShopNewUI.MegaBombBuy");
		Play("button GameMangaer.MegaBombLaunch");
		Assert.Single(Host.SceneComponents().OfType<MegaBomb>());
		RunTests.Drop("EnemyBullet");
		Host.Run(2.1f);
		Assert.True(gm.Shop.EndScreen.activeSelf);
		// A zero count shows that launching used up the single bomb bought in the menu.
		Assert.Equal(0, PlayerPrefs.GetInt("MegaBombCount"));
	}

	[Fact]
	public void DoubleGunFiresAtItsSavedRate()
	{
		PlayerPrefs.SetInt("GunType", 1);
		PlayerPrefs.SetFloat("FireRateG1", 0.2f);
		RunTests.Fly();
		Assert.InRange(RunTests.Shots(2), 16, 20);
	}
}
