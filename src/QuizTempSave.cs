/*
 * Saves the quiz editor and closes it. In Edit mode, every quiz under QuizzesParentContainer is
 * marked IsEditable, so a later CloseQuiz1.NoSave keeps it. All quizzes and editor controls are
 * then hidden and QuizProperty stops updating Next and Back. CloseQuiz1.YesSave also runs this
 * method.
 */
using UnityEngine;

public class QuizTempSave : MonoBehaviour
{
    public GameObject QuizMenu;
    public GameObject QuizCloseBuuton;
    public GameObject AddQuizButton;
    public GameObject NextQuizButton;
    public GameObject BackQuizButton;
    public GameObject QuizCountText;
    public GameObject QuizzesParentContainer;
    public bool NotSave;

    public void OnMouseDown()
    {
        var MenuMood = PlayerPrefs.GetString("StoryMood");
        //Array to store the Quizzes
        GameObject[] AllQuiz = new GameObject[QuizzesParentContainer.transform.childCount];
        for (int i = 0; i < QuizzesParentContainer.transform.childCount; i++)
        {
            AllQuiz[i] = QuizzesParentContainer.transform.GetChild(i).gameObject;
        }
        // In Create mode nothing is flagged here; that mode's keep flag, IsWasCreated, is set by
        // ShowQuizeMenu instead.
        if(MenuMood == "Edit")
        {
            for (int i = 0; i < QuizzesParentContainer.transform.childCount; i++)
            {
                AllQuiz[i].GetComponent<ToEditPerQuiz>().IsEditable = true;
            }
        }
        

        

        // Quizzes are hidden, not destroyed, so the saved set remains under the container.
        for (int i = 0; i < QuizzesParentContainer.transform.childCount; i++)
        {
            AllQuiz[i].SetActive(false);
        }
        GameObject.Find("Quizzes").GetComponent<QuizProperty>().CheckQuizPropertyButtons = false;
        QuizMenu.SetActive(false);
        QuizCloseBuuton.SetActive(false);
        AddQuizButton.SetActive(false);
        NextQuizButton.SetActive(false);
        BackQuizButton.SetActive(false);
        QuizCountText.SetActive(false);
        gameObject.SetActive(false);
    }
}
