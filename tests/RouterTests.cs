/*
 * Checks that each public static method of Router builds a database reference at the path its
 * table row expects. For every row, the method is invoked by reflection with that row's arguments
 * and the method name is written through the returned reference. The database file is then parsed
 * as JSON and walked key by key to the expected spot. The file is emptied before the loop and
 * after each row, so a value can only be found where the current row wrote it.
 */
using System.IO;
using System.Text.Json.Nodes;
using Xunit;

public class RouterTests
{
    /// <summary>
    /// Every path Router names, written through Router and found where the database keeps it.
    /// </summary>
    [Fact]
    public async System.Threading.Tasks.Task EveryPathLandsWhereItsNameSays()
    {
        using (var stage = new Stage())
        {
            // An empty object is used rather than the sample data, so nothing exists at any path
            // before a row writes it.
            stage.Database("{}");
            // Each row is a method name, the arguments passed in order, and the expected path.
            // One-letter arguments show up as literal path segments: UserSection with "e" and "s"
            // must give Family/e/.../s. Some rows share a path, such as TotalSubscription and
            // TotalDeviceSystemSubscription. The table therefore checks where each reference
            // points, not that the targets differ.
            var paths = new (string Method, string[] Args, string Path)[]
            {
                ("CheckAppUpdate", new string[0], "IsThereUpdate"),
                ("FenbebexFamilySection", new string[0], "Family"),
                ("EmailId", new[] { "e" }, "Family/e"),
                ("UserSection", new[] { "e", "s" }, "Family/e/FenbebexStudio/s"),
                ("SaveEmailId", new[] { "e", "u" }, "Family/e/FenbebexStudio/Profile/u"),
                ("RegisterCountAsset", new[] { "e", "s", "t", "n" }, "Family/e/FenbebexStudio/Stories/s/t/n"),
                ("MyStoryID", new[] { "e", "s" }, "Family/e/FenbebexStudio/MyStories/s"),
                ("OtherStoriesDownload", new[] { "e", "s" }, "Family/e/FenbebexStudio/OtherUserStoriesDownloaded/s"),
                ("UserProfileData", new[] { "e", "p" }, "Family/e/FenbebexStudio/Profile/p"),
                ("UserType", new[] { "e", "t" }, "Family/e/FenbebexStudio/Profile/t"),
                ("DeviceType", new[] { "e", "d" }, "Family/e/FenbebexStudio/Profile/d"),
                ("MyIdHolder", new[] { "e", "i" }, "Family/e/FenbebexStudio/UserIdsData/i"),
                ("AppVer", new[] { "a" }, "AppVer/a"),
                ("TotalDevice", new[] { "d", "t" }, "FenbebexStudioDataApp/Data/User/Devices/d/t"),
                ("TotalDeviceType", new[] { "d", "s", "t" }, "FenbebexStudioDataApp/Data/User/Devices/d/s/t"),
                ("TotalSubscription", new[] { "t" }, "FenbebexStudioDataApp/Data/User/Subscription/t"),
                ("TotalDeviceSystemSubscription", new[] { "t" }, "FenbebexStudioDataApp/Data/User/Subscription/t"),
                ("TotalPeriodSubscription", new[] { "p", "t" }, "FenbebexStudioDataApp/Data/User/Subscription/p/t"),
                ("TotalSystemDevicePeriodSubscription", new[] { "p", "t" }, "FenbebexStudioDataApp/Data/User/Subscription/p/t"),
                ("UserTypeToatal", new[] { "u", "t" }, "FenbebexStudioDataApp/Data/User/UserType/u/t"),
                ("TotalDevicesUserType", new[] { "u", "t" }, "FenbebexStudioDataApp/Data/User/UserType/u/Devices/t"),
                ("TotalDevicesTypeUserType", new[] { "u", "t" }, "FenbebexStudioDataApp/Data/User/UserType/u/Devices/t"),
                ("TotalUserTypeSubscription", new[] { "u", "t" }, "FenbebexStudioDataApp/Data/User/UserType/u/Subscription/t"),
                ("TotalDeviceUserTypeSystemSubscription", new[] { "u", "t" }, "FenbebexStudioDataApp/Data/User/UserType/u/Subscription/t"),
                ("TotalUserTypePeriodSubscription", new[] { "u", "p", "t" }, "FenbebexStudioDataApp/Data/User/UserType/u/Subscription/p/t"),
                ("TotalUserTypeSystemDevicePeriodSubscription", new[] { "u", "p", "t" }, "FenbebexStudioDataApp/Data/User/UserType/u/Subscription/p/t"),
                ("TotalStories", new[] { "t" }, "FenbebexStudioDataApp/Data/Stories/t"),
                ("TotalPages", new[] { "t" }, "FenbebexStudioDataApp/Data/Stories/t"),
                ("StoryLibaryID", new string[0], "StoryLibary"),
                ("CheckStoryID", new[] { "s" }, "StoryLibary/s"),
                ("StoryAccessStatus", new[] { "s", "a" }, "StoryLibary/s/Setting/a"),
                ("StoryUpdateTimes", new[] { "s", "u" }, "StoryLibary/s/Setting/u"),
                ("StoryLibary", new[] { "s", "d" }, "StoryLibary/s/Story/d"),
                ("StoryCreatorLibaryID", new string[0], "StoryCreatorLibary"),
                ("CheckStoryCreatorID", new[] { "u" }, "StoryCreatorLibary/u"),
                ("StudentIDLibary", new string[0], "StudentIdLibary"),
                ("StudentId", new[] { "q" }, "StudentIdLibary/q"),
                ("StudentIdName", new[] { "q", "n" }, "StudentIdLibary/q/n"),
                ("CheckTotalStudentAnswer", new[] { "s" }, "StoryLibary/s/QuizReport"),
                ("StudentQuizAnswerAttempTime", new[] { "s", "q", "a" }, "StoryLibary/s/QuizReport/q/a"),
                ("StudentQuizAnswerAttemp", new[] { "s", "q", "a" }, "StoryLibary/s/QuizReport/q/a"),
                ("Questioneer", new[] { "e", "a" }, "Questioneer/e/a"),
                ("AssetTypeCatogryTotal", new[] { "t", "n" }, "FenbebexStudioDataApp/Data/Assets/Category/t/n"),
                ("AudioSave", new[] { "f" }, "Audio/f"),
            };
            // The count of public static methods must equal the row count, so this fails if a
            // Router method is added without a row or a row is left for a removed method.
            Assert.Equal(typeof(Router).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Length, paths.Length);
            foreach (var p in paths)
            {
                // The argument array becomes the parameter list, so its length must match the
                // method's parameters or Invoke throws. The cast fails if the method returns
                // anything other than a reference.
                var reference = (Firebase.Database.DatabaseReference)typeof(Router).GetMethod(p.Method).Invoke(null, p.Args);
                await reference.SetValueAsync(p.Method);
                JsonNode node = JsonNode.Parse(File.ReadAllText(stage.DatabaseFile));
                // A missing segment leaves node null, so the next index or GetValue throws and the
                // row fails.
                foreach (var key in p.Path.Split('/')) node = node[key];
                Assert.Equal(p.Method, node.GetValue<string>());
                // Reading back through the same reference confirms that the write and the read
                // agree on the location.
                Assert.Equal(p.Method, (await reference.GetValueAsync()).Value.ToString());
                stage.Database("{}");
            }
        }
    }
}
