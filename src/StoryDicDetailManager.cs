/*
 * Displays a paged sequence of sprites loaded from a Resources path in one Image, with forward and
 * back navigation. SetContent must run first, because it fills the sprite list that goToNext and
 * goToAgo index into. Pressing next on the last page closes the view and destroys its object. Game
 * time resumes only if no other scroll view is still open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class StoryDicDetailManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so this holds the most recently awakened instance.
    /// </summary>
    public static StoryDicDetailManager InsStoryDicDetail;
    public Image StoryImage;
    public Button NextButton;
    public Button BackButton;

    UnityEngine.Object[] StoryResources;

    List<Sprite> StoryImageList = new List<Sprite>();
    int CurrentImageIndex;
    bool IsStoryBoxSetOn;

    private void Awake()
    {
        InsStoryDicDetail = this;
    }

    public void SetContent(string Input)
    {
        IsStoryBoxSetOn = true;
        CurrentImageIndex = 0;
        StoryImageList.Clear();

        StoryResources = Resources.LoadAll(Input);

        for (int i = 0; i < StoryResources.Length; i++)
        {
            // LoadAll returns every asset under the path, and this exact type check keeps only
            // Sprite objects, in load order.
            if (StoryResources[i].GetType() == typeof(Sprite))
            {
                StoryImageList.Add(StoryResources[i] as Sprite);
            }
        }

        // The path must yield at least one sprite, since an empty list makes index 0 throw here.
        StoryImage.sprite = StoryImageList[CurrentImageIndex];
    }

    public void goToNext()
    {
        // With 3 sprites the valid indexes are 0 to 2, so pressing next at index 2 closes the view
        // instead.
        if (CurrentImageIndex < StoryImageList.Count - 1)
        {
            AudioController.Play("Flip");
            CurrentImageIndex++;
            StoryImage.sprite = StoryImageList[CurrentImageIndex];
        }
        else
        {
            closeTab();
        }
    }

    public void goToAgo()
    {
        if (CurrentImageIndex > 0)
        {
            CurrentImageIndex--;
            AudioController.Play("Flip");
            StoryImage.sprite = StoryImageList[CurrentImageIndex];
        }
    }

    public void closeTab()
    {
        IsStoryBoxSetOn = false;
        ButtonManager.InsButtonManager.aIsStoryDetailOn = false;
        Destroy(this.gameObject);
        // Destroy takes effect at the end of the frame, so this check and the time scale reset
        // still run.
        if (ButtonManager.InsButtonManager.isSomeScrollviewOpen())
        {
            return;
        }
        Time.timeScale = 1;
      
    }

    public bool aIsStorySetOn
    {
        set { IsStoryBoxSetOn = value; }
        get { return IsStoryBoxSetOn; }
    }
}
