/*
 * Opens downloaded stories in the PlayOnlineStory scene, turns their pages and plays their
 * quizzes. Checks cover the built pages, the narration, the quiz contents and the ending pages.
 * Open starts at MainMenu, searches for a story id and waits for the scene switch. Tests that need
 * other content first write story keys through stage.Set, and those keys are in place when the
 * story opens. Quizzes are built hidden in QuizzesContainer and started from the English start
 * button after the last page. After an answer, the tests reach the next quiz or the quiz ending by
 * letting Game.Wait pass some seconds.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Stage;

/// <summary>Reading a downloaded story and playing its quizzes.</summary>
public class ReadingTests
{
    /// <summary>Downloads a story through the search, which opens it.</summary>
    static void Open(string id = "s1")
    {
        PlayerPrefs.SetString("CurrentLanguage", "English");
        Game.Start("MainMenu");
        Game.Type("SearchInput", id);
        Game.Tap("SearchButton");
        // Polls up to 500 frames and stops as soon as the scene is PlayOnlineStory. The assert
        // fails the test if the search never got there.
        for (int frame = 0; frame < 500 && Scene != "PlayOnlineStory"; frame++) Engine.Frame();
        Assert.Equal("PlayOnlineStory", Scene);
    }

    /// <summary>
    /// 1-based, but indexes QuizzesContainer directly, so Quiz(1) is its first child whatever its
    /// name. The unknown-type test relies on this.
    /// </summary>
    static GameObject Quiz(int n) { return Game.Find("QuizzesContainer").transform.GetChild(n - 1).gameObject; }

    /// <summary>
    /// Three Next taps turn past the three pages of story s1 to its ending, where StartQuizEnglish
    /// begins the quizzes. One frame lets the first quiz appear.
    /// </summary>
    static void StartQuizzes()
    {
        Game.Tap("NextButton");
        Game.Tap("NextButton");
        Game.Tap("NextButton");
        Game.Tap("StartQuizEnglish");
        Engine.Frame();
    }

    [Fact]
    public void PagesAreBuiltFromTheStoredItemsOnceAndTurnToTheQuizEnding()
    {
        using (new Stage())
        {
            // The culture is saved here and restored in the finally even if Open throws, so only
            // the opening runs under de-DE.
            var culture = CultureInfo.CurrentCulture;
            // Read under a locale with ',' as the decimal mark: the stored "1.5" still reads as 1.5.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try { Open(); }
            finally { CultureInfo.CurrentCulture = culture; }
            // Page 1 is read back from what Open built: the Cat clone's position, its child's
            // scale of 1.5 and a z rotation of 15. Under de-DE, a culture-dependent parse of "1.5"
            // would give 15 instead.
            var cat = Game.Find("Canvas1/AssetsGroup/Cat(Clone)").transform;
            Assert.Equal(new Vector3(120, -40, 0), cat.localPosition);
            Assert.Equal(new Vector3(1.5f, 1.5f, 1), cat.GetChild(0).localScale);
            Assert.Equal(new Vector3(0, 0, 15), cat.localEulerAngles);
            Assert.Equal("Where is my cat?", TextOf("BubbleInput"));
            Assert.Equal(new Color(1, 0, 0, 1), Of<Text>("BubbleInput/BubbleText").color);
            Assert.Equal("Mona lost her cat in the park.", TextOf("Canvas1/PageText(Clone)"));
            Assert.Equal((Color)new Color32(0, 0xAA, 0, 255), Of<Text>("Canvas1/PageText(Clone)/Text").color);
            Assert.Equal(0.3844748f, Game.Find("Canvas1/BGPosition/Park(Clone)").transform.localScale.x);
            Assert.True(Shown("Canvas1/OnlineRecordButton(Clone)"));
            // The counter reads 4/1 on the first page and 4/2 after one Next. Back is hidden only
            // on the first page.
            Assert.Equal("4/1", TextOf("CanvasNumberText"));
            Assert.False(Shown("BackButton"));
            Assert.Equal("HomeBoxEnglish", GameObject.Find("LanguageOnlineStory").GetComponent<LanguageOnlineStory>().HomeBackBox.sprite.name);
            Assert.Equal("StoryCoverEnglish", Of<Image>("StoryCover").sprite.name);
            Game.Tap("NextButton");
            Engine.Frame();
            Assert.False(Shown("Canvas1"));
            Assert.True(Shown("Canvas2/AssetsGroup/Car(Clone)"));
            Assert.Equal("4/2", TextOf("CanvasNumberText"));
            Assert.True(Shown("BackButton"));
            // Back then Next revisits page 2, and its AssetsGroup still holds a single child, so a
            // revisited page is not built a second time.
            Game.Tap("BackButton");
            Game.Tap("NextButton");
            Assert.Equal(1, Game.Find("Canvas2/AssetsGroup").transform.childCount);
            Game.Tap("NextButton");
            Assert.True(Shown("Canvas3/AssetsGroup/Tree(Clone)"));
            // The last Next on a story with quizzes shows the quiz ending, not the plain story
            // ending. It also hides page 3 and both turn buttons.
            Game.Tap("NextButton");
            Engine.Frame();
            Assert.True(Shown("StoryQuizEndingPageEnglish"));
            Assert.False(Shown("StoryEndingPageEnglish"));
            Assert.False(Shown("Canvas3"));
            Assert.False(Shown("NextButton"));
            Assert.False(Shown("BackButton"));
        }
    }

    [Fact]
    public void AOnePageStoryWithoutQuizzesEndsWithTheStoryEndingWhoseReplayReopensIt()
    {
        using (new Stage())
        {
            // Story s2 has one page and no quizzes, so a single Next reaches the plain story
            // ending. Its replay button reloads PlayOnlineStory and rebuilds the Dog on page 1.
            Open("s2");
            Assert.False(Shown("BackButton"));
            Game.Tap("NextButton");
            Engine.Frame();
            Assert.True(Shown("StoryEndingPageEnglish"));
            Assert.False(Shown("StoryQuizEndingPageEnglish"));
            Game.Tap("ReplayStoryEnglish");
            Engine.Frame();
            Assert.Equal("PlayOnlineStory", Scene);
            Assert.True(Shown("Canvas1/AssetsGroup/Dog(Clone)"));
        }
    }

    [Fact]
    public void NarrationPlaysWithTheMusicMutedPausesResumesAndGivesTheMusicBack()
    {
        using (new Stage())
        {
            Open();
            // The page's record button starts its clip S1-Canvas1-5 on opening and mutes the Kids
            // Ident_D music. The clip ends within two seconds, after which the music is unmuted
            // and the button is fully opaque.
            var button = Game.Find("OnlineRecordButton(Clone)");
            var music = Of<AudioSource>("Kids Ident_D");
            Assert.True(button.GetComponent<AudioSource>().isPlaying);
            Assert.Equal("S1-Canvas1-5", button.GetComponent<AudioSource>().clip.name);
            Assert.True(music.mute);
            Game.Wait(2);
            Assert.False(button.GetComponent<AudioSource>().isPlaying);
            Assert.False(music.mute);
            Assert.Equal(1f, button.GetComponent<Image>().color.a);
            // Each tap toggles: playing shows PauseRecord and mutes the music, pausing shows
            // PlayRecord and unmutes it. The third tap plays again; the clip is still running 0.5
            // s later and finished a second after that, with the music back.
            Game.Tap("OnlineRecordButton(Clone)");
            Assert.True(button.GetComponent<AudioSource>().isPlaying);
            Assert.Equal("PauseRecord", button.GetComponent<Image>().sprite.name);
            Assert.True(music.mute);
            Game.Wait(1);
            Game.Tap("OnlineRecordButton(Clone)");
            Assert.False(button.GetComponent<AudioSource>().isPlaying);
            Assert.Equal("PlayRecord", button.GetComponent<Image>().sprite.name);
            Assert.False(music.mute);
            Game.Tap("OnlineRecordButton(Clone)");
            Game.Wait(0.5);
            Assert.True(button.GetComponent<AudioSource>().isPlaying);
            Game.Wait(1);
            Assert.False(button.GetComponent<AudioSource>().isPlaying);
            Assert.Equal("PlayRecord", button.GetComponent<Image>().sprite.name);
            Assert.False(music.mute);
        }
    }

    [Fact]
    public void EveryStoredQuizIsBuiltHiddenWithItsQuestionAnswersAndAudio()
    {
        using (new Stage())
        {
            Open();
            // All seven stored quizzes are created as Quiz1 to Quiz7, in order, and stay inactive
            // until the quizzes start.
            var container = Game.Find("QuizzesContainer").transform;
            Assert.Equal(new[] { "Quiz1", "Quiz2", "Quiz3", "Quiz4", "Quiz5", "Quiz6", "Quiz7" }, Enumerable.Range(0, 7).Select(i => container.GetChild(i).name));
            Assert.All(Enumerable.Range(0, 7), i => Assert.False(container.GetChild(i).gameObject.activeSelf));
            // In the text quiz, the question is child 1, the answers are children 2 to 5, and the
            // record holder is child 6. The answer stored as Null (child 5) is inactive, as is
            // child 1 of the first answer. The single Right answer makes TotalRightAnswer 1.
            var text = Quiz(1).transform;
            Assert.Equal("What color is the cat?", text.GetChild(1).GetComponent<InputField>().text);
            Assert.Equal(new[] { "Right", "Wrong", "Wrong", "Null" }, Enumerable.Range(2, 4).Select(i => text.GetChild(i).GetComponent<AnswerQuestion>().AnswerStatus));
            Assert.Equal("White", text.GetChild(3).GetChild(0).GetComponent<InputField>().text);
            Assert.False(text.GetChild(5).gameObject.activeSelf);
            Assert.False(text.GetChild(2).GetChild(1).gameObject.activeSelf);
            Assert.Equal(1, text.GetComponent<QuizRightAnswerTotal>().TotalRightAnswer);
            // A quiz with stored audio gets the clip S1-Quiz1-1 and IsThereAudioRecorded. Quiz 2
            // has none, so its record button image is disabled.
            var record = text.GetChild(6).GetChild(1);
            Assert.True(record.GetComponent<RecordQuizButton>().IsThereAudioRecorded);
            Assert.Equal("S1-Quiz1-1", record.GetComponent<AudioSource>().clip.name);
            var noAudio = Quiz(2).transform.GetChild(6).GetChild(1);
            Assert.False(noAudio.GetComponent<RecordQuizButton>().IsThereAudioRecorded);
            Assert.False(noAudio.GetComponent<Image>().enabled);
            // The image answer keeps the stored key Animals-Dog, while the sprite shown is
            // DogImage.
            Assert.Equal("Animals-Dog", Quiz(2).transform.GetChild(3).GetChild(0).GetComponent<AnswerImageName>().AnswerImageTypeName);
            Assert.Equal("DogImage", Quiz(2).transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite.name);
            // The sort quiz has the box name Pets, three items in total, and BoxB for the item at
            // child 6. Child 7 is inactive.
            var sort = Quiz(3).transform;
            Assert.Equal("Pets", sort.GetChild(2).GetChild(0).GetComponent<InputField>().text);
            Assert.Equal(3, sort.GetComponent<BoxItemTotal>().TotalBoxItems);
            Assert.Equal("BoxB", sort.GetChild(6).GetComponent<SortQuizDrag>().BoxName);
            Assert.False(sort.GetChild(7).gameObject.activeSelf);
            var sortText = Quiz(4).transform;
            Assert.Equal("Listen to the Question Record", sortText.GetChild(1).GetComponent<InputField>().text);
            Assert.Equal("Car", sortText.GetChild(5).GetChild(0).GetComponent<InputField>().text);
            // The word quiz keeps its language, its word CAT and its image key. Quiz 7 needs 3
            // right answers to count as done.
            Assert.Equal("English", Quiz(6).GetComponent<SetLetters>().WordLanguage);
            Assert.Equal("CAT", Quiz(6).transform.GetChild(3).GetComponent<InputField>().text);
            Assert.Equal("Animals-Cat", Quiz(6).transform.GetChild(2).GetChild(0).GetComponent<AnswerImageName>().AnswerImageTypeName);
            Assert.Equal(3, Quiz(7).GetComponent<CheckDoneQuiz>().QuizRightTotal);
            Assert.Equal("Dog", Quiz(7).transform.GetChild(3).GetChild(0).GetComponent<InputField>().text);
            // The link quiz's five options carry their stored tags in order, and MainTagHasText
            // records that question 2 has text and question 3 has none.
            var link = Quiz(5).transform;
            Assert.Equal(new[] { "BoxA", "BoxD", "Untagged", "BoxB", "Untagged" }, Enumerable.Range(0, 5).Select(i => link.GetChild(2).GetChild(i).gameObject.tag));
            Assert.Equal("Woof", link.GetChild(2).GetChild(3).GetChild(0).GetComponent<InputField>().text);
            Assert.True(link.GetComponent<MainTagHasText>().Q2HasText);
            Assert.False(link.GetComponent<MainTagHasText>().Q3HasText);
        }
    }

    [Fact]
    public void AnUnknownQuizTypeIsSkipped()
    {
        using (var stage = new Stage())
        {
            // Quiz 1 has the type PuzzleQuiz, which is not built. Only the WordToLetterQuiz is
            // created, and it keeps the name Quiz2 instead of being renumbered.
            stage.Set("StoryLibary/S2/Story/S2QuizTotal", 2);
            stage.Set("StoryLibary/S2/Story/S2-Quiz1-1", "PuzzleQuiz|Q|null");
            stage.Set("StoryLibary/S2/Story/S2-Quiz2-2", "WordToLetterQuiz|Spell|null|Animals-Dog|DOG|English");
            Open("s2");
            Assert.Equal(1, Game.Find("QuizzesContainer").transform.childCount);
            Assert.Equal("Quiz2", Quiz(1).name);
        }
    }

    [Fact]
    public void MultipleChoiceCountsRightAnswersAndMovesOnAfterAWrongOne()
    {
        using (new Stage())
        {
            Open();
            // Quiz 1 of 7 shows first. A right answer turns its option green (0, 195, 4), plays
            // the right-answer audio and stops the question audio. The second tap on Option1 adds
            // no second point: RightQuiz is still 1 after the move.
            StartQuizzes();
            Assert.True(Quiz(1).activeSelf);
            Assert.Equal("7/1", TextOf("QuizNumberText"));
            Game.Tap("RecordQuestionButton");
            Assert.True(Of<AudioSource>("RecordQuestionButton").isPlaying);
            Game.Tap("Option1");
            Assert.False(Quiz(1).transform.GetChild(6).GetChild(1).GetComponent<AudioSource>().isPlaying);
            Assert.Equal((Color)new Color32(0, 195, 4, 255), Of<Image>("Option1").color);
            Assert.True(Of<AudioSource>("RightAnswerAudio").isPlaying);
            Game.Tap("Option1");
            Game.Wait(3.5);
            Assert.False(Quiz(1).activeSelf);
            Assert.True(Quiz(2).activeSelf);
            Assert.Equal(1, GameObject.Find("Quizzes").GetComponent<QuizProperty>().RightQuiz);
            // Quiz 2 has no stored audio, so its question button stays silent. A wrong answer
            // plays the wrong audio and QuizWrongAnim; the quiz stays at least 2.5 s and gives way
            // to quiz 3 by 3.5 s.
            Game.Tap("RecordQuestionButton");
            Assert.False(Of<AudioSource>("RecordQuestionButton").isPlaying);
            Game.Tap("Option2");
            Assert.True(Of<AudioSource>("WrongAnswerAudio").isPlaying);
            Assert.Equal(new[] { "QuizWrongAnim" }, Of<Animation>("QuizWrongAnswerAnim").Played);
            Game.Wait(2.5);
            Assert.True(Quiz(2).activeSelf);
            Game.Wait(1);
            Assert.False(Quiz(2).activeSelf);
            Assert.True(Quiz(3).activeSelf);
            Assert.Equal(3, GameObject.Find("Quizzes").GetComponent<QuizProperty>().CurrentQuiz);
        }
    }

    /// <summary>Stores quizzes for the one-page story S2.</summary>
    static void Quizzes(Stage stage, params string[] quizzes)
    {
        // Writes the total and one key per quiz, S2-Quiz{i}-{i}, so the second quiz goes under
        // S2-Quiz2-2, then opens s2. One Next passes its single page, and StartQuizEnglish begins
        // the quizzes.
        stage.Set("StoryLibary/S2/Story/S2QuizTotal", quizzes.Length);
        for (int i = 1; i <= quizzes.Length; i++) stage.Set("StoryLibary/S2/Story/S2-Quiz" + i + "-" + i, quizzes[i - 1]);
        Open("s2");
        Game.Tap("NextButton");
        Game.Tap("StartQuizEnglish");
        Engine.Frame();
    }

    [Fact]
    public void SortingScoresDropsOnBoxesReturnsOtherDropsAndMovesOnAfterTheLastItem()
    {
        using (var stage = new Stage())
        {
            Quizzes(stage, "SortImageQuiz|Sort|null|Pets|2|Sea|1|BoxA|Animals-Cat|BoxA|Animals-Dog|BoxB|Animals-Fish||||",
                "SortTextQuiz|Sort|null|Fruit|1|Cars|1|BoxA|Apple|BoxB|Car||||||");
            var totals = Quiz(1).GetComponent<BoxItemTotal>();
            Assert.Equal("Box Name", TextOf("BoxA/BoxAName/Placeholder"));
            // A right drop on BoxA hides the item, counts in AnsweredDragBoxA and plays the
            // right-answer audio.
            Game.Drag("SortItem1", "BoxA");
            Assert.False(Quiz(1).transform.GetChild(4).gameObject.activeSelf);
            Assert.Equal(1, totals.AnsweredDragBoxA);
            Assert.True(Of<AudioSource>("RightAnswerAudio").isPlaying);
            // A drop outside any box sends the item back to where it started and is not counted,
            // so TotalDraggedAnswer stays 1.
            var home = Game.Find("SortItem2").transform.position;
            Game.Drag("SortItem2", "QuizBackground");
            Assert.Equal(home, Game.Find("SortItem2").transform.position);
            Assert.Equal(1, totals.TotalDraggedAnswer);
            // A wrong drop still counts as dragged but not in AnsweredDragBoxB. After SortItem2
            // the total is 3, one per item, and the quiz moves on between 2.5 and 3.5 s later.
            Game.Drag("SortItem3", "BoxA");
            Assert.Equal(0, totals.AnsweredDragBoxB);
            Assert.True(Of<AudioSource>("WrongAnswerAudio").isPlaying);
            Game.Drag("SortItem2", "BoxA");
            Assert.Equal(3, totals.TotalDraggedAnswer);
            Game.Wait(2.5);
            Assert.True(Quiz(1).activeSelf);
            Game.Wait(1);
            Assert.True(Quiz(2).activeSelf);
            // Finishing the second and last quiz shows the quiz ending page within 3.5 s.
            Game.Drag("SortText1", "BoxA");
            Game.Drag("SortText2", "BoxB");
            Assert.Equal(1, Quiz(2).GetComponent<BoxItemTotal>().AnsweredDragBoxB);
            Game.Wait(3.5);
            Assert.True(Shown("QuizEndingPageEnglish"));
        }
    }

    [Fact]
    public void TheLinkWordsNetMovesSidewaysAndTheLastQuestionEndsTheQuizzes()
    {
        using (var stage = new Stage())
        {
            Quizzes(stage, "LinkWordsQuiz|Who says it?|null|Cat|Dog||||BoxA|Meow|BoxD|Moo|Untagged||BoxB|Woof|Untagged|");
            // The net keeps its local y while dragged, so it moves only sideways. A drop on
            // LinkOption2 changes nothing, while a drop on LinkOption1 hides that option and
            // MainTag1 and shows MainTag2.
            var net = Game.Find("FishNet1").transform;
            float y = net.localPosition.y;
            Game.Drag("FishNet1", "Question");
            Assert.Equal(y, net.localPosition.y);
            Assert.True(Shown("MainTag1"));
            Game.Drag("FishNet1", "LinkOption2");
            Assert.True(Shown("MainTag1"));
            Assert.True(Shown("LinkOption2"));
            Game.Drag("FishNet1", "LinkOption1");
            Assert.False(Shown("MainTag1"));
            Assert.False(Shown("LinkOption1"));
            Assert.True(Shown("MainTag2"));
            Assert.False(Shown("QuizEndingPageEnglish"));
            // The right drop for the second and last question shows the quiz ending with no wait
            // and hides the remaining options.
            Game.Drag("FishNet2", "LinkOption4");
            Assert.False(Shown("LinkOption4"));
            Assert.True(Shown("QuizEndingPageEnglish"));
            Assert.False(Shown("LinkOption2"));
        }
    }

    [Fact]
    public void TheLastMultipleChoiceQuizShowsTheQuizEnding()
    {
        using (var stage = new Stage())
        {
            // A single text quiz; a right answer ends the quizzes within 3.5 s and hides its
            // options.
            stage.Set("StoryLibary/S2/Story/S2QuizTotal", 1);
            stage.Set("StoryLibary/S2/Story/S2-Quiz1-1", "TextMultiQuiz|Q|null|1|Yes|2|No|0||0||1|1");
            Open("s2");
            Game.Tap("NextButton");
            Game.Tap("StartQuizEnglish");
            Game.Tap("Option1");
            Game.Wait(3.5);
            Assert.True(Shown("QuizEndingPageEnglish"));
            Assert.False(Shown("Option2"));
        }
    }
}
