/*
 * Waits one second after the scene starts, then loads the scene at build index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroManager : MonoBehaviour
{
    public GameObject LogoSet;

    // Use this for initialization
    void Start()
    {
        StartCoroutine("fadeOutLogo");
    }

    IEnumerator fadeOutLogo()
    {
        yield return new WaitForSeconds(1.0f);
        SceneManager.LoadScene(1);
    }
}
