/*
 * Checks the menu scenes: the main menu's splash and exit dialogue, browsing and buying guns in
 * the gun shop, and level selection with saved unlocks and rewarded-video unlocks. Each test calls
 * the UI handlers as button clicks would, and steps frames so that a requested scene load finishes
 * before the active scene is read.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MainMenuShowsTheSplashOnceAndRunsTheExitDialogue()
    {
        // With once false the splash shows on load and is gone after 3.1 s; the second load does
        // not show it again.
        _Constants.once = false;
        Load("MainMenu");
        Assert.True(Active("Splash"));
        Host.Run(3.1f);
        Assert.False(Active("Splash"));
        Load("MainMenu");
        Assert.False(Active("Splash"));

        // Escape toggles the exit dialogue: the first press opens it and the second closes it.
        Host.PressKey(KeyCode.Escape);
        Step();
        Assert.True(Active("ExitDialogue"));
        Host.PressKey(KeyCode.Escape);
        Step();
        Assert.False(Active("ExitDialogue"));
        MainMenuUIController menu = Get<MainMenuUIController>("MainMenu");
        menu.Exitbtn();
        Assert.True(Active("ExitDialogue"));
        menu.No();
        Assert.False(Active("ExitDialogue"));
        bool quit = false;
        Action quitting = () => quit = true;
        // Application.quitting is a static event, so the handler is removed right after Yes and
        // does not carry over into later tests.
        Application.quitting += quitting;
        menu.Yes();
        Application.quitting -= quitting;
        Assert.True(quit);

        menu.Play();
        Step();
        Assert.Equal("GunSelection", Scene());
    }

    [Fact]
    public void GunShopBrowsesEachCategoryAndLeaves()
    {
        Load("GunSelection");
        _UIController shop = Get<_UIController>("GunShop");
        RotateCamera camera = Get<RotateCamera>("Camera");
        // Four presses from gun 0 end at index 3 rather than wrapping, so NextGun stops at the
        // last sniper; four PrevGun presses likewise stop at 0.
        for (int i = 0; i < 4; i++)
        {
            shop.NextGun();
        }
        Assert.Equal(3, _Constants.constSelectedGunNumber);
        // The rotating camera's origin follows the shown gun, and only that gun and its spec panel
        // stay active.
        Assert.Same(GameObject.Find("Sniper4").transform, camera.OriginTransform);
        Assert.True(Active("Specs4"));
        Assert.False(Active("Sniper3") || Active("Specs3"));
        for (int i = 0; i < 4; i++)
        {
            shop.PrevGun();
        }
        Assert.Equal(0, _Constants.constSelectedGunNumber);
        Assert.Same(GameObject.Find("Sniper1").transform, camera.OriginTransform);
        Assert.True(Active("Specs1"));
        Assert.False(Active("Sniper2") || Active("Specs2"));

        shop.NextGun();
        // Switching category resets the gun number to 0, even after NextGun moved to the second
        // sniper, and hides the previous category's gun.
        shop.RiflesSelect();
        Assert.Equal(GunType.Rifle, _Constants.constSelectedGunType);
        Assert.Equal(0, _Constants.constSelectedGunNumber);
        Assert.True(Active("Rifle1"));
        Assert.False(Active("Sniper2") || Active("Rifle2"));
        shop.PistolsSelect();
        Assert.True(Active("Pistol1"));
        Assert.False(Active("Rifle1") || Active("Pistol2"));

        shop.NextWeaponSelection();
        Step();
        Assert.Equal("LevelSelection", Scene());
        Load("GunSelection");
        Get<_UIController>("GunShop").Back();
        Step();
        Assert.Equal("MainMenu", Scene());
        Load("GunSelection");
        // Escape in the gun shop goes back to the main menu, as Back does.
        Host.PressKey(KeyCode.Escape);
        Step();
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void GunShopSellsOnlyForMoreCoinsThanThePrice()
    {
        PlayerPrefs.SetInt(_Constants.totalCoins, 5000);
        Load("GunSelection");
        _UIController shop = Get<_UIController>("GunShop");
        Text price = Get<_UIManager>("GunShop").priceText;
        shop.NextGun();
        shop.NextGun();
        Step();
        // Two NextGun calls reach the third sniper, priced at 4000; while it is locked, the lock
        // and buy button show and Next is hidden.
        Assert.Equal("4000 $", price.text);
        Assert.True(Active("Lock") && Active("BuyButton"));
        Assert.False(Active("NextButton"));

        shop.buyClick();
        Step();
        // 5000 - 4000 = 1000 coins remain, and the gun unlocks at once, with no reload needed.
        Assert.Equal(1000, PlayerPrefs.GetInt(_Constants.totalCoins));
        Assert.Equal("1000 $", Get<Text>("Coins").text);
        Assert.False(Active("Lock") || Active("BuyButton") || Active("Price"));
        Assert.True(Active("NextButton"));

        // Coins equal to the price are not enough.
        PlayerPrefs.SetInt(_Constants.totalCoins, 5000);
        shop.NextGun();
        Step();
        shop.buyClick();
        Step();
        Assert.Equal("5000 $", price.text);
        Assert.Equal(5000, PlayerPrefs.GetInt(_Constants.totalCoins));
        // A refused purchase writes no unlock key, and the lock stays shown.
        Assert.False(PlayerPrefs.HasKey("Sniper3"));
        Assert.True(Active("Lock"));
    }

    [Fact]
    public void LevelSelectionFollowsTheSavedUnlocksAndVideos()
    {
        PlayerPrefs.SetInt(_Constants.LastLevelUnLock, 3);
        Load("LevelSelection");
        LevelSelection selection = Get<LevelSelection>("Levels");
        for (int i = 0; i < 10; i++)
        {
            // With 3 saved, levels 0 to 2 have their first child hidden and levels 3 to 9 have it
            // shown.
            Assert.Equal(i >= 3, selection.levels[i].transform.GetChild(0).gameObject.activeSelf);
        }
        // The current level starts at the saved unlock value, 3, with its hover marker shown.
        Assert.Equal(3, _Constants.level);
        Assert.True(Active("Hover3"));

        selection.LevelSelected(2);
        Assert.Equal(2, _Constants.level);
        Assert.True(Active("Hover2"));
        Assert.False(Active("Hover3"));

        // Without a loaded rewarded video the call unlocks nothing and logs nothing; once a video
        // is loaded, it stores 1 under Level5, hides that level's first child and logs the video.
        selection.WatchVideoToUnlock(5);
        Assert.False(PlayerPrefs.HasKey("Level5"));
        Assert.DoesNotContain("AdsManager: rewarded video", logs);
        AdsManager.instance.rewardedVideoLoaded = true;
        selection.WatchVideoToUnlock(5);
        Assert.Equal(1, PlayerPrefs.GetInt("Level5"));
        Assert.False(selection.levels[5].transform.GetChild(0).gameObject.activeSelf);
        Assert.Contains("AdsManager: rewarded video", logs);

        selection.Play();
        Step();
        Assert.Equal("GamePlay", Scene());
        Load("LevelSelection");
        Get<LevelSelection>("Levels").Back();
        Step();
        Assert.Equal("GunSelection", Scene());
    }
}
