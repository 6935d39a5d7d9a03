using UnityEngine;

/// <summary>
/// Editor control that cycles through main tags A to E, showing one and hiding the previous on each
/// tap.
/// </summary>
public class SelectMainTag : MonoBehaviour
{
    //This the variable that keeps track of which main tag we have choosen.
    public int ButtenClickCounter;

    //These are the 5 main tagd that we have to edit, A-E.
    public GameObject MainTagA;
    public GameObject MainTagB;
    public GameObject MainTagC;
    public GameObject MainTagD;
    public GameObject MainTagE;

    public void OnMouseDown()
    {
        //We need to know which main tag button we have pressed.
        ButtenClickCounter++;


        //We need to deactive the selected main tag in order to be able to edit it well because
        //when it is active room text takes too much time, hence lack of precision.
        if (ButtenClickCounter == 1)
        {
            // Assumes MainTagA is the visible tag at the start; the counter must begin at 0 for
            // the sequence to line up.
            MainTagA.SetActive(false);
            MainTagB.SetActive(true);
        }

        if (ButtenClickCounter == 2)
        {
            MainTagB.SetActive(false);
            MainTagC.SetActive(true);
        }

        if (ButtenClickCounter == 3)
        {
            MainTagC.SetActive(false);
            MainTagD.SetActive(true);
        }

        if (ButtenClickCounter == 4)
        {
            MainTagD.SetActive(false);
            MainTagE.SetActive(true);
        }

        //Remmeber that there is only 5 main tags, if we want to roll back 
        //simple enough we would have this end up on number 1 of the main tags.
        if (ButtenClickCounter == 5)
        {
            MainTagE.SetActive(false);
            MainTagA.SetActive(true);

            // Back to 0 so the next tap shows B again; the cycle is A, B, C, D, E, A.
            ButtenClickCounter = 0;//This resets the counter in order for us to loop through.
        }
    }
}
