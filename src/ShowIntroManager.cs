/*
 * Steps through intro panels by showing one and hiding the one before it, then swaps the last
 * panel for the tutorial set and loads the Main0822 scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShowIntroManager : MonoBehaviour
{

    public GameObject TutoSet;


    public List<GameObject> IntroSet = new List<GameObject>();


    /// <summary>
    /// ListIndex must be at least 1, since it also hides the panel at ListIndex - 1.
    /// </summary>
    public void gotoIndexSet(int ListIndex)
    {
        IntroSet[ListIndex].SetActive(true);
        IntroSet[ListIndex - 1].SetActive(false);
    }

    public void enableTutoSet()
    {
        // Uses panel 5, so IntroSet needs at least six entries.
        IntroSet[5].SetActive(false);
        TutoSet.SetActive(true);
    }

    public void goToGameScene()
    {
        Application.LoadLevel("Main0822");
    }
}
