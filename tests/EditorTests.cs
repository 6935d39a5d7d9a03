/*
 * Drives the quiz editor of the IconDrag scene through taps and frames, then checks the quizzes,
 * buttons, counters and sprites it leaves behind. Each test runs inside a using Stage block and
 * starts the scene with Editor, which first stores a mood and a language in PlayerPrefs. Each test
 * then opens the menu with QuizButton and adds its first quiz from that menu; later quizzes come
 * through AddQuiz, which reopens the menu first. Quizzes and Quiz read the live editor through
 * GameObject.Find on the Quizzes object, which finds only active objects. Quiz numbers are
 * 1-based, and QuizNumberText reads total/current.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Stage;

/// <summary>The quiz editor in the IconDrag scene.</summary>
public class EditorTests
{
    /// <summary>
    /// Stores StoryMood and CurrentLanguage before Game.Start, so both are already set when the
    /// scene loads. The placeholder theory changes the language after this call and relies on it
    /// still being read later.
    /// </summary>
    static void Editor(string mood)
    {
        PlayerPrefs.SetString("StoryMood", mood);
        PlayerPrefs.SetString("CurrentLanguage", "English");
        Game.Start("IconDrag");
    }

    /// <summary>
    /// Opens the add menu and taps "Add" + type, so AddQuiz("SortImageQuiz") taps AddSortImageQuiz.
    /// The frame afterwards lets the new quiz appear before the test inspects it.
    /// </summary>
    static void AddQuiz(string type)
    {
        Game.Tap("AddQuizButton");
        Game.Tap("Add" + type);
        Engine.Frame();
    }

    /// <summary>
    /// Holds the quiz list and the current index. Several tests compare the names in its Quizzes
    /// list, in order.
    /// </summary>
    static QuizProperty Quizzes { get { return GameObject.Find("Quizzes").GetComponent<QuizProperty>(); } }

    /// <summary>
    /// Maps the 1-based number n to child n-1 under the first child of Quizzes, so Quiz(1) is child
    /// 0. An n beyond the child count makes GetChild throw.
    /// </summary>
    static GameObject Quiz(int n) { return GameObject.Find("Quizzes").transform.GetChild(0).GetChild(n - 1).gameObject; }

    [Fact]
    public void WithNoQuizzesTheMenuOpensAndItsBackButtonLeadsToTheStory()
    {
        using (new Stage())
        {
            Editor("Create");
            // With no quiz added yet, the menu's back button is flagged to return to the story
            // rather than to a quiz. Leaving the menu that way shows no close button.
            Game.Tap("QuizButton");
            Assert.True(Shown("QuizMenu"));
            Assert.True(Game.Find("QuizMenu").GetComponent<QuizMenuBackButton>().BackToStory);
            Game.Tap("QuizMenuBack");
            Assert.False(Shown("QuizMenu"));
            Assert.False(Shown("QuizCloseButton"));
        }
    }

    [Fact]
    public void AnAddedQuizBecomesCurrentWithTheEditorButtonsAndTheMenuLeadsBackToIt()
    {
        using (new Stage())
        {
            Editor("Create");
            Game.Tap("QuizButton");
            // The info boxes show one at a time: opening the type 3 info hides the type 1 box, and
            // tapping the type 1 button again hides the type 3 box.
            Game.Tap("TextMultiQuizInfo");
            Assert.True(Shown("QuizType1InfoBox"));
            Game.Tap("SortImageQuizInfo");
            Assert.False(Shown("QuizType1InfoBox"));
            Assert.True(Shown("QuizType3InfoBox"));
            Game.Tap("TextMultiQuizInfo");
            Assert.False(Shown("QuizType3InfoBox"));
            Game.Tap("AddTextMultiQuiz");
            Engine.Frame();
            // The first added quiz is named Quiz1, becomes current (CurrentQuiz 1) and brings up
            // the close and save buttons. The number reads 1/1.
            Assert.Equal("Quiz1", Quiz(1).name);
            Assert.True(Quiz(1).activeSelf);
            Assert.Equal(1, Quizzes.CurrentQuiz);
            Assert.True(Shown("QuizCloseButton"));
            Assert.True(Shown("QuizSave"));
            Assert.Equal("1/1", TextOf("QuizNumberText"));
            // Opening the add menu hides the current quiz. Leaving the menu by its back button
            // then shows that same quiz again instead of returning to the story.
            Game.Tap("AddQuizButton");
            Assert.False(Quiz(1).activeSelf);
            Game.Tap("QuizMenuBack");
            Assert.False(Shown("QuizMenu"));
            Assert.True(Quiz(1).activeSelf);
        }
    }

    [Fact]
    public void NextAndBackAreOfferedOnlyWhereAQuizLies()
    {
        using (new Stage())
        {
            Editor("Create");
            Game.Tap("QuizButton");
            Game.Tap("AddTextMultiQuiz");
            AddQuiz("ImageMultiQuiz");
            AddQuiz("SortImageQuiz");
            // The last quiz added is the current one, so Next is hidden.
            Assert.Equal(new[] { "Quiz1", "Quiz2", "Quiz3" }, Quizzes.Quizzes.Select(q => q.name));
            Assert.False(Shown("NextQuizButton"));
            // Each Back moves down one quiz. From 3 to 2 the number reads "3/2" and Next returns;
            // a second Back reaches quiz 1, where Back itself hides and quiz 2 goes inactive.
            Game.Tap("BackQuizButton");
            Engine.Frame();
            Assert.Equal("3/2", TextOf("QuizNumberText"));
            Assert.True(Shown("NextQuizButton"));
            Game.Tap("BackQuizButton");
            Engine.Frame();
            Assert.False(Shown("BackQuizButton"));
            Assert.False(Quiz(2).activeSelf);
            // Next from quiz 1 shows quiz 2, hides quiz 1 and returns the number to 3/2.
            Game.Tap("NextQuizButton");
            Engine.Frame();
            Assert.True(Quiz(2).activeSelf);
            Assert.False(Quiz(1).activeSelf);
            Assert.Equal("3/2", TextOf("QuizNumberText"));
        }
    }

    [Fact]
    public void ClosingWithoutSavingDiscardsOnlyTheQuizzesAddedSinceTheLastOpening()
    {
        using (new Stage())
        {
            Editor("Create");
            Game.Tap("QuizButton");
            Game.Tap("AddTextMultiQuiz");
            AddQuiz("SortImageQuiz");
            // Saving hides both the save button and the current quiz.
            Game.Tap("QuizSave");
            Assert.False(Shown("QuizSave"));
            Assert.False(Quiz(1).activeSelf);
            // The test writes QuizTotal = 2 itself before reopening. The reopened editor then
            // shows quiz 1 of 2 ("2/1"), with the saved second quiz flagged IsWasCreated.
            PlayerPrefs.SetInt("QuizTotal", 2);
            Game.Tap("QuizButton");
            Engine.Frame();
            Assert.True(Quiz(1).activeSelf);
            Assert.True(Quiz(2).GetComponent<ToEditPerQuiz>().IsWasCreated);
            Assert.Equal("2/1", TextOf("QuizNumberText"));
            Assert.True(Shown("QuizCloseButton"));
            // Quiz3 is added after the reopening. NoSave on the close dialog removes it from both
            // the list and QuizzesContainer, keeps Quiz1 and Quiz2, and closes the dialog.
            AddQuiz("ImageMultiQuiz");
            Assert.Equal("Quiz3", Quiz(3).name);
            Game.Tap("QuizCloseButton");
            Game.Tap("NoSaveButton");
            Engine.Frame();
            Assert.Equal(new[] { "Quiz1", "Quiz2" }, Quizzes.Quizzes.Select(q => q.name));
            Assert.Equal(2, Game.Find("QuizzesContainer").transform.childCount);
            Assert.False(Shown("CloseQuizDialog"));
        }
    }

    [Fact]
    public void InEditModeSavedQuizzesAreKeptAndUnsavedOnesDiscarded()
    {
        using (new Stage())
        {
            // In Edit mood, closing with YesSave marks the quiz IsEditable and hides the save
            // button. After the stored total is set to 1 and the editor reopened, save and close
            // show at once. An added SortImageQuiz is then dropped by NoSave, while the saved
            // Quiz1 remains.
            Editor("Edit");
            Game.Tap("QuizButton");
            Game.Tap("AddTextMultiQuiz");
            Game.Tap("QuizCloseButton");
            Game.Tap("YesSaveButton");
            Engine.Frame();
            Assert.True(Quiz(1).GetComponent<ToEditPerQuiz>().IsEditable);
            Assert.False(Shown("QuizSave"));
            PlayerPrefs.SetInt("QuizTotal", 1);
            Game.Tap("QuizButton");
            Engine.Frame();
            Assert.True(Quiz(1).activeSelf);
            Assert.True(Shown("QuizSave") && Shown("QuizCloseButton"));
            AddQuiz("SortImageQuiz");
            Game.Tap("QuizCloseButton");
            Game.Tap("NoSaveButton");
            Engine.Frame();
            Assert.Equal(new[] { "Quiz1" }, Quizzes.Quizzes.Select(q => q.name));
        }
    }

    [Theory]
    [InlineData("Create")]
    [InlineData("Edit")]
    public void AnUnsavedQuizBeforeAKeptOneLeavesOnlyTheKeptOneInTheList(string mood)
    {
        using (new Stage())
        {
            Editor(mood);
            Game.Tap("QuizButton");
            Game.Tap("AddTextMultiQuiz");
            AddQuiz("SortImageQuiz");
            // The flags are set by hand on the second quiz only, so NoSave discards the unsaved
            // first quiz. The kept quiz stays named Quiz2 rather than being renumbered, in both
            // moods.
            var kept = Quiz(2).GetComponent<ToEditPerQuiz>();
            kept.IsWasCreated = kept.IsEditable = true;
            Game.Tap("QuizCloseButton");
            Game.Tap("NoSaveButton");
            Engine.Frame();
            Assert.Equal(new[] { "Quiz2" }, Quizzes.Quizzes.Select(q => q.name));
        }
    }

    [Fact]
    public void EditUnlocksEveryQuizAndShowsEachAnswersStoredState()
    {
        using (new Stage())
        {
            Editor("Create");
            Game.Tap("QuizButton");
            Game.Tap("AddTextMultiQuiz");
            AddQuiz("SortImageQuiz");
            // Stored states are written straight into the components: a status into each of the
            // four answers of quiz 1 (children 2 to 5), a box name into a sort button of quiz 2,
            // and a lock on the question field. EditButton has to restore the editor view from
            // these.
            var statuses = new[] { "Right", "Wrong", "Null", "Right" };
            for (int i = 0; i < 4; i++) Quiz(1).transform.GetChild(2 + i).GetComponent<AnswerQuestion>().AnswerStatus = statuses[i];
            Quiz(2).transform.GetChild(4).GetChild(1).GetComponent<SortQuizAnswerActionButton>().BoxName = "BoxB";
            Quiz(1).transform.GetChild(1).GetComponent<InputField>().interactable = false;
            // EditButton unlocks the question and maps each stored status to a button counter:
            // Right gives 1, Wrong 2 and Null 0. So Right, Wrong, Null, Right read back as 1, 2,
            // 0, 1. The Wrong answer turns red (255, 0, 25) with its AnswerQuestion disabled.
            Game.Tap("EditButton");
            Assert.True(Quiz(1).transform.GetChild(1).GetComponent<InputField>().interactable);
            var wrong = Quiz(1).transform.GetChild(3);
            Assert.False(wrong.GetComponent<AnswerQuestion>().enabled);
            Assert.Equal((Color)new Color32(255, 0, 25, 255), wrong.GetComponent<Image>().color);
            Assert.Equal("Wrong", wrong.GetChild(1).GetChild(0).GetComponent<Image>().sprite.name);
            Assert.Equal(new[] { 1, 2, 0, 1 }, Enumerable.Range(2, 4).Select(i => Quiz(1).transform.GetChild(i).GetChild(1).GetComponent<QuizButtonAction>().QuestionSwitchCounter));
            // BoxName BoxB maps to counter 2 with the LetterB sprite, while the untouched sort
            // button under child 5 shows DeleteBin. The record button enters edit mood and the
            // quiz becomes editable.
            var sortButton = Quiz(2).transform.GetChild(4).GetChild(1);
            Assert.Equal(2, sortButton.GetComponent<SortQuizAnswerActionButton>().QuestionSwitchCounter);
            Assert.Equal("LetterB", sortButton.GetChild(0).GetComponent<Image>().sprite.name);
            Assert.Equal("DeleteBin", Quiz(2).transform.GetChild(5).GetChild(1).GetChild(0).GetComponent<Image>().sprite.name);
            Assert.True(Quiz(2).transform.GetChild(9).GetChild(1).GetComponent<RecordQuizButton>().IsEditMood);
            Assert.True(Quiz(2).GetComponent<ToEditPerQuiz>().IsEditable);
        }
    }

    [Fact]
    public void AnswerButtonsCycleTheirMarksWithTheTotalsInStep()
    {
        using (new Stage())
        {
            Editor("Create");
            Game.Tap("QuizButton");
            Game.Tap("AddTextMultiQuiz");
            // Each tap on an answer button steps a three-state cycle and keeps
            // QuizRightAnswerTotal in step. First comes right (1, 0) with the True sprite, then
            // wrong (0, 1) with the option red, then cleared (0, 0) with DeleteBin.
            var totals = Quiz(1).GetComponent<QuizRightAnswerTotal>();
            Game.Tap("ButtonAction2");
            Assert.Equal((1, 0), (totals.TotalRightAnswer, totals.TotalWrongAnswer));
            Assert.Equal("True", Of<Image>("QuizButtonSing2").sprite.name);
            Game.Tap("ButtonAction2");
            Assert.Equal((0, 1), (totals.TotalRightAnswer, totals.TotalWrongAnswer));
            Assert.Equal((Color)new Color32(255, 0, 25, 255), Of<Image>("Option2").color);
            Game.Tap("ButtonAction2");
            Assert.Equal((0, 0), (totals.TotalRightAnswer, totals.TotalWrongAnswer));
            Assert.Equal("DeleteBin", Of<Image>("QuizButtonSing2").sprite.name);

            // Saving closes the current quiz before the next type is added through the reopened
            // menu. The sort button cycles BoxA, BoxB and empty, moving the single count from
            // BoxATotalItem to BoxBTotalItem and then back to 0.
            Game.Tap("QuizSave");
            Game.Tap("QuizButton");
            AddQuiz("SortImageQuiz");
            var boxes = Quiz(2).GetComponent<BoxItemTotal>();
            Game.Tap("ButtonAction3Quiz3");
            Assert.Equal((1, 0, "BoxA"), (boxes.BoxATotalItem, boxes.BoxBTotalItem, Of<SortQuizAnswerActionButton>("ButtonAction3Quiz3").BoxName));
            Game.Tap("ButtonAction3Quiz3");
            Assert.Equal((0, 1, "BoxB"), (boxes.BoxATotalItem, boxes.BoxBTotalItem, Of<SortQuizAnswerActionButton>("ButtonAction3Quiz3").BoxName));
            Game.Tap("ButtonAction3Quiz3");
            Assert.Equal((0, 0, ""), (boxes.BoxATotalItem, boxes.BoxBTotalItem, Of<SortQuizAnswerActionButton>("ButtonAction3Quiz3").BoxName));

            Game.Tap("QuizSave");
            Game.Tap("QuizButton");
            AddQuiz("LinkWordsQuiz");
            // On the link quiz, the first tap leaves the option Untagged with DeleteBin. The
            // second tap tags it BoxD and shows the Letter2 sprite.
            Game.Tap("ButtonAction2Quiz4");
            Assert.Equal("Untagged", Game.Find("LinkOption2").tag);
            Assert.Equal("DeleteBin", Of<Image>("Quiz4ButtonSing2").sprite.name);
            Game.Tap("ButtonAction2Quiz4");
            Assert.Equal("BoxD", Game.Find("LinkOption2").tag);
            Assert.Equal("Letter2", Of<Image>("Quiz4ButtonSing2").sprite.name);
            // SelectMainTagButton shows exactly one MainTag at a time and wraps after the fifth,
            // so from MainTag1 six taps give 2, 3, 4, 5, 1, 2. The Where(Shown) check fails if
            // none or several are visible.
            string[] order = { "MainTag2", "MainTag3", "MainTag4", "MainTag5", "MainTag1", "MainTag2" };
            foreach (var tag in order)
            {
                Game.Tap("SelectMainTagButton");
                Assert.Equal(new[] { tag }, Enumerable.Range(1, 5).Select(i => "MainTag" + i).Where(Shown));
            }
        }
    }

    [Fact]
    public void APickedImageFillsItsBoxWithItsKeyAndMarksItRight()
    {
        using (new Stage())
        {
            Editor("Create");
            Game.Tap("QuizButton");
            Game.Tap("AddImageMultiQuiz");
            // In edit mode, tapping an image answer opens AnimalsPanel. Picking Cat closes the
            // panel, sets the sprite and the key "Animals-Cat", and marks the answer right
            // (counter 1).
            Game.Tap("EditButton");
            Game.Tap("Option3");
            Assert.True(Shown("AnimalsPanel"));
            Game.Tap("Cat");
            Assert.False(Shown("AnimalsPanel"));
            Assert.Equal("Cat", Of<Image>("AnswerImage3").sprite.name);
            Assert.Equal("Animals-Cat", Of<AnswerImageName>("AnswerImage3").AnswerImageTypeName);
            Assert.Equal(1, Of<QuizButtonAction>("ButtonAction3").QuestionSwitchCounter);

            Game.Tap("QuizSave");
            Game.Tap("QuizButton");
            AddQuiz("SortImageQuiz");
            // On a sort quiz, the picked image fills the item's SortImage and puts the item in
            // BoxA, which raises BoxATotalItem to 1.
            Game.Tap("SortItem2");
            Game.Tap("Dog");
            Assert.Equal("Dog", Of<Image>("SortItem2/SortImage2").sprite.name);
            Assert.Equal("Animals-Dog", Of<AnswerImageName>("SortItem2/SortImage2").AnswerImageTypeName);
            Assert.Equal("BoxA", Of<SortQuizAnswerActionButton>("ButtonAction2Quiz3").BoxName);
            Assert.Equal(1, Quiz(2).GetComponent<BoxItemTotal>().BoxATotalItem);
        }
    }

    [Theory]
    [InlineData("English", "Click to write the question")]
    [InlineData("Arabic", "إضغط لكتابة السؤال!")]
    public void AnswerTextsAreWhiteWhileEditingAndBlackInPlayAndPlaceholdersFollowTheLanguage(string language, string placeholder)
    {
        using (new Stage())
        {
            // The language is changed after Editor but before the quiz is added, and the
            // placeholder still follows it. Answer texts are white in Edit mood and turn black one
            // frame after StoryMood becomes Play.
            Editor("Edit");
            PlayerPrefs.SetString("CurrentLanguage", language);
            Game.Tap("QuizButton");
            Game.Tap("AddTextMultiQuiz");
            Engine.Frame();
            Assert.Equal((Color)new Color32(255, 255, 255, 255), Of<Text>("AnswerText1/Text").color);
            Assert.Equal(placeholder, TextOf("Question/Placeholder"));
            PlayerPrefs.SetString("StoryMood", "Play");
            Engine.Frame();
            Assert.Equal((Color)new Color32(0, 0, 0, 255), Of<Text>("AnswerText1/Text").color);
        }
    }
}
