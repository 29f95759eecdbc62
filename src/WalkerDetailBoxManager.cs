/*
 * Fills a popup with the details of a walker, a boss or a developer entry. setDetailWalkerData
 * loads a prefab and takes a name prefix from its sprite to pick a sprite folder, then loads every
 * sprite there. It then starts playSprite, which cycles those sprites on real time, so the
 * animation runs even while Time.timeScale is 0. It also copies comment and talk texts when they
 * are given. closeWalkerDetailBox stops the loop, clears the ButtonManager flag and destroys the
 * popup.
 */
using System.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using GameDataEditor;

public class WalkerDetailBoxManager : MonoBehaviour
{
    public Image WalkerImage;
    Sprite[] SpriteList = new Sprite[25];
    GDETalkBoxData TalkData;
    GDEWalkerCommentData CommentData;
    public TextMeshProUGUI CommentText;
    public TextMeshProUGUI TalkBoxText1;
    public TextMeshProUGUI TalkBoxText2;
    public TextMeshProUGUI TalkBoxText3;
    public TextMeshProUGUI TalkBoxText4;
    public TextMeshProUGUI TalkBoxText5;
    public TextMeshProUGUI WalkerName;

    /// <summary>
    /// Measures with realtimeSinceStartup, which ignores Time.timeScale, and yields one frame at a
    /// time until Input seconds have passed.
    /// </summary>
    public static IEnumerator waitForRealSec(float Input)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + Input)
        {
            yield return null;
        }
    }

    public void setDetailWalkerData(string ImagePath, GDETalkBoxData Talk, GDEWalkerCommentData Comment)
    {
        WalkerImage.enabled = true;
        GameObject tmp = Resources.Load(ImagePath, typeof(GameObject)) as GameObject;
        Debug.Log(ImagePath + "qqqq");
        string TmpResourcePath = null;
        // Walker is tested before Boss, so a path containing both uses the walker folder, and a
        // path containing neither leaves the folder null.
        if (ImagePath.Contains("Walker"))
        {
            // Walker sprite folders use the first 3 characters of the prefab sprite's name, and
            // boss folders use the first 6.
            TmpResourcePath = "5.Image/WalkerImage/" + tmp.GetComponent<SpriteRenderer>().sprite.name.Substring(0, 3);
            Debug.Log(TmpResourcePath); ;
        }
        else if (ImagePath.Contains("Boss"))
        {
            TmpResourcePath = "5.Image/BossImage/" + tmp.GetComponent<SpriteRenderer>().sprite.name.Substring(0,6);
            Debug.Log(TmpResourcePath);
        }
        SpriteList = Resources.LoadAll<Sprite>(TmpResourcePath);
        // Starting the coroutine by name lets closeWalkerDetailBox stop it with the same string.
        StartCoroutine("playSprite");

        // A null Comment or Talk leaves the matching texts as they were.
        if (Comment != null)
        {
            CommentData = Comment;
            WalkerName.text = CommentData.SimpleDescription;
            CommentText.text = CommentData.Comment;
        }

        if (Talk!= null)
        {
            TalkData = Talk;
            TalkBoxText1.text = TalkData.Talk1;
            TalkBoxText2.text = TalkData.Talk2;
            TalkBoxText3.text = TalkData.Talk3;
            TalkBoxText4.text = TalkData.Talk4;
            TalkBoxText5.text = TalkData.Talk5;
        }

    }

    public void setDetailDeveloper(GDEDeveloperCommentData Input, string ImagePath)
    {
        WalkerImage.enabled = true;
        if (Input != null)
        {
            // Developer entries show a single static sprite loaded straight from the path, with no
            // animation.
            WalkerImage.sprite = Resources.Load(ImagePath, typeof(Sprite)) as Sprite;
            WalkerName.text = Input.Part;
            CommentText.text = Input.Intro;
            TalkBoxText1.text = Input.Comment1;
            TalkBoxText2.text = Input.Comment2;
            TalkBoxText3.text = Input.Comment3;
            TalkBoxText4.text = Input.Comment4;
            TalkBoxText5.text = Input.Comment5;
        }
    }


    IEnumerator playSprite()
    {
        while (true)
        {
            for (int i = 0; i < SpriteList.Length; i++)
            {
                WalkerImage.sprite = SpriteList[i];
                // Each frame stays up for 0.1 s of real time, so 10 sprites make a loop of about
                // one second.
                yield return StartCoroutine(waitForRealSec(0.1f));
            }
        }
    }

    public void closeWalkerDetailBox()
    {
        AudioController.Play("Click");
        WalkerImage.enabled = false;
        StopCoroutine("playSprite");
        ButtonManager.InsButtonManager.aIsWalkerDetailOn = false;
        Destroy(this.gameObject);
    }

    public void shareContent()
    {
            ShareManager.InsShare.startShareScreenshot();
    }
}
