using Firebase.Database;
using UnityEngine;

/// <summary>
/// Builds Realtime Database references only. No method here reads or writes data. Each argument
/// becomes a child key, so it must be a valid key: no '.', '$', '#', '[', ']' or '/'.
/// </summary>
public class Router : MonoBehaviour
{
    /// <summary>
    /// Resolved once, when the class is first used. Every path below starts from this root.
    /// </summary>
    static DatabaseReference DataBaseRef = FirebaseDatabase.DefaultInstance.RootReference;
    public static DatabaseReference CheckAppUpdate()
    {
        // A single flag at the root. CheckUpdate compares its text form with "True".
        return DataBaseRef.Child("IsThereUpdate");
                
    }
    public static DatabaseReference FenbebexFamilySection()
    {
        return DataBaseRef.Child("Family");

    }
    /// <summary>
    /// An email used as a key must be encoded by the caller, because '.' is not allowed in a key.
    /// </summary>
    public static DatabaseReference EmailId(string EmailId)
    {
        return DataBaseRef.Child("Family").Child(EmailId);

    }
    public static DatabaseReference UserSection(string EmailId, string SectionName)
    {
        // Per-user data lives under Family/<email>/FenbebexStudio/<section>. The methods below are
        // fixed forms of this path.
        return DataBaseRef.Child("Family").Child(EmailId).Child("FenbebexStudio").Child(SectionName);

    }

    public static DatabaseReference SaveEmailId(string EmailId , string UserName)
    {
        // The user name becomes a key under Profile, so the same name overwrites the same node.
        return DataBaseRef.Child("Family").Child(EmailId).Child("FenbebexStudio").Child("Profile").Child(UserName);
    }
    public static DatabaseReference RegisterCountAsset(string EmailId, string StoryNumber, string AssetType, string AssetName)
    {
        // Asset tallies per story: Stories/<story>/<asset type>/<asset name>.
        return DataBaseRef.Child("Family").Child(EmailId).Child("FenbebexStudio").Child("Stories").Child(StoryNumber).Child(AssetType).Child(AssetName);
    }
    public static DatabaseReference MyStoryID(string EmailId, string StoryID)
    {
        return DataBaseRef.Child("Family").Child(EmailId).Child("FenbebexStudio").Child("MyStories").Child(StoryID);
    }
    public static DatabaseReference OtherStoriesDownload(string EmailId, string StoryID)
    {
        return DataBaseRef.Child("Family").Child(EmailId).Child("FenbebexStudio").Child("OtherUserStoriesDownloaded").Child(StoryID);
    }

    public static DatabaseReference UserProfileData(string EmailId, string ProfileData)
    {
        // UserProfileData, UserType and DeviceType all resolve to Profile/<key>. Only the key
        // passed tells them apart.
        return DataBaseRef.Child("Family").Child(EmailId).Child("FenbebexStudio").Child("Profile").Child(ProfileData);
    }

    public static DatabaseReference UserType(string EmailId, string UserType)
    {
        return DataBaseRef.Child("Family").Child(EmailId).Child("FenbebexStudio").Child("Profile").Child(UserType);
    }
    public static DatabaseReference DeviceType(string EmailId, string DeviceType)
    {
        return DataBaseRef.Child("Family").Child(EmailId).Child("FenbebexStudio").Child("Profile").Child(DeviceType);
    }
    public static DatabaseReference MyIdHolder(string EmailId, string IdType)
    {
        // Ids grouped by type under UserIdsData.
        return DataBaseRef.Child("Family").Child(EmailId).Child("FenbebexStudio").Child("UserIdsData").Child(IdType);
    }
    public static DatabaseReference AppVer(string AppVer)
    {
        // Keyed by app name. AppVerCheck reads "PCViewerAppVersion" here.
        return DataBaseRef.Child("AppVer").Child(AppVer);
    }


    //<summary>
    //
    //TotalDevice
    //
    //  Saves Summerized Device Totals
    //</summary>
    public static DatabaseReference TotalDevice(string DeviceSystem, string ToatalDevice)
    {
        // App-wide statistics live under FenbebexStudioDataApp/Data, separate from the per-user
        // Family tree.
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("Devices").Child(DeviceSystem).Child(ToatalDevice);
    }


    //<summary>
    //
    //TotalDeviceType
    //
    //  Saves Summerized Device Totals Per Device Type Section
    //</summary>
    public static DatabaseReference TotalDeviceType(string DeviceSystem, string DeviceSystemTypeSection, string TypeTotal)
    {
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("Devices").Child(DeviceSystem).Child(DeviceSystemTypeSection).Child(TypeTotal);
    }


    //<summary>
    //
    //TotalSubscription
    //
    //  Saves Summerized User Subscription Type
    //</summary>
    public static DatabaseReference TotalSubscription(string TotalSubscription)
    {
        // This and TotalDeviceSystemSubscription share the parent User/Subscription. Only the key
        // passed tells them apart.
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("Subscription").Child(TotalSubscription);
    }


    //<summary>
    //
    //TotalDeviceSystemSubscription
    //
    //  Saves Summerized User Subscription Type And Which Device They Have
    //</summary>
    public static DatabaseReference TotalDeviceSystemSubscription(string TotalDeviceSystemSubscription)
    {
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("Subscription").Child(TotalDeviceSystemSubscription);
    }


    //<summary>
    //
    //TotalPeriodSubscription
    //
    //  Saves Summerized User Subscription Period Time
    //</summary>
    public static DatabaseReference TotalPeriodSubscription(string SubscriptinPeriod, string TotalPeriodSubscription)
    {
        // This and TotalSystemDevicePeriodSubscription build the same path for the same arguments.
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("Subscription").Child(SubscriptinPeriod).Child(TotalPeriodSubscription);
    }


    //<summary>
    //
    //TotalSystemDevicePeriodSubscription
    //
    //  Saves Summerized User Subscription  Time And Which Device They Have
    //</summary>
    public static DatabaseReference TotalSystemDevicePeriodSubscription(string SubscriptinPeriod, string TotalSystemDevicePeriodSubscription)
    {
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("Subscription").Child(SubscriptinPeriod).Child(TotalSystemDevicePeriodSubscription);
    }


    //<summary>
    //
    //UserTypeToatal
    //
    //  Saves Summerized  User Account Type
    //</summary>
    public static DatabaseReference UserTypeToatal(string TypeOfUser, string TotalTypeUser)
    {
        // Totals per user type sit under User/UserType/<type>. Devices and Subscription are fixed
        // children of that node.
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("UserType").Child(TypeOfUser).Child(TotalTypeUser);
    }


    //<summary>
    //
    //TotalDevicesUserType
    //
    //  Saves Summerized  User Account Type Wich Device It Has
    //</summary>
    public static DatabaseReference TotalDevicesUserType(string TypeOfUser, string TotalDevicesUserType)
    {
        // This and TotalDevicesTypeUserType build the same path for the same arguments.
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("UserType").Child(TypeOfUser).Child("Devices").Child(TotalDevicesUserType);
    }


    //<summary>
    //
    //TotalDevicesTypeUserType
    //
    //  Saves Summerized  User Account Type Wich Device It Has
    //</summary>
    public static DatabaseReference TotalDevicesTypeUserType(string TypeOfUser, string TotalDevicesTypeUserType)
    {
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("UserType").Child(TypeOfUser).Child("Devices").Child(TotalDevicesTypeUserType);
    }


    //<summary>
    //
    //TotalUserTypeSubscription
    //
    //  Saves  Summerized User Account Type And Its Subscription
    //</summary>
    public static DatabaseReference TotalUserTypeSubscription(string TypeOfUser, string TotalUserTypeSubscription)
    {
        // This and TotalDeviceUserTypeSystemSubscription resolve to the same node for the same
        // arguments.
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("UserType").Child(TypeOfUser).Child("Subscription").Child(TotalUserTypeSubscription);
    }


    //<summary>
    //
    //TotalDeviceUserTypeSystemSubscription
    //
    //  Saves Summerized User Account Type Its Subscription And Device
    //</summary>
    public static DatabaseReference TotalDeviceUserTypeSystemSubscription(string TypeOfUser, string TotalDeviceSystemUserTypeSubscription)
    {
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("UserType").Child(TypeOfUser).Child("Subscription").Child(TotalDeviceSystemUserTypeSubscription);
    }


    //<summary>
    //
    //TotalUserTypePeriodSubscription
    //
    //  Saves Summerized User Account Type Its Subscription And Period Time
    //</summary>
    public static DatabaseReference TotalUserTypePeriodSubscription(string TypeOfUser, string SubscriptinPeriod, string TotalUserTypePeriodSubscription)
    {
        // This and TotalUserTypeSystemDevicePeriodSubscription build the same path for the same
        // arguments.
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("UserType").Child(TypeOfUser).Child("Subscription").Child(SubscriptinPeriod).Child(TotalUserTypePeriodSubscription);
    }


    //<summary>
    //
    //TotalUserTypeSystemDevicePeriodSubscription
    //
    //  Saves Summerized User Account Type Its Subscription And Period Time And Device
    //</summary>
    public static DatabaseReference TotalUserTypeSystemDevicePeriodSubscription(string TypeOfUser, string SubscriptinPeriod, string TotalUserTypeSystemDevicePeriodSubscription)
    {
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("User").Child("UserType").Child(TypeOfUser).Child("Subscription").Child(SubscriptinPeriod).Child(TotalUserTypeSystemDevicePeriodSubscription);
    }


    //<summary>
    //
    //TotalStories
    //
    //  Saves Summerized Total Stories
    //</summary>
    public static DatabaseReference TotalStories(string TotalStory)
    {
        // TotalStories and TotalPages share the parent Stories. Only the key passed tells them
        // apart.
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("Stories").Child(TotalStory);
    }


    //<summary>
    //
    //TotalPages
    //
    //  Saves Summerized Total Pages Created In All Stories
    //</summary>
    public static DatabaseReference TotalPages(string TotalPage)
    {
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("Stories").Child(TotalPage);
    }


    //<summary>
    //
    //StoryLibaryID
    //
    //  Base Section For For Online Story Playback
    //</summary>
    public static DatabaseReference StoryLibaryID()
    {
        // Root of the online story library. The key spelling "StoryLibary" must match the stored
        // data exactly.
        return DataBaseRef.Child("StoryLibary");
    }


    //<summary>
    //
    //CheckStoryID
    //
    //  Checks Story ID If Is Availbe
    //</summary>
    public static DatabaseReference CheckStoryID(string StoryID)
    {
        // A story id resolves to one child. Whether it exists is known only after reading it.
        return DataBaseRef.Child("StoryLibary").Child(StoryID);
    }


    //<summary>
    //
    //StoryAccessStatus
    //
    //  Retrive Status If Story Is Accessbile Or Not
    //</summary>
    public static DatabaseReference StoryAccessStatus(string StoryID, string ToAllow)
    {
        // Access flags and update times both live under <story>/Setting, separated only by the key
        // passed.
        return DataBaseRef.Child("StoryLibary").Child(StoryID).Child("Setting").Child(ToAllow);
    }


    //<summary>
    //
    //StoryUpdateTimes
    //
    //  Retrive Story Update Times
    //</summary>
    public static DatabaseReference StoryUpdateTimes(string StoryID, string TimeOfUpdate)
    {
        return DataBaseRef.Child("StoryLibary").Child(StoryID).Child("Setting").Child(TimeOfUpdate);
    }


    //<summary>
    //
    //StoryLibary
    //
    //  Save All Story assets and other premeters
    //</summary>
    public static DatabaseReference StoryLibary(string StoryID, string StoryData)
    {
        // Story content sits under <story>/Story, apart from Setting and QuizReport.
        return DataBaseRef.Child("StoryLibary").Child(StoryID).Child("Story").Child(StoryData);
    }


    //<summary>
    //
    //StoryCreatorLibaryID
    //
    //  Base Section For Story CReator User ID
    //</summary>
    public static DatabaseReference StoryCreatorLibaryID()
    {
        // Root of the creator library.
        return DataBaseRef.Child("StoryCreatorLibary");
    }


    //<summary>
    //
    //CheckStoryCreatorID
    //
    //  Checks An ID In The Story Creator Library
    //</summary>
    public static DatabaseReference CheckStoryCreatorID(string UserID)
    {
        // Builds its path under StoryCreatorLibary with the user id as the child key.
        return DataBaseRef.Child("StoryCreatorLibary").Child(UserID);
    }


    //<summary>
    //
    //StudentIDLibary
    //
    //  Base Section For For Online Student ID For Questioners
    //</summary>
    public static DatabaseReference StudentIDLibary()
    {
        // Student ids for quizzes have their own root, apart from the story library.
        return DataBaseRef.Child("StudentIdLibary");
    }

    //<summary>
    //
    //StudentId
    //
    //  Check Student Id
    //</summary>
    public static DatabaseReference StudentId(string StudentQuizID)
    {
        return DataBaseRef.Child("StudentIdLibary").Child(StudentQuizID);
    }

    //<summary>
    //
    //StudentIdName
    //
    //  Find student id name
    //</summary>
    public static DatabaseReference StudentIdName(string StudentQuizID , string StudentName)
    {
        // Student name as a child key of the quiz id.
        return DataBaseRef.Child("StudentIdLibary").Child(StudentQuizID).Child(StudentName);
    }


    //<summary>
    //
    //CheckTotalStudentAnswer
    //
    //  Check Total Of Questioners Answers
    //</summary>
    public static DatabaseReference CheckTotalStudentAnswer(string StoryID)
    {
        // Quiz results are stored inside each story under QuizReport.
        return DataBaseRef.Child("StoryLibary").Child(StoryID).Child("QuizReport");
    }


    //<summary>
    //
    //StudentQuizAnswerAttempTime
    //
    //  Getss Student Id On Their Atempt Time
    //</summary>
    public static DatabaseReference StudentQuizAnswerAttempTime(string StoryID, string StudentQuizID, string AnswerAttempTime)
    {
        // This and StudentQuizAnswerAttemp build the same path for the same arguments.
        return DataBaseRef.Child("StoryLibary").Child(StoryID).Child("QuizReport").Child(StudentQuizID).Child(AnswerAttempTime);
    }


    //<summary>
    //
    //StudentQuizAnswerAttemp
    //
    //  The Attempt Made To Enter The Student Report For Thier Questioners
    //</summary>
    public static DatabaseReference StudentQuizAnswerAttemp(string StoryID, string StudentQuizID, string AnswerAttemp)
    {
        return DataBaseRef.Child("StoryLibary").Child(StoryID).Child("QuizReport").Child(StudentQuizID).Child(AnswerAttemp);
    }


    //<summary>
    //
    //Questioneer
    //
    //  To Enter User Questione Answers
    //</summary>
    public static DatabaseReference Questioneer(string EmailId , string QuestioneAnswer)
    {
        // Questionnaire answers are keyed by email at the root, outside the Family tree.
        return DataBaseRef.Child("Questioneer").Child(EmailId).Child(QuestioneAnswer);
    }


    //<summary>
    //
    //AssetTypeCatogryTotal
    //
    //  Asset Seperated By Each Type
    //</summary>
    public static DatabaseReference AssetTypeCatogryTotal(string AssetType , string AssetName)
    {
        // Asset totals by category: Assets/Category/<type>/<name>.
        return DataBaseRef.Child("FenbebexStudioDataApp").Child("Data").Child("Assets").Child("Category").Child(AssetType).Child(AssetName);
    }

    public static DatabaseReference AudioSave(string frequency)
    {
        // Audio entries keyed by the frequency string.
        return DataBaseRef.Child("Audio").Child(frequency);
    }

}
