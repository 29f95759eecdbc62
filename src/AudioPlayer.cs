/*
 * Keeps the background-music and sound-effect switches in the shared InsCommon.Ins flags in step
 * with the AudioController and with two button labels. Start applies the stored background flag
 * once, when the object starts. The change methods flip one flag, act on the audio and rewrite the
 * label so that it offers the opposite action next time.
 */
using UnityEngine;
using TMPro;

public class AudioPlayer : MonoBehaviour
{
    public TextMeshProUGUI BgText;
    public TextMeshProUGUI BeepText;
    void Start()
    {
        // Reads the flag without changing it, so each scene start reproduces the current setting.
        if(!InsCommon.Ins.IsBgSound)
        {
            AudioController.StopCategory("BGM", 0);
            BgText.text = "배경음 켜기";
        }
        else
        {
            AudioController.PlayMusic("BGM");
            BgText.text = "배경음 끄기";
        }
    }

    public void playSound(string input)
    {
        // Plays whatever audio item ID the caller passes, with no check of its own.
        AudioController.Play(input);
    }

    public void changeBgSound()
    {
        if(InsCommon.Ins.IsBgSound)
        {//Play -> mute
            InsCommon.Ins.IsBgSound = false;
            AudioController.StopCategory("Music", 0);
            BgText.text = "배경음 켜기";
        }
        else
        {//Mute -> play
            InsCommon.Ins.IsBgSound = true;
            AudioController.PlayMusic("BGM");
            BgText.text = "배경음 끄기";
        }
    }

    public void changeBeepSound()
    {
        if (InsCommon.Ins.IsBeepSound)
        {//Play -> mute
            InsCommon.Ins.IsBeepSound = false;
            AudioController.SetCategoryVolume("SFX", 0);
            BeepText.text = "효과음 켜기";
        }
        else
        {//Mute -> play
            InsCommon.Ins.IsBeepSound = true;
            AudioController.SetCategoryVolume("SFX", 100);
            BeepText.text = "효과음 끄기";
        }
    }
}
