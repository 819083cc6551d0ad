/*
 * Checks the menu scenes: the main menu starting its ads and opening store pages, the vehicle
 * shop's browsing, locks and buying, and the level selection's locks and timed loading. Each test
 * loads its scene through Game.Load, so PlayerPrefs start empty apart from levelno 1.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	static GameObject button { get { return Game.button; } }

	[Fact]
	public void MainMenuStartsTheAdsOpensStorePagesAndPlays () {
		string printed = Game.Printed (() => Game.Load (0));
		Assert.Contains ("AdMob banner", printed);
		Assert.True (ShowAdmob.interstitial.IsLoaded ());

		printed = Game.Printed (() => {
			Scenes.mainMenu.MoreApps (button);
			Scenes.mainMenu.feedBack (button);
		});
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", printed);
		Assert.Contains ("OpenURL market://details?id=com.examplestudio.FlyingCityBusSimulator", printed);
		// The link buttons stay at 0.8 scale until buttonUnPress sets them back to 1.
		Assert.Equal (0.8f, button.transform.localScale.x);
		Scenes.mainMenu.buttonUnPress (button);
		Assert.Equal (1f, button.transform.localScale.x);

		Scenes.mainMenu.PlayClicked (button);
		Game.Frames (1);
		Assert.Equal (1, Application.loadedLevel);
		// The shop shows cash 0 because Game.Load cleared PlayerPrefs.
		Assert.Equal ("0", Scenes.shop.cashtext.text);
	}

	[Fact]
	public void ShopBrowsesRoundShowsLocksAndPlaysOnlyAnUnlockedVehicle () {
		Game.Load (1);
		vehicleSelection shop = Scenes.shop;
		Assert.False (shop.vehiclelock.activeSelf);

		shop.NextVehicle (button);
		Assert.True (shop.vehicle.transform.GetChild (1).gameObject.activeSelf);
		Assert.True (shop.vehiclelock.activeSelf);
		Assert.True (shop.Buybtn.activeSelf);
		Assert.Equal ("1000", shop.vehicleprice.text);
		// Vehicle 1 is locked at 1000, so Play stays in the shop.
		shop.Play (button);
		Game.Frames (1);
		Assert.Equal (1, Application.loadedLevel);

		shop.Locked (button);
		Assert.True (shop.lockedDialoge.transform.GetChild (0).gameObject.activeSelf);
		shop.lockedOKBtn (button);
		Assert.False (shop.lockedDialoge.transform.GetChild (0).gameObject.activeSelf);

		// From vehicle 1, two steps back reach 0 and then 2 (price 5000), and one step on reaches
		// 0 again, so the list wraps at both ends.
		shop.PrevVehicle (button);
		shop.PrevVehicle (button);
		Assert.Equal (2, PlayerPrefs.GetInt ("vehicle"));
		Assert.Equal ("5000", shop.vehicleprice.text);
		shop.NextVehicle (button);
		Assert.Equal (0, PlayerPrefs.GetInt ("vehicle"));
		shop.Play (button);
		Game.Frames (1);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void BuyingTakesTheCashAndUnlocksOnlyWhenTheCashIsEnough () {
		Game.Load (1);
		vehicleSelection shop = Scenes.shop;
		shop.NextVehicle (button);
		PlayerPrefs.SetInt ("cash", 999);
		// 999 is one short of the price, so nothing changes.
		shop.BuyBtn (button);
		Assert.Equal (999, PlayerPrefs.GetInt ("cash"));
		Assert.True (shop.vehiclelock.activeSelf);

		PlayerPrefs.SetInt ("cash", 1500);
		// With 1500 the 1000 comes off, leaving 500, and vehicle1lock records the purchase.
		shop.BuyBtn (button);
		Assert.Equal (500, PlayerPrefs.GetInt ("cash"));
		Assert.Equal ("500", shop.cashtext.text);
		Assert.Equal (1, PlayerPrefs.GetInt ("vehicle1lock"));
		Assert.False (shop.vehiclelock.activeSelf);
		Assert.False (shop.Buybtn.activeSelf);

		shop.Back (button);
		Game.Frames (1);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionLocksLevelsFromUnlockedOnAndLoadsTheChosenLevel () {
		Game.Load (2);
		LevelSelectionScript selection = Scenes.levelSelection;
		Assert.Equal (1, PlayerPrefs.GetInt ("unlocklevelno"));
		// Lock child i covers level i + 1: with unlocklevelno 1 only child 0 is hidden, with 3
		// children 0 to 2 are.
		Assert.False (selection.levelsLock.transform.GetChild (0).gameObject.activeSelf);
		Assert.True (selection.levelsLock.transform.GetChild (1).gameObject.activeSelf);
		Assert.True (selection.levelsLock.transform.GetChild (14).gameObject.activeSelf);

		PlayerPrefs.SetInt ("unlocklevelno", 3);
		Application.LoadLevel (2);
		Game.Frames (2);
		selection = Scenes.levelSelection;
		Assert.False (selection.levelsLock.transform.GetChild (2).gameObject.activeSelf);
		Assert.True (selection.levelsLock.transform.GetChild (3).gameObject.activeSelf);

		selection.lockDialog.SetActive (true);
		selection.LockDialogeOkBtn (button);
		Assert.False (selection.lockDialog.activeSelf);

		// LevelSelect saves the level and shows loading; after one second the bar is about half
		// full and scene 2 is still up, and by 2.2 s level 3 is loaded with five passengers.
		selection.LevelSelect (3);
		Assert.Equal (3, PlayerPrefs.GetInt ("levelno"));
		Assert.True (selection.loading.activeSelf);
		Game.Frames (50);
		Assert.InRange (selection.loadingbar.fillAmount, 0.3f, 0.7f);
		Assert.Equal (2, Application.loadedLevel);
		Game.Frames (60);
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (5, LevelManager.passenger);

		Application.LoadLevel (2);
		Game.Frames (1);
		Scenes.levelSelection.BackClicked (button);
		Game.Frames (1);
		Assert.Equal (1, Application.loadedLevel);
	}
}
