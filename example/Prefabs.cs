/*
 * Registers a builder with Engine for each Resources path the scripts load. Each call to a builder
 * makes a fresh, unparented object tree. Child order matters because this file reads children by
 * index, for example a Field's placeholder at child 0. The quiz prefabs share QuizRoot for the
 * tag, ToEditPerQuiz, the background and the question field, and share AudioHolder for the
 * question audio. They differ in their options, items and mark sprites. Several components are
 * added disabled, so Game's drag handlers and tap listing skip them until something enables them.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The prefabs the scripts pass to Resources.Load, with the children, names, tags and components
/// the scripts look up. Art is blank.
/// </summary>
public static class Prefabs
{
    /// <summary>Page assets by category, as the sample data names them.</summary>
    public static readonly string[] Assets =
    {
        "Animals/Cat", "Animals/Dog", "Animals/Fish", "Transportations/Car", "Food/Apple", "Plants/Tree",
    };

    public static void Register()
    {
        // The foreach variable is fresh on each iteration, so each lambda builds the asset for its
        // own path.
        foreach (var path in Assets) Engine.AddPrefab(path, () => Asset(path));
        Engine.AddPrefab("LettersSymbols/Bubble", Bubble);
        Engine.AddPrefab("Background/Park", () => Panel("Park", null));
        Engine.AddPrefab("InputFieldTextEditable2", PageText);
        Engine.AddPrefab("OnlineRecordButton", RecordButton);
        // The two covers and the two report rows differ only in the name passed to a shared
        // builder.
        Engine.AddPrefab("OnlineStoryCovers/OnlinePlayStory_1", () => Cover("OnlinePlayStory_1"));
        Engine.AddPrefab("OnlineStoryCovers/OnlinePlayStory_2", () => Cover("OnlinePlayStory_2"));
        Engine.AddPrefab("QuizReport/WhiteRaw", () => ReportRow("WhiteRaw"));
        Engine.AddPrefab("QuizReport/BlueRaw", () => ReportRow("BlueRaw"));
        Engine.AddPrefab("Quizzes/TextMultiQuiz", () => MultiQuiz("TextMultiQuiz", false));
        Engine.AddPrefab("Quizzes/ImageMultiQuiz", () => MultiQuiz("ImageMultiQuiz", true));
        Engine.AddPrefab("Quizzes/SortImageQuiz", () => SortQuiz("SortImageQuiz", true));
        Engine.AddPrefab("Quizzes/SortTextQuiz", () => SortQuiz("SortTextQuiz", false));
        Engine.AddPrefab("Quizzes/WordToLetterQuiz", WordToLetterQuiz);
        Engine.AddPrefab("Quizzes/MatchImageToWord", MatchImageToWord);
        Engine.AddPrefab("Quizzes/LinkWordsQuiz", LinkWordsQuiz);
    }

    /// <summary>A page asset: the root is placed and turned, child 0 is scaled and shows the art.</summary>
    static GameObject Asset(string path)
    {
        // Keeps the text after the first slash: "Animals/Cat" gives a root "Cat" whose child 0 is
        // "CatImage". A path with no slash gives IndexOf -1, so the whole path is used.
        var name = path.Substring(path.IndexOf('/') + 1);
        var root = Go(name, null);
        Panel(name + "Image", root);
        return root;
    }

    static GameObject Bubble()
    {
        var root = Go("Bubble", null);
        var image = Panel("BubbleImage", root);
        // The input starts inactive, which hides its field and its BubbleText child until
        // something activates it.
        var input = Panel("BubbleInput", image, active: false);
        Add<InputField>(input);
        Label("BubbleText", input);
        return root;
    }

    static GameObject PageText()
    {
        var root = Panel("PageText", null);
        Add<InputField>(root);
        Label("Text", root);
        return root;
    }

    static GameObject RecordButton()
    {
        var root = Panel("OnlineRecordButton", null);
        var record = Add<OnlinRecord>(root);
        // The button first shows the play sprite, and a tap calls PlayRecordAudio.
        record.PlayRecordSprite = Art("PlayRecord");
        record.PauseRecordSprite = Art("PauseRecord");
        root.GetComponent<Image>().sprite = record.PlayRecordSprite;
        root.AddComponent<Button>().onClick.AddListener(record.PlayRecordAudio);
        return root;
    }

    static GameObject Cover(string name)
    {
        // Child 0 is the back panel, followed by the four labels that LoadOnlineCoverInfo fills.
        var root = Panel(name, null);
        Panel(name + "Back", root);
        var info = Add<LoadOnlineCoverInfo>(root);
        info.StoryText = Label("StoryTitle", root);
        info.AuthorText = Label("StoryAuthor", root);
        info.DateText = Label("StoryDate", root);
        info.StoryId = Label("StoryIdText", root);
        var cover = Add<OnlineStoryCoverSwitch>(root);
        cover.ArabicCover = Art("CoverArabic");
        cover.EnglishCover = Art("CoverEnglish");
        Add<PlayOnlineStory>(root);
        // DeleteStory and ReportArea/QuizReportButton each carry their own script on a child of
        // the cover.
        Add<DeleteOnlineStory>(Panel("DeleteStory", root));
        Add<QuizReportDisplay>(Panel("QuizReportButton", Go("ReportArea", root)));
        return root;
    }

    static GameObject ReportRow(string name)
    {
        var root = Panel(name, null);
        // Panel adds no children, so these labels are children 0 to 3 in this column order.
        foreach (var column in new[] { "StudentId", "StudentName", "Attempt1", "Attempt2" }) Label(column, root);
        return root;
    }

    /// <summary>Child 0 the background, child 1 the question field.</summary>
    static GameObject QuizRoot(string type, out InputField question)
    {
        var root = Go(type, null);
        // The tag is the same string as the quiz type and the root's name.
        root.tag = type;
        Add<ToEditPerQuiz>(root);
        Panel("QuizBackground", root);
        // Field adds placeholder and text as its children 0 and 1, and the question field sits at
        // y 250.
        question = Field("Question", root, 0, 250);
        return root;
    }

    /// <summary>The question audio: a holder whose child 1 is the record button.</summary>
    static void AudioHolder(GameObject quiz)
    {
        var holder = Go("QuestionAudio", quiz, -400, 250);
        Panel("RecordAudioButton", holder);
        var button = Panel("RecordQuestionButton", holder);
        // The holder's child 0 is RecordAudioButton and child 1 is RecordQuestionButton, which
        // carries RecordQuizButton.
        Add<RecordQuizButton>(button);
    }

    static GameObject MultiQuiz(string type, bool images)
    {
        var root = QuizRoot(type, out var question);
        Add<QuizRightAnswerTotal>(root);
        // The language switch gets the question's placeholder label, which is child 0 of the
        // field.
        Add<MultiQuizLanguageSwitch>(root).QuestionPlaceHolderText = question.transform.GetChild(0).GetComponent<Text>();
        if (!images) Add<AnswerTextColor>(root);
        for (int i = 1; i <= 4; i++)
        {
            // Four options sit at x -300, -100, 100 and 300.
            var option = Panel("Option" + i, root, -300 + 200 * (i - 1), 0);
            // AnswerQuestion is added disabled.
            Add<AnswerQuestion>(option).enabled = false;
            if (images)
            {
                // In the image variant child 0 is the answer image. In the text variant it is the
                // answer field. In both cases ButtonAction is child 1.
                Add<AnswerImageName>(Panel("AnswerImage" + i, option));
                var open = Add<ImageAssetMenuOpen>(option);
                open.QuizKind = "ImageMultiQuiz";
                open.enabled = false;
            }
            else
            {
                Field("AnswerText" + i, option);
            }
            var action = Panel("ButtonAction" + i, option);
            // Each mark button knows its option number and holds the True, Wrong and DeleteBin
            // sprites, with a sign panel as its child.
            var marks = Add<QuizButtonAction>(action);
            marks.QuizButtonNumber = i;
            marks.True = Art("True");
            marks.Wrong = Art("Wrong");
            marks.DeleteBin = Art("DeleteBin");
            Panel("QuizButtonSing" + i, action);
        }
        AudioHolder(root);
        return root;
    }

    static GameObject SortQuiz(string type, bool images)
    {
        var root = QuizRoot(type, out var question);
        // Its own number of sort items; LoadOnlineQuiz sets the stored count for play.
        Add<BoxItemTotal>(root).TotalBoxItems = 5;
        var language = Add<SortQuizLanguageSwitch>(root);
        language.QuestionPlaceHolderText = question.transform.GetChild(0).GetComponent<Text>();
        // The two boxes are 200 by 200 triggers at x -250 and 250. Each has its name field as
        // child 0 and an edit panel as child 1.
        var boxes = new[] { Panel("BoxA", root, -250, 50), Panel("BoxB", root, 250, 50) };
        foreach (var box in boxes)
        {
            Box(box, 200, 200);
            Field(box.name + "Name", box);
            Panel(box.name + "Edit", box);
        }
        // Child 0 of the box is the name field, and its child 0 is the placeholder label.
        language.BoxAInputHolder = boxes[0].transform.GetChild(0).GetChild(0).GetComponent<Text>();
        language.BoxBInputHolder = boxes[1].transform.GetChild(0).GetChild(0).GetComponent<Text>();
        var items = new GameObject[5];
        for (int i = 1; i <= 5; i++)
        {
            // Items sit at x -300, -150, 0, 150 and 300, at y -200.
            var item = Panel((images ? "SortItem" : "SortTextItem") + i, root, -300 + 150 * (i - 1), -200);
            items[i - 1] = item;
            var button = Add<Button>(item);
            // Image items are dragged whole. Text items drag their SortText field instead, so the
            // collider and SortQuizDrag go on that field.
            GameObject dragged = item;
            if (images)
            {
                Add<AnswerImageName>(Panel("SortImage" + i, item));
                var open = Add<ImageAssetMenuOpen>(item);
                open.QuizKind = "ImageSortQuiz";
                open.enabled = false;
                // The listener calls OnMouseDown directly, which does not depend on the
                // component's enabled flag.
                button.onClick.AddListener(open.OnMouseDown);
            }
            else
            {
                dragged = Field("SortText" + i, item).gameObject;
            }
            Box(dragged, 60, 60);
            Add<SortQuizDrag>(dragged).IsImageSortDrag = images;
            var action = Panel("ButtonAction" + i + "Quiz3", item);
            var marks = Add<SortQuizAnswerActionButton>(action);
            marks.QuizButtonNumber = i;
            marks.BoxName = "";
            marks.LetterA = Art("LetterA");
            marks.LetterB = Art("LetterB");
            marks.DeleteBin = Art("DeleteBin");
            Panel("Quiz3ButtonSing" + i, action);
        }
        AudioHolder(root);
        var spots = Go("Spots", root);
        // Each spot shares its item's position and becomes that item's OriginalPosition.
        for (int i = 1; i <= 5; i++)
        {
            var spot = Go("Spot" + i, spots, -300 + 150 * (i - 1), -200);
            // The drag sits on the item in the image variant and on child 0, the SortText field,
            // in the text variant.
            var drag = items[i - 1].GetComponent<SortQuizDrag>() ?? items[i - 1].transform.GetChild(0).GetComponent<SortQuizDrag>();
            drag.OriginalPosition = spot.transform;
        }
        return root;
    }

    static GameObject WordToLetterQuiz()
    {
        // Root children in order: background, question, image box, Word field, Letters,
        // LetterSlots, WordHint, then QuestionAudio.
        var root = QuizRoot("WordToLetterQuiz", out _);
        Add<SetLetters>(root);
        Add<AnswerImageName>(Panel("QuestionImage", Panel("QuestionImageBox", root)));
        Field("Word", root);
        Panel("Letters", root);
        Panel("LetterSlots", root);
        Panel("WordHint", root);
        AudioHolder(root);
        return root;
    }

    static GameObject MatchImageToWord()
    {
        var root = QuizRoot("MatchImageToWord", out _);
        Add<CheckDoneQuiz>(root);
        for (int i = 1; i <= 3; i++)
        {
            // Three pairs sit at x -300, 0 and 300. Each pair has a word field and an image box
            // with a Button holding the pair image.
            var pair = Panel("Pair" + i, root, -300 + 300 * (i - 1), 0);
            Field("PairWord" + i, pair);
            var box = Panel("PairImageBox" + i, pair);
            Add<Button>(box);
            Add<AnswerImageName>(Panel("PairImage" + i, box));
        }
        AudioHolder(root);
        return root;
    }

    /// <summary>
    /// Five options in a row (child 2) and five main tags (child 3), each with a net that moves
    /// sideways; option buttons 1 to 5 tag their option BoxA, BoxD, BoxC, BoxB, BoxE, so the nets'
    /// options follow that order.
    /// </summary>
    static GameObject LinkWordsQuiz()
    {
        var root = QuizRoot("LinkWordsQuiz", out _);
        var hasText = Add<MainTagHasText>(root);
        var options = Go("Options", root);
        var option = new GameObject[5];
        for (int i = 1; i <= 5; i++)
        {
            // Options sit at x -300, -175, -50, 75 and 200, each a 100 by 100 trigger.
            option[i - 1] = Panel("LinkOption" + i, options, -300 + 125 * (i - 1), -150);
            Box(option[i - 1], 100, 100);
            Field("LinkOptionText" + i, option[i - 1]);
            var action = Panel("ButtonAction" + i + "Quiz4", option[i - 1]);
            var marks = Add<LinkWordActionButton>(action);
            marks.QuizButtonNumber = i;
            // Option i shows the art "Letter" plus i.
            marks.LetterAssignedToIt = Art("Letter" + i);
            marks.DeleteBin = Art("DeleteBin");
            Panel("Quiz4ButtonSing" + i, action);
        }
        var tags = Go("MainTags", root);
        var mainTag = new GameObject[5];
        // All five tags sit at the same spot, and only MainTag1 starts active.
        for (int i = 1; i <= 5; i++) mainTag[i - 1] = Panel("MainTag" + i, tags, 0, 150, active: i == 1);
        // The nets are built only after every tag and option exists, because each net references
        // all five of both.
        for (int i = 1; i <= 5; i++)
        {
            Field("MainTagText" + i, mainTag[i - 1]);
            Panel("MainTagEdit" + i, mainTag[i - 1]);
            // The net is an 80 by 600 trigger. NetHome sits at the same local position and is the
            // net's OriginalPosition.
            var net = Panel("FishNet" + i, mainTag[i - 1], 350, -50);
            Box(net, 80, 600);
            var home = Go("NetHome" + i, mainTag[i - 1], 350, -50);
            var fish = Add<DragFishNet>(net);
            // Disabled, so Game.Drag sends it no drag calls until it is enabled.
            fish.enabled = false;
            fish.OriginalPosition = home.transform;
            // Exactly one box flag is true per net: net 1 is A, net 2 is B, and so on up to net 5,
            // which is E.
            fish.BoxA = i == 1;
            fish.BoxB = i == 2;
            fish.BoxC = i == 3;
            fish.BoxD = i == 4;
            fish.BoxE = i == 5;
            fish.OptionA = option[0];
            fish.OptionD = option[1];
            fish.OptionC = option[2];
            fish.OptionB = option[3];
            fish.OptionE = option[4];
            fish.Q1 = mainTag[0];
            fish.Q2 = mainTag[1];
            fish.Q3 = mainTag[2];
            fish.Q4 = mainTag[3];
            fish.Q5 = mainTag[4];
            fish.QuizParent = root;
            fish.FishNetInHandSprite = Art("FishNetInHand");
            fish.FishNetDragSprite = Art("FishNetDrag");
        }
        hasText.Q1 = mainTag[0];
        hasText.Q2 = mainTag[1];
        hasText.Q3 = mainTag[2];
        hasText.Q4 = mainTag[3];
        hasText.Q5 = mainTag[4];
        AudioHolder(root);
        // The tag-cycling button at (0, 300) gets all five tags in order.
        var cycle = Add<SelectMainTag>(Panel("SelectMainTagButton", root, 0, 300));
        cycle.MainTagA = mainTag[0];
        cycle.MainTagB = mainTag[1];
        cycle.MainTagC = mainTag[2];
        cycle.MainTagD = mainTag[3];
        cycle.MainTagE = mainTag[4];
        return root;
    }
}
