/*
 * Holds scene references for the quiz report. QuizReportDisplay reads them in Start from the
 * object named "ObjectsRefrence".
 */
using UnityEngine;

public class MenuObjectsRefrance : MonoBehaviour
{
    public GameObject ArabicLoadingPage;
    public GameObject EnglishLoadingPage;
    public GameObject DeleteCoverMessageBox;
    public GameObject QuizReportHolder;
    public GameObject QuizReportScroll;
    public GameObject QuizReportRawsPanel;
    public GameObject ErrorMessage;
    public GameObject ErrorMessageText;
    public GameObject LoadBar;
    public GameObject LoadBarFill;
    public GameObject TextLoadBar;
}
