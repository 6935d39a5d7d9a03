/*
 * Tests story search and download, cover cards, deletion, opening a story with its update check,
 * and the quiz report, against the sample database and storage that Stage copies. MainMenu seeds
 * the language and the downloaded story list before starting the menu, and Search types an id and
 * taps search. Failures are made by deleting the database file or overwriting one value with
 * stage.Set. Results are read from the active scene, PlayerPrefs keys, recording files in the
 * persistent folder and the database file.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Stage;

/// <summary>Search and download, covers, delete, open, quiz report.</summary>
public class StoryTests
{
    /// <summary>
    /// Story ids are joined by '+', and each gets cover info of title, author and date split by
    /// '_'. For example, "S1+S2" seeds S1CoverInfo as "Title S1_Author_2020".
    /// </summary>
    static void MainMenu(string language = "English", string stories = null)
    {
        PlayerPrefs.SetString("CurrentLanguage", language);
        if (stories != null)
        {
            PlayerPrefs.SetString("UserOnlineStoriesIdHolder", stories);
            foreach (var id in stories.Split('+')) PlayerPrefs.SetString(id + "CoverInfo", "Title " + id + "_Author_2020");
        }
        Game.Start("MainMenu");
    }

    static void Search(string id)
    {
        Game.Type("SearchInput", id);
        Game.Tap("SearchButton");
        // Half a second lets the search check start; tests that need a finished download wait
        // longer themselves.
        Game.Wait(0.5);
    }

    [Fact]
    public void ANewStoryIsDownloadedStoredRegisteredAndOpened()
    {
        using (var stage = new Stage())
        {
            // A saved user id gives the download record in the database a user key.
            PlayerPrefs.SetString("UserEmailId", "mona");
            MainMenu(stories: "S2");
            // The lowercase id finds S1, and the new story is appended after S2 in the saved list.
            Search("s1");
            Assert.True(Shown("CancelSearchButton"));
            Assert.True(Shown("EnglishLoadingPage"));
            // Forty seconds covers the full download of pages, quizzes and recordings.
            Game.Wait(40);
            Assert.Equal("PlayOnlineStory", Scene);
            Assert.Equal("S1", GameObject.Find("StoryIds").GetComponent<OnlineLoadedStory>().CurrentStoryId);
            Assert.Equal("OnlinePlay", PlayerPrefs.GetString("StoryMood"));
            Assert.Equal("S2+S1", PlayerPrefs.GetString("UserOnlineStoriesIdHolder"));
            Assert.Equal("The Lost Cat_Sara Ali_2020-05-01", PlayerPrefs.GetString("S1CoverInfo"));
            Assert.Equal("1", PlayerPrefs.GetString("S1UpdateNo"));
            Assert.Equal(2, PlayerPrefs.GetInt("S1"));
            // The three canvases hold 5, 3 and 2 items, keyed by story, canvas number and item
            // number as in S1-Canvas2-3.
            Assert.Equal(new[] { 5, 3, 2 }, new[] { 1, 2, 3 }.Select(p => PlayerPrefs.GetInt("S1-Canvas" + p)));
            // An audio item's value names its own key, and the matching .wav file is checked
            // below.
            Assert.Equal("Audio|S1-Canvas2-3", PlayerPrefs.GetString("S1-Canvas2-3"));
            Assert.Equal(7, PlayerPrefs.GetInt("S1QuizTotal"));
            Assert.StartsWith("LinkWordsQuiz|", PlayerPrefs.GetString("S1-Quiz5-5"));
            foreach (var file in new[] { "S1-Canvas1-5", "S1-Canvas2-3", "S1-Quiz1-1", "S1-Quiz4-4" })
            {
                Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, file + ".wav")), file);
            }
            var database = JsonNode.Parse(File.ReadAllText(stage.DatabaseFile));
            // The download is recorded under the user's id in OtherUserStoriesDownloaded.
            Assert.Equal("S1", (string)database["Family"]["mona"]["FenbebexStudio"]["OtherUserStoriesDownloaded"]["S1"]);
        }
    }

    /// <summary>
    /// Empty and "." ask for an id, an unknown id finds nothing, and "s2" matches the saved S2
    /// despite the case. Searching again after accepting shows the box again in MainMenu, so a
    /// failed search leaves nothing that blocks the next.
    /// </summary>
    [Theory]
    [InlineData("", "Write Story ID Number")]
    [InlineData(".", "Write Story ID Number")]
    [InlineData("zz", "No Story With This ID")]
    [InlineData("s2", "Story Already Downloaded")]
    public void ASearchThatCannotDownloadSaysWhy(string id, string message)
    {
        using (new Stage())
        {
            MainMenu(stories: "S2");
            Search(id);
            Assert.Equal(message, TextOf("ErrorMessageText"));
            Assert.False(Shown("EnglishLoadingPage"));
            Assert.False(Shown("LoadBar"));
            Game.Tap("ErrorAcceptButton");
            Search(id);
            Assert.True(Shown("ErrorMessage"));
            Assert.Equal("MainMenu", Scene);
        }
    }

    [Fact]
    public void AnUnreadableDatabaseAsksForTheInternetInTheSavedLanguage()
    {
        using (var stage = new Stage())
        {
            // Deleting the database file makes every read fail, and the message comes in Arabic
            // because that is the saved language.
            File.Delete(stage.DatabaseFile);
            MainMenu("Arabic");
            Search("s1");
            Assert.Equal("يجب الاتصال بالانترنت للبحث عن القصة", TextOf("ErrorMessageText"));
            Assert.False(Shown("ArabicLoadingPage"));
            Assert.False(Shown("LoadBar"));
        }
    }

    [Fact]
    public void CancelStopsTheDownload()
    {
        using (new Stage())
        {
            MainMenu();
            Search("s1");
            // Cancelling three seconds in hides the loading page at once. After forty more seconds
            // nothing was stored: S1QuizTotal reads as GetInt's default 0.
            Game.Wait(3);
            Game.Tap("CancelSearchButton");
            Assert.False(Shown("EnglishLoadingPage"));
            Assert.False(Shown("LoadBar"));
            Game.Wait(40);
            Assert.Equal("MainMenu", Scene);
            Assert.Equal(0, PlayerPrefs.GetInt("S1QuizTotal"));
        }
    }

    /// <summary>
    /// One case blanks the cover info with a JSON null; the other points a recording at a file name
    /// storage does not have. Either way the internet message shows and nothing is added to the
    /// story list. A following search for S2 still downloads fully, so the failed attempt left no
    /// state behind.
    /// </summary>
    [Theory]
    [InlineData("StoryLibary/S1/Story/S1CoverInfo", null)]
    [InlineData("StoryLibary/S1/Story/S1-Canvas1-5", "Audio|Missing")]
    public void AReadOrARecordingThatFailsStopsTheDownloadWithTheErrorAndTheNextSearchStartsAfresh(string path, string value)
    {
        using (var stage = new Stage())
        {
            stage.Set(path, value);
            MainMenu();
            Search("s1");
            Game.Wait(30);
            Assert.Equal("Must connect to the internet to search for a story", TextOf("ErrorMessageText"));
            Assert.False(Shown("EnglishLoadingPage") || Shown("LoadBar") || Shown("CancelSearchButton"));
            Assert.Equal("", PlayerPrefs.GetString("UserOnlineStoriesIdHolder"));
            Game.Tap("ErrorAcceptButton");
            Search("s2");
            Game.Wait(20);
            Assert.Equal("PlayOnlineStory", Scene);
            Assert.StartsWith("Text|", PlayerPrefs.GetString("S2-Canvas1-2"));
        }
    }

    [Fact]
    public void EachDownloadedStoryGetsACardAndFourCardsScroll()
    {
        using (new Stage())
        {
            // With three cards, S1 and S3 get the first back image and S2 the second, and
            // scrolling stays off.
            MainMenu(stories: "S1+S2+S3");
            Game.Wait(0.5);
            Assert.Equal("Title S2", TextOf("S2/StoryTitle"));
            Assert.Equal("Author", TextOf("S2/StoryAuthor"));
            Assert.Equal("2020", TextOf("S2/StoryDate"));
            Assert.Equal("S2", TextOf("S2/StoryIdText"));
            Assert.True(Shown("S1/OnlinePlayStory_1Back"));
            Assert.True(Shown("S2/OnlinePlayStory_2Back"));
            Assert.True(Shown("S3/OnlinePlayStory_1Back"));
            Assert.False(Of<ScrollRect>("OnlineBookCoversScroll").enabled);
            Assert.False(Shown("CoverScrollBar"));
            // Starting the menu again with four ids rebuilds the card list, which now scrolls and
            // shows its bar.
            MainMenu(stories: "S1+S2+S3+S4");
            Game.Wait(0.5);
            Assert.Equal(4, Game.Find("PlayOnlineStoriesCard").transform.childCount);
            Assert.True(Of<ScrollRect>("OnlineBookCoversScroll").enabled);
            Assert.True(Shown("CoverScrollBar"));
            Assert.False(Shown("EnglishLoadingPage"));
            Assert.False(Shown("LoadBar"));
        }
    }

    [Fact]
    public void DeleteRemovesTheStoryItsKeysAndItsCardAndNoKeepsThem()
    {
        using (new Stage())
        {
            // These keys cover each kind that deletion must clear: the story key, a canvas count,
            // a canvas item, the quiz total and a quiz item.
            PlayerPrefs.SetInt("S1", 0);
            PlayerPrefs.SetInt("S1-Canvas1", 1);
            PlayerPrefs.SetString("S1-Canvas1-1", "Animals|Cat|(0, 0, 0)|(1, 1, 1)|(0, 0, 0)");
            PlayerPrefs.SetInt("S1QuizTotal", 1);
            PlayerPrefs.SetString("S1-Quiz1-1", "TextMultiQuiz|Q|null|1|A|0||0||0||1|0");
            MainMenu(stories: "S1+S2");
            Game.Wait(0.5);
            Game.Tap("S1/DeleteStory");
            Assert.True(Shown("DeleteCoverMessageBox"));
            // No closes the box and leaves the saved list as it was.
            Game.Tap("DeleteNoButton");
            Assert.False(Shown("DeleteCoverMessageBox"));
            Assert.Equal("S1+S2", PlayerPrefs.GetString("UserOnlineStoriesIdHolder"));
            Game.Tap("S1/DeleteStory");
            Game.Tap("DeleteAcceptButton");
            // The card is checked after a frame, since a destroyed object remains until the frame
            // ends.
            Engine.Frame();
            Assert.False(Shown("DeleteCoverMessageBox"));
            Assert.Equal("S2", PlayerPrefs.GetString("UserOnlineStoriesIdHolder"));
            Assert.False(Shown("S1"));
            foreach (var key in new[] { "S1CoverInfo", "S1-Canvas1-1", "S1-Quiz1-1" }) Assert.Equal("", PlayerPrefs.GetString(key));
            foreach (var key in new[] { "S1", "S1-Canvas1", "S1QuizTotal" }) Assert.Equal(0, PlayerPrefs.GetInt(key));
            Game.Tap("S2/DeleteStory");
            Game.Tap("DeleteAcceptButton");
            // Deleting the last story leaves an empty list rather than a stray separator.
            Assert.Equal("", PlayerPrefs.GetString("UserOnlineStoriesIdHolder"));
        }
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(2, false)]
    public void ACardOpensItsStoryAfterCheckingForANewerUpdate(int online, bool sameUpdate)
    {
        using (var stage = new Stage())
        {
            PlayerPrefs.SetString("S2UpdateNo", "1");
            PlayerPrefs.SetInt("S2", 0);
            PlayerPrefs.SetInt("S2-Canvas1", 1);
            PlayerPrefs.SetString("S2-Canvas1-1", "Text|(0, 0, 0)|(1, 1, 1)|000000|Old text");
            // The saved update number is "1". An online 1 matches and opens the stored story
            // within 3.5 seconds. An online 2 downloads the story again, raising the canvas count
            // from 1 to 2 and replacing the old text.
            stage.Set("StoryLibary/S2/Setting/UpdateNumber", online);
            MainMenu(stories: "S2");
            Game.Wait(0.5);
            Game.Tap("S2");
            Assert.True(Shown("EnglishLoadingPage"));
            Game.Wait(3.5);
            Assert.Equal(sameUpdate, Scene == "PlayOnlineStory");
            Game.Wait(10);
            Assert.Equal("PlayOnlineStory", Scene);
            // The saved update number follows the online one once the story is open.
            Assert.Equal(online.ToString(), PlayerPrefs.GetString("S2UpdateNo"));
            Assert.Equal(sameUpdate ? 1 : 2, PlayerPrefs.GetInt("S2-Canvas1"));
            Assert.Equal(sameUpdate ? "Old text" : "The dog sleeps.", TextOf("PageText(Clone)"));
        }
    }

    [Fact]
    public void ARecordingThatCannotBeDownloadedShowsTheErrorAndKeepsTheOldUpdateNumberUntilATapDownloadsItAll()
    {
        using (var stage = new Stage())
        {
            PlayerPrefs.SetString("S2UpdateNo", "1");
            // Update 2 is online but one recording names a file storage lacks, so the download
            // fails with the not-available message.
            stage.Set("StoryLibary/S2/Setting/UpdateNumber", 2);
            stage.Set("StoryLibary/S2/Story/S2-Canvas1", 3);
            stage.Set("StoryLibary/S2/Story/S2-Canvas1-3", "Audio|S2-Canvas1-3");
            MainMenu(stories: "S2");
            Game.Wait(0.5);
            Game.Tap("S2");
            Game.Wait(15);
            Assert.Equal("MainMenu", Scene);
            Assert.Equal("The Story Not Available", TextOf("ErrorMessageText"));
            Assert.False(Shown("LoadBar"));
            // Keeping "1" after the failure means the next tap still sees a newer update and
            // retries.
            Assert.Equal("1", PlayerPrefs.GetString("S2UpdateNo"));
            // Pointing the recording at S1-Canvas1-5, a file the download test shows exists, lets
            // the retry finish and store "2".
            stage.Set("StoryLibary/S2/Story/S2-Canvas1-3", "Audio|S1-Canvas1-5");
            Game.Tap("ErrorAcceptButton");
            Game.Tap("S2");
            Game.Wait(15);
            Assert.Equal("PlayOnlineStory", Scene);
            Assert.Equal("2", PlayerPrefs.GetString("S2UpdateNo"));
        }
    }

    [Fact]
    public void AStoryThatCannotBeReachedOpensAsStored()
    {
        using (var stage = new Stage())
        {
            // With no database to compare against, the stored story opens within four seconds.
            File.Delete(stage.DatabaseFile);
            PlayerPrefs.SetInt("S2", 0);
            MainMenu(stories: "S2");
            Game.Wait(0.5);
            Game.Tap("S2");
            Game.Wait(4);
            Assert.Equal("PlayOnlineStory", Scene);
        }
    }

    [Fact]
    public void TheQuizReportListsEachStudentInAlternatingRows()
    {
        using (var stage = new Stage())
        {
            // Removing ST2's name and second attempt total gives an empty name cell and "/7" with
            // no count.
            stage.Set("StudentIdLibary/ST2/StudentName", null);
            stage.Set("StoryLibary/S1/QuizReport/ST2/AnswerAttemp2Total", null);
            MainMenu(stories: "S1");
            Game.Wait(0.5);
            Game.Tap("S1/ReportArea/QuizReportButton");
            Assert.True(Shown("QuizReportHolder"));
            Game.Wait(15);
            // Rows alternate white then blue, one per student.
            var rows = Game.Find("QuizReportRawsPanel").transform;
            Assert.Equal(2, rows.childCount);
            Assert.Equal("WhiteRaw(Clone)", rows.GetChild(0).name);
            Assert.Equal("BlueRaw(Clone)", rows.GetChild(1).name);
            // Each row joins its first four cells with spaces: id, name and two score cells.
            string Row(int i) => string.Join(" ", Enumerable.Range(0, 4).Select(c => rows.GetChild(i).GetChild(c).GetComponent<Text>().text));
            Assert.Equal("ST1 Omar 5/7 6/7", Row(0));
            Assert.Equal("ST2  3/7 /7", Row(1));
            Assert.False(Shown("EnglishLoadingPage"));
        }
    }

    /// <summary>
    /// S2 has no answers in the sample database, and a deleted database cannot be read. Both end in
    /// "No Record Found" without opening the report.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AStoryWithoutAnswersOrAnUnreadableDatabaseHasNoRecord(bool readable)
    {
        using (var stage = new Stage())
        {
            if (!readable) File.Delete(stage.DatabaseFile);
            MainMenu(stories: "S2");
            Game.Wait(0.5);
            Game.Tap("S2/ReportArea/QuizReportButton");
            Game.Wait(1);
            Assert.False(Shown("QuizReportHolder"));
            Assert.Equal("No Record Found", TextOf("ErrorMessageText"));
            Assert.False(Shown("EnglishLoadingPage"));
        }
    }
}
