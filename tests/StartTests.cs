/*
 * Tests the intro, the update notification and the main menu: microphone permission, persistent
 * music, the update box, language switching, muting, menu navigation, the line test, wide-screen
 * scaling and wrapped right-to-left text. Each test opens a Stage for fresh files and state,
 * starts a scene, and drives it with taps, waits and single frames. It then asserts on the active
 * scene, saved PlayerPrefs, which objects are shown and component values.
 */
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.UI;
using UPersian.Components;
using Xunit;
using static Stage;

/// <summary>Start, settings, menus and the small components.</summary>
public class StartTests
{
    [Fact]
    public void IntroAsksForTheMicrophoneKeepsTheMusicAndATapOpensMainMenu()
    {
        using (new Stage())
        {
            // Without a scene name the game begins at the intro, which asks only for the
            // microphone when it is not already granted.
            Game.Start();
            Game.Wait(1);
            Assert.Equal("Intro", Scene);
            Assert.Equal(new[] { Permission.Microphone }, Permission.Requested);
            var music = GameObject.FindGameObjectWithTag("FenbebexKidsMusic");
            Game.Tap("TapToStart");
            // A scene load completes on the next frame, so the scene is read only after one frame
            // is advanced.
            Engine.Frame();
            Assert.Equal("MainMenu", Scene);
            // Comparing with a one-element array proves the tagged music object from the intro is
            // the only one after the menu loads.
            Assert.Equal(new[] { music }, GameObject.FindGameObjectsWithTag("FenbebexKidsMusic"));
        }
    }

    [Fact]
    public void MusicIsDroppedInTheReaderAndTheEditor()
    {
        using (new Stage())
        {
            Game.Start();
            Game.Tap("TapToStart");
            Game.Wait(0.5);
            Assert.NotNull(GameObject.Find("Music"));
            // Loading IconDrag directly shows that the music object present in the menu is gone
            // after that scene loads.
            UnityEngine.SceneManagement.SceneManager.LoadScene("IconDrag");
            Game.Wait(0.5);
            Assert.Null(GameObject.Find("Music"));
        }
    }

    [Fact]
    public void AGrantedMicrophoneIsNotAskedAgain()
    {
        using (new Stage())
        {
            // Granting before the start leaves the request list empty, so a request is made only
            // for a missing permission.
            Permission.Granted.Add(Permission.Microphone);
            Game.Start();
            Game.Wait(0.5);
            Assert.Empty(Permission.Requested);
        }
    }

    [Fact]
    public void AnUpdateInTheDatabaseOpensTheUpdateNotificationWhoseButtonsLinkAndQuit()
    {
        using (var stage = new Stage())
        {
            // A true IsThereUpdate flag sends the start to UpdateNotification instead of the
            // intro.
            stage.Set("IsThereUpdate", true);
            Game.Start();
            Game.Wait(0.5);
            Assert.Equal("UpdateNotification", Scene);
            Game.Tap("DownloadAppSectionLink");
            Assert.Equal(new[] { "https://kids-stories.example/" }, Application.OpenedUrls);
            // The link button opens the download page without quitting; only the close button
            // requests a quit.
            Assert.False(Application.QuitRequested);
            Game.Tap("CloseAppButton");
            Assert.True(Application.QuitRequested);
        }
    }

    [Theory]
    [InlineData("2", false)]
    [InlineData("3", true)]
    public void OnlyAnotherPublishedVersionShowsTheUpdateBox(string version, bool shown)
    {
        using (var stage = new Stage())
        {
            // Per the two cases, "2" counts as the running version and keeps the box hidden, while
            // "3" shows it.
            stage.Set("AppVer/PCViewerAppVersion", version);
            Game.Start("MainMenu");
            Game.Wait(0.5);
            Assert.Equal(shown, Shown("UpdateBox"));
        }
    }

    [Fact]
    public void TheFirstStartSavesArabicAndTheLanguageButtonTogglesEveryLabelAndCard()
    {
        using (new Stage())
        {
            // Two saved story ids joined by '+', each with cover info, give the menu two cards for
            // the language switch to restyle.
            PlayerPrefs.SetString("UserOnlineStoriesIdHolder", "S1+S2");
            PlayerPrefs.SetString("S1CoverInfo", "A_B_C");
            PlayerPrefs.SetString("S2CoverInfo", "D_E_F");
            Game.Start("MainMenu");
            Game.Wait(0.5);
            // With no saved language, the first start stores Arabic.
            Assert.Equal("Arabic", PlayerPrefs.GetString("CurrentLanguage"));
            Game.Tap("LanguageButton");
            Assert.Equal("English", PlayerPrefs.GetString("CurrentLanguage"));
            Assert.Equal("Enter Story ID", TextOf("SearchInput/Placeholder"));
            Assert.Equal("LanguageArabic", Of<Image>("LanguageButton").sprite.name);
            Assert.Equal("CoverEnglish", Of<Image>("S1").sprite.name);
            Assert.Equal("CoverEnglish", Of<Image>("S2").sprite.name);
            Game.Tap("LanguageButton");
            Assert.Equal("Arabic", PlayerPrefs.GetString("CurrentLanguage"));
            Assert.Equal("أدخل رقم القصة", TextOf("SearchInput/Placeholder"));
            Assert.Equal("CoverArabic", Of<Image>("S2").sprite.name);
            // Restarting the menu checks that the saved Arabic choice is applied on load, not only
            // on a tap.
            Game.Start("MainMenu");
            Game.Wait(0.5);
            Assert.Equal("SearchArabic", Of<Image>("SearchButton").sprite.name);
        }
    }

    [Fact]
    public void TheSavedMuteIsRestoredAndTheMuteButtonTogglesTheMixerIconAndFlag()
    {
        using (new Stage())
        {
            // A save_sounds of 1 means muted: the mixer's sounds level starts at -80 and the icon
            // at SoundOff. One tap gives level 0, SoundOn and a saved 0.
            PlayerPrefs.SetInt("save_sounds", 1);
            Game.Start("MainMenu");
            var sound = GameObject.Find("MusicManager").GetComponent<SoundManager>();
            Assert.True(sound.sounds_manager.GetFloat("sounds", out float level));
            Assert.Equal(-80f, level);
            Assert.Equal("SoundOff", Of<Image>("MuteButton").sprite.name);
            Game.Tap("MuteButton");
            sound.sounds_manager.GetFloat("sounds", out level);
            Assert.Equal(0f, level);
            Assert.Equal("SoundOn", Of<Image>("MuteButton").sprite.name);
            Assert.Equal(0, PlayerPrefs.GetInt("save_sounds"));
            Game.Tap("MuteButton");
            Assert.Equal(1, PlayerPrefs.GetInt("save_sounds"));
            // Opening and closing settings each play their own click sound.
            Game.Tap("SettingsButton");
            Assert.True(Of<AudioSource>("ClickButtons").isPlaying);
            Game.Tap("SettingsClose");
            Assert.True(Of<AudioSource>("CloseButton").isPlaying);
        }
    }

    [Fact]
    public void MenusOpenCloseAndLeadHome()
    {
        using (new Stage())
        {
            PlayerPrefs.SetString("CurrentLanguage", "English");
            Game.Start("MainMenu");
            Game.Tap("SettingsButton");
            Assert.True(Shown("SettingsMenu"));
            Game.Tap("HomeButton");
            Assert.True(Shown("HomeMenu"));
            Assert.False(Shown("SettingsMenu"));
            Game.Tap("HomeBack");
            Assert.False(Shown("HomeMenu"));
            Game.Tap("PlaySettingButton");
            Game.Tap("PlaySettingBack");
            Assert.False(Shown("PlaySettingMenu"));
            Game.Tap("TutorialButton");
            Game.Tap("GoQuiz1");
            Assert.True(Shown("Quiz1Tutorial"));
            Game.Tap("TutorialClose");
            Assert.False(Shown("Tutorial"));
            // The error box is activated through the reference holder so that its accept button
            // can be checked.
            GameObject.Find("ObjectsRefrence").GetComponent<MenuObjectsRefrance>().ErrorMessage.SetActive(true);
            Game.Tap("ErrorAcceptButton");
            Assert.False(Shown("ErrorMessage"));
            Game.Tap("SettingsButton");
            Game.Tap("PlaySettingButton");
            // With English saved, accepting play settings shows only the English loading page,
            // then reloads MainMenu a frame later with that page gone.
            Game.Tap("PlaySettingAccept");
            Assert.True(Shown("EnglishLoadingPage"));
            Assert.False(Shown("ArabicLoadingPage"));
            Engine.Frame();
            Assert.Equal("MainMenu", Scene);
            Assert.False(Shown("EnglishLoadingPage"));
            Game.Tap("SettingsButton");
            Game.Tap("QuitButton");
            Assert.True(Application.QuitRequested);
        }
    }

    [Fact]
    public void LineTestDrawsFromPressToRelease()
    {
        using (new Stage())
        {
            Game.Start("MainMenu");
            // The drag's press and release become the line's two points, (-400, 300, 0) and (400,
            // 300, 0).
            Game.Drag("LanguageButton", "MuteButton");
            var line = Of<LineRenderer>("LineTest");
            Assert.Equal(2, line.positionCount);
            Assert.Equal(new Vector3(-400, 300, 0), line.GetPosition(0));
            Assert.Equal(new Vector3(400, 300, 0), line.GetPosition(1));
        }
    }

    /// <summary>
    /// A 2340x1080 screen, about 2.17:1, moves LastTut1 to x -450, while 1920x1080, about 1.78:1,
    /// leaves it at -300.
    /// </summary>
    [Theory]
    [InlineData("2340x1080", -450f)]
    [InlineData("1920x1080", -300f)]
    public void ScaleScreenMovesTheTutorialOnWideScreensOnly(string screen, float x)
    {
        using (new Stage())
        {
            // Stage clears the screen size, so it is set after the stage is built and before the
            // game starts.
            System.Environment.SetEnvironmentVariable("STANDIN_SCREEN_SIZE", screen);
            Game.Start("MainMenu");
            Game.Tap("TutorialButton");
            Engine.Frame();
            Assert.Equal(x, Game.Find("LastTut1").transform.localPosition.x);
        }
    }

    [Fact]
    public void TheDeleteMessageComesThroughRtlFixLineByLine()
    {
        using (new Stage())
        {
            Game.Start("MainMenu");
            var message = (RtlText)GameObject.Find("Languages").GetComponent<LanguageMainMenu>().DeleteCoverMessgae;
            ((RectTransform)message.transform).sizeDelta = new Vector2(100, 100);
            // The 100 by 100 size set above forces wrapping, so both expected texts carry a line
            // break where the width ran out.
            Assert.Equal(" متي فوس\nةصقلا حسم", message.text);
            Game.Tap("LanguageButton");
            Assert.Equal("Story will \nbe deleted", message.text);
        }
    }
}
