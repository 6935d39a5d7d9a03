/*
 * Registers five scene builders with Engine by name. Each builder makes its scene's objects with
 * the Build helpers and wires script fields and button listeners directly. Buttons get script
 * components through Menu, or a Button whose onClick calls a script method through Tappable. Many
 * boxes start inactive and are only referenced by the scripts that show them. MainMenu,
 * PlayOnlineStory and IconDrag each build a camera, and Intro and MainMenu add the Music object
 * with DontDestroy.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UPersian.Components;
using static Build;

/// <summary>
/// The five scenes, with the objects, names, tags and inspector fields the scripts look up, and
/// buttons wired to the script methods they exist for.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The number of story page canvases PlayOnlineStory builds, and the length of KidCanvases.
    /// </summary>
    public const int Pages = 10;

    public static void Register()
    {
        // These names are also what SceneManager reports as the active scene, which Program
        // compares to detect a scene change.
        Engine.AddScene("Intro", Intro);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("PlayOnlineStory", PlayOnlineStory);
        Engine.AddScene("UpdateNotification", UpdateNotification);
        Engine.AddScene("IconDrag", IconDrag);
    }

    static void Music()
    {
        // A tagged music object with an AudioSource and DontDestroy.
        var music = Go("Music", null);
        music.tag = "FenbebexKidsMusic";
        Add<AudioSource>(music);
        Add<DontDestroy>(music);
    }

    /// <summary>The objects whose sounds ClickButtons and CloseButton play.</summary>
    static void ButtonSounds(GameObject parent)
    {
        // Each gets a blank one-second clip named after its object. With a null parent both sit at
        // the scene root.
        Sound(Go("ClickButtons", parent));
        Sound(Go("CloseButton", parent));
    }

    static void Camera()
    {
        var camera = Go("Main Camera", null);
        // Tagged MainCamera.
        camera.tag = "MainCamera";
        Add<UnityEngine.Camera>(camera);
    }

    static void Intro()
    {
        Music();
        Add<CheckUpdate>(Go("CheckUpdate", null));
        Add<RequestPermissionScript>(Go("RequestPermission", null));
        // The tap-to-start panel carries ClickScene.
        Add<ClickScene>(Panel("TapToStart", null));
    }

    static void UpdateNotification()
    {
        Add<DownloadAppSectionLink>(Panel("DownloadAppSectionLink", null));
        Add<CloseAppButton>(Panel("CloseAppButton", null));
    }

    /// <summary>
    /// With opens, the button gets OpenMenu. With closes, it gets CloseMenu and CloseButton.
    /// Otherwise it gets ClickButtons. A button given neither gets only ClickButtons. No Button
    /// component is added, so any tap response comes from these scripts.
    /// </summary>
    static GameObject Menu(string name, GameObject parent, GameObject opens = null, GameObject closes = null)
    {
        var button = Panel(name, parent);
        if (opens != null) Add<OpenMenu>(button).TheMenuToOpen = opens;
        if (closes != null)
        {
            Add<CloseMenu>(button).TheMenuToClose = closes;
            Add<CloseButton>(button);
        }
        else
        {
            Add<ClickButtons>(button);
        }
        return button;
    }

    static void MainMenu()
    {
        Camera();
        Music();
        // Most of the menu UI hangs under this canvas, including the two button sounds.
        var canvas = Go("MenuCanvas", null);
        ButtonSounds(canvas);
        Add<OnlineLoadedStory>(Go("StoryIds", null));

        // Search, covers, loading, errors
        var search = Panel("StorySearchPanel", canvas, 0, 300);
        var input = Field("SearchInput", search);
        var searchButton = Panel("SearchButton", search, 200, 0);
        // The cancel button starts hidden.
        var cancel = Panel("CancelSearchButton", canvas, 0, -300, active: false);
        var scroll = Panel("OnlineBookCoversScroll", canvas);
        // The ScrollRect is added disabled.
        Add<ScrollRect>(scroll).enabled = false;
        // An empty container that LanguageMainMenu also receives below.
        var cards = Go("PlayOnlineStoriesCard", scroll);
        var coverScrollBar = Panel("CoverScrollBar", canvas, active: false);
        // The loading pages and the load bar start hidden. The bar's label starts at "0%".
        var arabicLoading = Panel("ArabicLoadingPage", canvas, active: false);
        var englishLoading = Panel("EnglishLoadingPage", canvas, active: false);
        var loadBar = Panel("LoadBar", canvas, active: false);
        var loadBarFill = Panel("LoadBarFill", loadBar);
        var textLoadBar = Label("TextLoadBar", loadBar, "0%");
        var error = Panel("ErrorMessage", canvas, active: false);
        var errorText = Label("ErrorMessageText", error);
        var errorAccept = Panel("ErrorAcceptButton", error);
        // The accept button closes the error box and plays the close sound.
        Add<CloseErrorMessage>(errorAccept).ErrorMaessagePage = error;
        Add<CloseButton>(errorAccept);

        // The search button gets the search script and the click sound. The search script receives
        // the loading pages, error box, load bar, cancel button and search input.
        var finder = Add<SearchOnlineStory>(searchButton);
        Add<ClickButtons>(searchButton);
        finder.LoadingPageArbic = arabicLoading;
        finder.LoadingPageEnglish = englishLoading;
        finder.ErrorBox = error;
        finder.LoadBar = loadBar;
        finder.LoadBarFill = loadBarFill;
        finder.TextLoadBar = textLoadBar.gameObject;
        finder.CancleSearchButton = cancel;
        finder.ErrorText = errorText;
        finder.SearchInput = input;
        // A tap on the cancel button calls CancleOnlineStorySearch.
        cancel.AddComponent<Button>().onClick.AddListener(finder.CancleOnlineStorySearch);

        // Gets the same loading pages and load bar as the search script, plus the hidden cover
        // scroll bar.
        var covers = Add<OnlineStoriesCoverInsatite>(Go("OnlineStoriesCoverInsatite", null));
        covers.ArabicLoadingPage = arabicLoading;
        covers.EnglishLoadingPage = englishLoading;
        covers.LoadBar = loadBar;
        covers.LoadBarFill = loadBarFill;
        covers.TextLoadBar = textLoadBar.gameObject;
        covers.CoverScroll = coverScrollBar;

        // Delete, update and report boxes
        var deleteBox = Panel("DeleteCoverMessageBox", canvas, active: false);
        // The delete message uses RtlText at 400 by 100 and is handed to LanguageMainMenu as
        // DeleteCoverMessgae.
        var deleteText = Add<RtlText>(Go("DeleteCoverMessage", deleteBox));
        ((RectTransform)deleteText.transform).sizeDelta = new Vector2(400, 100);
        var deleteMenu = Add<DeleteBookCoveMenu>(deleteBox);
        deleteMenu.DeleteBookCoverMenu = deleteBox;
        // Yes and No call the delete menu's AcceptButton and NoButton.
        var deleteAccept = Tappable("DeleteAcceptButton", deleteBox, deleteMenu.AcceptButton);
        var deleteNo = Tappable("DeleteNoButton", deleteBox, deleteMenu.NoButton);
        var updateBox = Panel("UpdateBox", canvas, active: false);
        var updateText = Label("AppUpdateText", updateBox);
        // The update accept button closes the update box, and AppVerCheck holds that box.
        var updateAccept = Menu("AppUpdateAcceptButton", updateBox, closes: updateBox);
        Add<AppVerCheck>(Go("AppVerCheck", null)).UpdateBox = updateBox;
        // The report box nests scroll, then rows, and its close button closes the whole holder.
        var reportHolder = Panel("QuizReportHolder", canvas, active: false);
        var reportScroll = Panel("QuizReportScroll", reportHolder);
        Add<ScrollRect>(reportScroll).enabled = false;
        var rows = Go("QuizReportRawsPanel", reportScroll);
        Menu("QuizReportClose", reportHolder, closes: reportHolder);

        // Holds references to the same loading, delete, report, error and load-bar objects built
        // above.
        var refs = Add<MenuObjectsRefrance>(Go("ObjectsRefrence", null));
        refs.ArabicLoadingPage = arabicLoading;
        refs.EnglishLoadingPage = englishLoading;
        refs.DeleteCoverMessageBox = deleteBox;
        refs.QuizReportHolder = reportHolder;
        refs.QuizReportScroll = reportScroll;
        refs.QuizReportRawsPanel = rows;
        refs.ErrorMessage = error;
        refs.ErrorMessageText = errorText.gameObject;
        refs.LoadBar = loadBar;
        refs.LoadBarFill = loadBarFill;
        refs.TextLoadBar = textLoadBar.gameObject;

        // Sound
        var mute = Panel("MuteButton", canvas, 400, 300);
        // The mute button gets MuteSound. SoundManager holds a mixer named Mixer, this button as
        // its icon, and both sprites.
        Add<MuteSound>(mute);
        var sound = Add<SoundManager>(Go("MusicManager", null));
        sound.sounds_manager = new AudioMixer { name = "Mixer" };
        sound.MuteSoundIcon = mute;
        sound.MuteSoundSprite = Art("SoundOff");
        sound.UnmuteSoundSprite = Art("SoundOn");

        // Language
        var languageButton = Tappable("LanguageButton", canvas, null, -400, 300);
        languageButton.onClick.AddListener(Add<SwitchLanguageButton>(languageButton.gameObject).SwitchLanguage);
        // For each image it affects, LanguageMainMenu receives the image and its Arabic and
        // English sprites.
        var language = Add<LanguageMainMenu>(Go("Languages", null));
        language.ErrorMunuBG = error.GetComponent<Image>();
        language.ErrorAcceptButton = errorAccept.GetComponent<Image>();
        language.ErrorMunuBGArabic = Art("ErrorBoxArabic");
        language.ErrorMunuBGEnglish = Art("ErrorBoxEnglish");
        language.ErrorAcceptArabic = Art("OkArabic");
        language.ErrorAcceptEnglish = Art("OkEnglish");
        language.DeleteCoverMessgae = deleteText;
        language.DelteAcceptButton = deleteAccept.GetComponent<Image>();
        language.DeleteDenaiButton = deleteNo.GetComponent<Image>();
        language.DelteAcceptArabic = Art("YesArabic");
        language.DelteAcceptEnglish = Art("YesEnglish");
        language.DeleteDenaiArabic = Art("NoArabic");
        language.DeleteDenaiEnglish = Art("NoEnglish");
        language.PlayOnlineStoriesCard = cards;
        language.OnlineSearchButton = searchButton.GetComponent<Image>();
        language.OnlineSearchButtonArabic = Art("SearchArabic");
        language.OnlineSearchButtonEnglish = Art("SearchEnglish");
        // The search field's placeholder label, child 0.
        language.SearcFiledText = input.transform.GetChild(0).GetComponent<Text>();
        language.OnlineCancelButton = cancel.GetComponent<Image>();
        language.OnlineCancelButtonArabic = Art("CancelArabic");
        language.OnlineCancelButtonEnglish = Art("CancelEnglish");
        language.AppUpdateText = updateText;
        language.AppUpdateAcceptButton = updateAccept.GetComponent<Image>();
        language.AppUpdateAcceptButtonArabic = Art("UpdateArabic");
        language.AppUpdateAcceptButtonEnglish = Art("UpdateEnglish");
        language.LanguageButtonImage = languageButton.GetComponent<Image>();
        language.LanguageButtonImageArabic = Art("LanguageArabic");
        language.LanguageButtonImageEnglish = Art("LanguageEnglish");
        // This call runs now, while the scene is built, so it comes after every language field is
        // set.
        language.ToArabic(); // the scene is laid out in Arabic

        // Settings, home and play-settings menus, quit
        var settings = Panel("SettingsMenu", canvas, active: false);
        var home = Panel("HomeMenu", canvas, active: false);
        var playSettings = Panel("PlaySettingMenu", canvas, active: false);
        Menu("SettingsButton", canvas, opens: settings);
        Menu("SettingsClose", settings, closes: settings);
        // Menu with neither opens nor closes adds ClickButtons, and the HomeButton script holds
        // the home and settings menus.
        var homeButton = Add<HomeButton>(Menu("HomeButton", settings));
        homeButton.HomeMenue = home;
        homeButton.EditSettingMenu = settings;
        var homeMenu = Add<HomeMenuButtons>(home);
        homeMenu.HomeMenue = home;
        homeMenu.EditSettingMenu = settings;
        homeMenu.ArabicLoadingPage = arabicLoading;
        homeMenu.EnglishLoadingPage = englishLoading;
        // HomeAccept and HomeBack call the home menu's AcceptButton and BackButton.
        Tappable("HomeAccept", home, homeMenu.AcceptButton);
        Tappable("HomeBack", home, homeMenu.BackButton);
        // The play-settings button opens its menu through its own field, not through OpenMenu.
        Add<PlaySettingButton>(Menu("PlaySettingButton", settings)).PlaySettingMenu = playSettings;
        var playMenu = Add<PlaySettingButtonMenu>(playSettings);
        playMenu.PlaySettingMenue = playSettings;
        playMenu.ArabicLoadingPage = arabicLoading;
        playMenu.EnglishLoadingPage = englishLoading;
        Tappable("PlaySettingAccept", playSettings, playMenu.AcceptButton);
        Tappable("PlaySettingBack", playSettings, playMenu.BackButton);
        // Quit sits inside settings.
        Add<CloseAppButton>(Panel("QuitButton", settings));

        // Tutorial, its quiz page, and the line drawn by a press and a release
        var tutorial = Panel("Tutorial", canvas, active: false);
        // The tutorial starts hidden, with three LastTut panels at x -300, 0 and 300, and with
        // buttons to open and close it.
        Add<ScaleScreen>(tutorial);
        Panel("LastTut1", tutorial, -300, 100);
        Panel("LastTut2", tutorial, 0, 100);
        Panel("LastTut3", tutorial, 300, 100);
        Menu("TutorialClose", tutorial, closes: tutorial);
        Menu("TutorialButton", canvas, opens: tutorial);
        var quizTutorial = Panel("Quiz1Tutorial", tutorial, active: false);
        // GoQuiz1 shows the hidden quiz tutorial page inside the tutorial.
        Add<GoQuiz1>(Menu("GoQuiz1", tutorial)).ShowQuiz1 = quizTutorial;
        // Show prints each point of this LineRenderer.
        var line = Go("LineTest", null);
        Add<LineRenderer>(line);
        Add<LineTest>(line);
    }

    static void PlayOnlineStory()
    {
        Camera();
        // A sound object named Kids Ident_D with a blank clip.
        Sound(Go("Kids Ident_D", null));
        Add<Canvas>(Go("Canvas", null));
        // Button sounds sit at the scene root here.
        ButtonSounds(null);
        var stories = Add<OnlineStoriesProperties>(Go("Stories", null));
        // The Story object starts inactive and is tagged "Story".
        stories.Story = Go("Story", stories.gameObject, active: false);
        stories.Story.tag = "Story";
        var cover = Add<StoryCoverSwitch>(Panel("StoryCover", null));
        cover.ArabicCover = Art("StoryCoverArabic");
        cover.EnglishCover = Art("StoryCoverEnglish");

        var pages = Add<OnlineCanvasProperties>(Go("KidCanvases", null));
        // Canvas1 to Canvas10 go under KidCanvases, and only Canvas1 starts active. Each has
        // BGPosition as child 0 and AssetsGroup as child 1.
        pages.KidCanvases = new GameObject[Pages];
        for (int i = 1; i <= Pages; i++)
        {
            var page = Go("Canvas" + i, pages.gameObject, active: i == 1);
            Add<ToLoadEditPerPage>(page);
            Go("BGPosition", page);
            Go("AssetsGroup", page);
            pages.KidCanvases[i - 1] = page;
        }
        var storyEndings = new GameObject[2];
        var quizEndings = new GameObject[2];
        string[] languages = { "Arabic", "English" };
        // One story-ending page and one quiz-ending page per language, each with its own replay
        // button.
        for (int i = 0; i < 2; i++)
        {
            storyEndings[i] = Panel("StoryEndingPage" + languages[i], null, active: false);
            Add<EndingReplayStory>(Panel("ReplayStory" + languages[i], storyEndings[i]));
            quizEndings[i] = Panel("QuizEndingPage" + languages[i], null, active: false);
            Add<EndingReplayStory>(Panel("ReplayAfterQuiz" + languages[i], quizEndings[i]));
        }
        var storyQuizArabic = Panel("StoryQuizEndingPageArabic", null, active: false);
        var storyQuizEnglish = Panel("StoryQuizEndingPageEnglish", null, active: false);
        foreach (var page in new[] { storyQuizArabic, storyQuizEnglish })
        {
            // "StoryQuizEndingPage" is 19 characters long, so the buttons are named
            // StartQuizArabic and StartQuizEnglish. Each button holds both pages.
            var start = Add<OpenQuizAfterEndingMenu>(Panel("StartQuiz" + page.name.Substring(19), page));
            start.StoryQuizEndingPageArabic = storyQuizArabic;
            start.StoryQuizEndingPageEnglish = storyQuizEnglish;
        }
        pages.StoryEndingPageArabic = storyEndings[0];
        pages.StoryEndingPageEnglish = storyEndings[1];
        pages.QuizEndingPageArabic = quizEndings[0];
        pages.QuizEndingPageEnglish = quizEndings[1];
        pages.StoryQuizEndingPageArabic = storyQuizArabic;
        pages.StoryQuizEndingPageEnglish = storyQuizEnglish;
        Label("CanvasNumberText", null);
        var turn = Add<OnlineCanvasPageButtons>(Go("PageButtons", null));
        // Next and Back call NextCanvas and BackCanvas, and the page properties store them as
        // well.
        pages.NextButton = Tappable("NextButton", null, turn.NextCanvas).gameObject;
        pages.BackButton = Tappable("BackButton", null, turn.BackCanvas).gameObject;

        var quizzes = Go("Quizzes", null);
        var container = Go("QuizzesContainer", quizzes);
        // Starts with an empty Quizzes array and hidden quiz count, next, back, close and save
        // objects.
        var property = Add<QuizProperty>(quizzes);
        property.QuizzesParentContainer = container;
        property.Quizzes = new GameObject[0];
        property.QuizTotalText = Label("QuizNumberText", null).gameObject;
        property.QuizTotalText.SetActive(false);
        property.NextQuizButton = Panel("NextQuizButton", null, active: false);
        property.BackQuizButton = Panel("BackQuizButton", null, active: false);
        property.CloseQuizButton = Panel("QuizCloseButton", null, active: false);
        property.TempSaveButton = Panel("QuizSave", null, active: false);
        // Gets the same array object as KidCanvases.
        Add<QuizAudioProperty>(quizzes).StoryPages = pages.KidCanvases;
        var manager = Go("SaveLoadGameManager", null);
        Add<LoadOnlineStory>(manager);
        // Loaded quizzes go into the QuizzesContainer.
        Add<LoadOnlineQuiz>(manager).QuizzesParent = container;
        Sound(Go("RightAnswerAudio", null));
        Sound(Go("WrongAnswerAudio", null));
        Add<Animation>(Go("QuizRightAnswerAnim", null));
        Add<Animation>(Go("QuizWrongAnswerAnim", null));

        // The home box and the error box, whose sprites follow the language
        var homeBox = Panel("HomeBackBox", null, active: false);
        var loadingArabic = Panel("ArabicLoadingPage", null, active: false);
        var loadingEnglish = Panel("EnglishLoadingPage", null, active: false);
        // HomeButton opens the hidden home box. Yes calls AcceptButton, and No closes the box.
        Menu("HomeButton", null, opens: homeBox);
        var homeMenu = Add<HomeMenuButtons>(homeBox);
        homeMenu.ArabicLoadingPage = loadingArabic;
        homeMenu.EnglishLoadingPage = loadingEnglish;
        var yes = Tappable("HomeYesButton", homeBox, homeMenu.AcceptButton);
        var no = Menu("HomeNoButton", homeBox, closes: homeBox);
        var errorBox = Panel("ErrorBox", null, active: false);
        var errorAccept = Menu("ErrorBoxAccept", errorBox, closes: errorBox);
        // Receives the images and sprites, but no language method is called here.
        var language = Add<LanguageOnlineStory>(Go("LanguageOnlineStory", null));
        language.HomeBackBox = homeBox.GetComponent<Image>();
        language.HomeYesButton = yes.GetComponent<Image>();
        language.HomeNoButton = no.GetComponent<Image>();
        language.ErrorMunuBG = errorBox.GetComponent<Image>();
        language.ErrorAcceptButton = errorAccept.GetComponent<Image>();
        language.HomeBackBoxArabic = Art("HomeBoxArabic");
        language.HomeBackBoxEnglish = Art("HomeBoxEnglish");
        language.HomeYesButtonArabic = Art("YesArabic");
        language.HomeYesButtonEnglish = Art("YesEnglish");
        language.HomeNoButtonArabic = Art("NoArabic");
        language.HomeNoButtonEnglish = Art("NoEnglish");
        language.ErrorMunuBGArabic = Art("ErrorBoxArabic");
        language.ErrorMunuBGEnglish = Art("ErrorBoxEnglish");
        language.ErrorAcceptArabic = Art("OkArabic");
        language.ErrorAcceptEnglish = Art("OkEnglish");
    }

    static void IconDrag()
    {
        Camera();
        Add<Canvas>(Go("Canvas", null));
        ButtonSounds(null);
        // The quiz editor keeps its own QuizzesContainer and hidden count label.
        Add<OnlineLoadedStory>(Go("StoryIds", null));
        var quizzes = Go("Quizzes", null);
        var container = Go("QuizzesContainer", quizzes);
        var property = Add<QuizProperty>(quizzes);
        property.Quizzes = new GameObject[0];
        property.QuizzesParentContainer = container;
        var count = Label("QuizNumberText", null).gameObject;
        count.SetActive(false);
        var buttons = Add<QuizPropertyButtons>(Go("QuizPropertyButtons", null));
        // Next and Back start hidden and call QuizPropertyButtons' NextButton and BackButton.
        var next = Tappable("NextQuizButton", null, buttons.NextButton, active: false).gameObject;
        var back = Tappable("BackQuizButton", null, buttons.BackButton, active: false).gameObject;
        var menu = Panel("QuizMenu", null, active: false);
        var add = Menu("AddQuizButton", null);
        // Menu gives the add button ClickButtons, and a Button on it calls AddQuizButton.
        add.AddComponent<Button>().onClick.AddListener(buttons.AddQuizButton);
        var save = Panel("QuizSave", null, active: false);
        var close = Panel("QuizCloseButton", null, active: false);
        var closeDialog = Panel("CloseQuizDialog", null, active: false);
        // The close button opens the save-or-discard dialog.
        Add<OpenMenu>(close).TheMenuToOpen = closeDialog;
        var edit = Panel("EditButton", null);
        property.NextQuizButton = next;
        property.BackQuizButton = back;
        property.QuizTotalText = count;
        property.CloseQuizButton = close;
        property.TempSaveButton = save;
        buttons.QuizMenu = menu;
        buttons.QuizzesParentContainer = container;
        buttons.QuizNumberText = count;
        buttons.NextQuizButton = next;
        buttons.BackQuizButton = back;

        // Tapping QuizButton makes the add button visible. ShowQuizeMenu sits on the same object.
        var open = Tappable("QuizButton", null, () => add.SetActive(true));
        var show = Add<ShowQuizeMenu>(open.gameObject);
        show.ShowQuizMenuHolder = menu;
        show.EditButton = edit;
        show.QuizNumberText = count;
        show.QuizCloseButton = close;
        show.QuizSaveButton = save;

        var backFromMenu = Add<QuizMenuBackButton>(menu);
        backFromMenu.QuizMenu = menu;
        backFromMenu.QuizCloseButton = close;
        backFromMenu.QuizSaveButton = save;
        backFromMenu.QuizNumberText = count;
        // The back button calls the menu script's OnMouseDown through a lambda.
        Tappable("QuizMenuBack", menu, () => backFromMenu.OnMouseDown());
        var infoBoxes = new[] { Panel("QuizType1InfoBox", menu, active: false), Panel("QuizType2InfoBox", menu, active: false), Panel("QuizType3InfoBox", menu, active: false) };
        string[] types = { "TextMultiQuiz", "ImageMultiQuiz", "SortImageQuiz", "LinkWordsQuiz" };
        // Four add buttons sit at x -300, -100, 100 and 300, and exactly one type flag is true on
        // each.
        for (int i = 0; i < types.Length; i++)
        {
            var select = Add<SelectQuizType>(Panel("Add" + types[i], menu, -300 + 200 * i, 0));
            select.TextMultiQuiz = i == 0;
            select.ImageMultiQuiz = i == 1;
            select.SortImageQuiz = i == 2;
            select.LinkWordsQuiz = i == 3;
            select.QuizzesParent = container;
            select.QuizMenu = menu;
            select.QuizCloseButton = close;
            select.QuizSaveButton = save;
            select.QuizNumberText = count;
            // LinkWordsQuiz gets no info panel. Each of the other three gets one flag and all
            // three info boxes.
            if (i > 2) continue;
            var info = Add<QuizTypeInfo>(Panel(types[i] + "Info", menu, -300 + 200 * i, -100));
            info.Quiz1 = i == 0;
            info.Quiz2 = i == 1;
            info.Quiz3 = i == 2;
            info.QuizType1InfoBox = infoBoxes[0];
            info.QuizType2InfoBox = infoBoxes[1];
            info.QuizType3InfoBox = infoBoxes[2];
        }

        // The save button holds the menu, the add, next and back buttons, the count and the
        // container.
        var tempSave = Add<QuizTempSave>(save);
        tempSave.QuizMenu = menu;
        tempSave.QuizCloseBuuton = close;
        tempSave.AddQuizButton = add;
        tempSave.NextQuizButton = next;
        tempSave.BackQuizButton = back;
        tempSave.QuizCountText = count;
        tempSave.QuizzesParentContainer = container;
        var closer = Add<CloseQuiz1>(closeDialog);
        closer.QuizMenu = menu;
        closer.QuizSave = save;
        closer.AddNewQuizButton = add;
        closer.NextQuizButton = next;
        closer.BackQuizButton = back;
        closer.QuizCountText = count;
        closer.CloseQuizButton = close;
        closer.QuizzesParentContainer = container;
        closer.EditButton = edit;
        // No and Yes call CloseQuiz1's NoSave and YesSave.
        Tappable("NoSaveButton", closeDialog, closer.NoSave);
        Tappable("YesSaveButton", closeDialog, closer.YesSave);

        var toEdit = Add<ToEditPlayQuiz>(edit);
        // A tap calls EditQuiz, and the script holds the mark sprites.
        edit.AddComponent<Button>().onClick.AddListener(toEdit.EditQuiz);
        toEdit.CloseQuizButton = close;
        toEdit.MakeQuizButton = add;
        toEdit.Wrong = Art("Wrong");
        toEdit.True = Art("True");
        toEdit.LetterA = Art("LetterA");
        toEdit.LetterB = Art("LetterB");
        toEdit.DeleteBin = Art("DeleteBin");

        var assetMenu = Go("ImageAssetMenu", null);
        // The animals panel starts hidden and holds Cat, Dog and Fish, the same names as the
        // Animals entries in Prefabs.Assets.
        var animals = Go("AnimalsPanel", assetMenu, active: false);
        foreach (var asset in new[] { "Cat", "Dog", "Fish" })
        {
            var pick = Add<SelectImageAsset>(Panel(asset, animals));
            pick.Animals = true;
            pick.ImageAssetMenu = assetMenu;
        }
    }
}
