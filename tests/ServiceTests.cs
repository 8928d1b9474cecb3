/*
 * Clicks through the running game to check settings, the remove-ads purchase, the developer
 * options and the shared sound and UI helper objects. The helpers read button sprites, popup text
 * and icons, and whether objects are active, so the assertions cover what a player would see
 * alongside State, PlayerPrefs and Engine.Shown. Restart between phases checks which choices are
 * kept in saved preferences, such as the music setting and the purchase. EnterAndLeaveStroopTwice
 * together with AdsShown confirms that a purchase stops interstitials.
 */
using System;
using System.IO;
using System.Linq;
using Model;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Settings, the in-app purchase, the developer options and the scene helpers (jobs 13, 14, 15
/// and 21), reached from the main menu as a person would.
/// </summary>
public class ServiceTests : PlayerTest
{
    /// <summary>
    /// The product id sent to billing and matched in the buy lines recorded in Engine.Shown.
    /// </summary>
    private const string RemoveAds = "remove_ads";

    private static string Sprite(string buttonName)
    {
        return Find<Button>(buttonName).image.sprite.name;
    }

    private static bool IsShowing(string objectName)
    {
        // Uses activeInHierarchy, so an object hidden by an inactive parent counts as hidden.
        return Engine.Find(objectName).activeInHierarchy;
    }

    private static string PopupMessage()
    {
        // Fails before the text is read, so a stale message left on a hidden popup is never taken
        // as shown.
        Assert.True(IsShowing("Popup"), "The popup is hidden.");
        return Find<Text>("PopupMessage").text;
    }

    private static string PopupIcon()
    {
        return Find<Image>("PopupIcon").sprite.name;
    }

    private static void OpenDeveloperOptions()
    {
        Player.Click("SettingsButton");
        // Developer options open from the version button on the settings screen.
        Player.Click("VersionButton");
        Assert.Equal("DeveloperOptions", Scene);
    }

    /// <summary>
    /// Opens Stroop's first level from the main menu and leaves it with the back key, twice:
    /// without a purchase an ad would show on the first leaving.
    /// </summary>
    private static void EnterAndLeaveStroopTwice()
    {
        // Clears the tutorial flag so the tap opens the level menu.
        State.Games.Find(GameType.StroopTest).IsFirstTimeToPlay = false;
        Player.Tap("StroopButton");
        // Two rounds cover the first leaving, which shows an ad when nothing is purchased, and one
        // more leaving after it.
        for (int i = 0; i < 2; i++)
        {
            Player.Click("Level1");
            Assert.Equal("Stroop", Scene);
            Player.Back();
            Assert.Equal("MainMenus", Scene);
        }
        Player.Back();
        Assert.Equal("OutsideScene", Scene);
    }

    [Fact]
    public void SettingsTurnTheMusicOffShowItOnTheButtonsOpenMoreInfoAndTheVersionOpensDeveloperOptions()
    {
        Player.Click("SettingsButton");
        Assert.Equal("Settings", Scene);
        // The selected choice shows through sprite names, so the two buttons swap names when the
        // choice changes.
        Assert.Equal("music on (selected)", Sprite("MusicOnButton"));
        Assert.Equal("music off", Sprite("MusicOffButton"));
        Assert.Equal("VERSION 1.0.118", Find<Text>("Version").text);

        Player.Click("MusicOffButton");
        Assert.False(State.BackgroundMusic.isPlaying);
        Assert.Equal("music on", Sprite("MusicOnButton"));
        Assert.Equal("music off (selected)", Sprite("MusicOffButton"));
        // Turning music off sends an analytics hit carrying value 0.
        Assert.Contains(State.GoogleAnalytics.Dispatched, hit => hit.Contains("Changed Music") && hit.Contains("value 0"));

        Player.Click("MoreInfoButton");
        Assert.Contains(Engine.Shown, line => line.StartsWith("Opened http"));
        Assert.Contains(State.GoogleAnalytics.Dispatched, hit => hit.Contains("Settings") && hit.Contains("More Info"));

        Player.Click("BackButton");
        Assert.Equal("OutsideScene", Scene);
        // Music stays off after settings close, and the buttons still show that choice when
        // settings reopen.
        Assert.False(State.BackgroundMusic.isPlaying);
        Player.Click("SettingsButton");
        Assert.Equal("music off (selected)", Sprite("MusicOffButton"));
        Player.Click("VersionButton");
        Assert.Equal("DeveloperOptions", Scene);
    }

    [Fact]
    public void TheMusicChoiceSurvivesARestartAndMusicOnPlaysItAgain()
    {
        Player.Click("SettingsButton");
        Player.Click("MusicOffButton");

        // Restart reloads from saved preferences, so music must still be off here.
        Restart();
        Assert.False(State.BackgroundMusic.isPlaying);
        Player.Click("SettingsButton");
        Assert.Equal("music on", Sprite("MusicOnButton"));
        Assert.Equal("music off (selected)", Sprite("MusicOffButton"));
        Player.Click("MusicOnButton");
        Assert.True(State.BackgroundMusic.isPlaying);
        Assert.Equal("music on (selected)", Sprite("MusicOnButton"));
        Assert.Equal("music off", Sprite("MusicOffButton"));

        // A choice of music on is kept across a restart in the same way.
        Restart();
        Assert.True(State.BackgroundMusic.isPlaying);
    }

    [Fact]
    public void RemoveAdsAsksBillingAndThePopupShowsItsRefusalAndRestoreFindsNothing()
    {
        Player.Click("UnlockButton");
        Assert.Equal("IAP", Scene);
        Assert.False(IsShowing("Popup"));

        Player.Click("RemoveAdsButton");
        // The first click starts a buy; a second click while it is pending only shows an alert,
        // leaving a single buy line.
        Assert.Contains(Engine.Shown, line => line.StartsWith("Google Play: buy " + RemoveAds));
        Assert.False(IsShowing("Popup"));
        Player.Click("RemoveAdsButton");
        Assert.Contains("Alert: In Progress - Purchase is currently in progress [Okay]", Engine.Shown);
        Assert.Equal(1, Engine.Shown.Count(line => line.StartsWith("Google Play: buy")));

        // After a second the pending buy is refused, and the popup reports it with a warning icon.
        Player.Wait(1);
        Assert.Equal("Purchase not completed: no payment was made", PopupMessage());
        Assert.Equal("warning", PopupIcon());
        Assert.False(State.IsPurchased);
        Player.Click("PopupCloseButton");
        Assert.False(IsShowing("Popup"));

        // With the popup closed, a new buy can start, which makes two buy lines.
        Player.Click("RemoveAdsButton");
        Assert.Equal(2, Engine.Shown.Count(line => line.StartsWith("Google Play: buy")));
        Player.Wait(1);

        // Restoring with nothing bought shows a warning and leaves IsPurchased false.
        Player.Click("RestoreButton");
        Assert.Equal("Unable to restore purchase at this time.", PopupMessage());
        Assert.Equal("warning", PopupIcon());
        Assert.False(State.IsPurchased);

        Player.Back();
        Assert.Equal("OutsideScene", Scene);
        Assert.True(Find<Button>("UnlockButton").gameObject.activeSelf);
    }

    [Fact]
    public void APurchaseFromTheMainMenuBeforeAnyGameThanksThePlayerAndEndsAdsAndTheNoAdsButton()
    {
        Player.Click("UnlockButton");
        // No ad manager exists before any game is played; the purchase must still succeed without
        // one, which the empty Engine.Exceptions check confirms.
        Assert.Null(State.AdManager);
        Player.Click("RemoveAdsButton");
        Player.Wait(1);
        Player.Click("PopupCloseButton");

        GoogleIAB.RaisePurchaseSucceededForTest(RemoveAds);
        Player.Wait(Player.SettleSeconds);
        Assert.Empty(Engine.Exceptions);
        Assert.Equal("Purchase Successful! Thank you!", PopupMessage());
        Assert.Equal("check", PopupIcon());
        Assert.True(State.IsPurchased);
        Assert.True(State.InAppPurchaseManager.IsPurchased);

        // Once purchased, both buy and restore show alerts instead of starting billing again.
        Player.Click("RemoveAdsButton");
        Assert.Contains("Alert: Already Purchased - No Ads has already been purchased [Okay]", Engine.Shown);
        Assert.Equal(1, Engine.Shown.Count(line => line.StartsWith("Google Play: buy")));
        Player.Click("RestoreButton");
        Assert.Contains("Alert: Oops - Purchase already restored [Okay]", Engine.Shown);

        Player.Click("BackButton");
        Assert.Equal("OutsideScene", Scene);
        Assert.False(Find<Button>("UnlockButton").gameObject.activeSelf);
        // With the purchase in place, leaving a game twice shows no ad, and the same holds after a
        // restart.
        EnterAndLeaveStroopTwice();
        Assert.Equal(0, AdsShown());

        Restart();
        Assert.True(State.IsPurchased);
        Assert.False(Find<Button>("UnlockButton").gameObject.activeSelf);
        EnterAndLeaveStroopTwice();
        Assert.Equal(0, AdsShown());
    }

    [Fact]
    public void DeveloperOptionsPurchaseMarksTheGamePurchasedAndResetDeletesTheSavedPreferences()
    {
        // With Stroop fully played, Spell Test opens; once Reset deletes the saved preferences,
        // the same tap reports it locked.
        PlayAllLevels(GameType.StroopTest);
        OpenDeveloperOptions();
        Player.Click("PurchaseButton");
        Assert.True(State.IsPurchased);
        Assert.True(State.InAppPurchaseManager.IsPurchased);

        Restart();
        Assert.False(Find<Button>("UnlockButton").gameObject.activeSelf);
        Player.Tap("SpellTestButton");
        Assert.Equal("Tutorial", Scene);

        Restart();
        OpenDeveloperOptions();
        // Reset removes saved keys, including the purchase flag and the per-level first-time
        // flags.
        Player.Click("ResetButton");
        Assert.False(PlayerPrefs.HasKey("Purchased"));
        Assert.False(PlayerPrefs.HasKey("StroopTestLevel1FirstTime"));

        Restart();
        Assert.False(State.IsPurchased);
        Assert.True(Find<Button>("UnlockButton").gameObject.activeSelf);
        Player.Tap("SpellTestButton");
        Assert.Equal("OutsideScene", Scene);
        Assert.Contains(Engine.Shown, line => line.StartsWith("Alert: Spell Test Locked"));
    }

    [Fact]
    public void TheSoundObjectsStayAcrossScenesAndTheMainMenuHelpersPlayTheirSounds()
    {
        Player.Click("SettingsButton");
        Assert.NotNull(Engine.Find("clickSound"));
        Assert.NotNull(Engine.Find("errorSound"));
        Assert.NotNull(Engine.Find("backgroundmusic"));
        Player.Click("BackButton");
        // The same AudioSource objects survive the scene change and are the ones State holds.
        Assert.True(State.ClickSound == Find<AudioSource>("clickSound"));
        Assert.True(State.BackgroundMusic == Find<AudioSource>("backgroundmusic"));
        Assert.True(State.BackgroundMusic.isPlaying);

        // The one-second wait lets any playing click sound finish, so the next tap can be seen
        // starting it.
        Player.Wait(1);
        Assert.False(State.ClickSound.isPlaying);
        Player.Tap("GeneralClickButton");
        Assert.True(State.ClickSound.isPlaying);

        Player.Wait(1);
        Player.Tap("GeneralBackButton");
        Assert.True(State.ClickSound.isPlaying);

        Assert.False(State.ErrorSound.isPlaying);
        Player.Tap("GeneralErrorButton");
        Assert.True(State.ErrorSound.isPlaying);

        // The IAP click helper plays its own sound, leaves its button clickable and keeps the
        // scene on the main menu.
        AudioSource iapClick = Find<AudioSource>("IAPButtonClickManager");
        Assert.False(iapClick.isPlaying);
        Player.Tap("IAPButtonClickManager");
        Assert.True(iapClick.isPlaying);
        Assert.True(Find<IAPButtonClickManager>("IAPButtonClickManager").isButtonClickable);
        Assert.Equal("OutsideScene", Scene);
    }

    [Fact]
    public void GenericButtonTracksThePressButtonSwitchStepsItsMaterialAndGUIAspectRatioFollowsTheScreen()
    {
        // The press is read from what Console.Error receives during the tap; the original writer
        // is restored in finally even if the tap throws.
        TextWriter log = Console.Error;
        StringWriter captured = new StringWriter();
        Console.SetError(captured);
        try
        {
            Player.Tap("GenericButton");
        }
        finally
        {
            Console.SetError(log);
        }
        string lines = captured.ToString();
        // Button Down must appear before Button Up, and buttonDown is false once the press is
        // released.
        Assert.True(lines.IndexOf("Button Down") >= 0 && lines.IndexOf("Button Up") > lines.IndexOf("Button Down"), "The press was not tracked down then up.");
        Assert.False(Find<GenericButton>("GenericButton").buttonDown);

        // Each tap steps the material from switch 1 to switch 2, to switch 3, and back to switch
        // 1.
        Renderer switcher = Find<Renderer>("ButtonSwitch");
        Assert.Equal("switch 1", switcher.material.name);
        Player.Tap("ButtonSwitch");
        Assert.Equal("switch 2", switcher.material.name);
        Player.Tap("ButtonSwitch");
        Assert.Equal("switch 3", switcher.material.name);
        Player.Tap("ButtonSwitch");
        Assert.Equal("switch 1", switcher.material.name);

        Transform scaled = Engine.Find("GUIAspectRatio").transform;
        // x stays 0.001 while y is 0.001 times width over height: 1280 by 720 gives about 0.00178,
        // and 600 by 800 gives 0.00075.
        Assert.Equal(0.001f, scaled.localScale.x, 6);
        Assert.Equal(0.001f * 1280 / 720, scaled.localScale.y, 6);
        // The screen size is saved and restored in finally so later steps see the original size.
        int width = UnityEngine.Screen.width;
        int height = UnityEngine.Screen.height;
        try
        {
            UnityEngine.Screen.width = 600;
            UnityEngine.Screen.height = 800;
            // The short wait gives the helper time to react to the new size.
            Player.Wait(0.1f);
            Assert.Equal(0.001f * 600 / 800, scaled.localScale.y, 6);
        }
        finally
        {
            UnityEngine.Screen.width = width;
            UnityEngine.Screen.height = height;
        }
    }
}
