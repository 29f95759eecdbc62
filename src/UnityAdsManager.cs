/*
 * Shows a rewarded Unity Ads video and, only when it finishes, grants two jewels, opens the reward
 * popup and refreshes the jewel displays.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class UnityAdsManager : MonoBehaviour
{
    public GameObject PopUpSet;

    public void ShowRewardedAd()
    {
        // If the placement is not ready, the call does nothing and no callback runs.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                //visual confirmation of successful view.
                InsCommon.Ins.changeJewel(2);
                // The popup is activated before its text is set, and the count 2 matches the
                // jewels granted just above.
                PopUpSet.SetActive(true);
                PopUpSet.GetComponent<JewelGetPopUpManager>().setJewelText(2);
                JewelSkillTabManager.JewelTab.updateJewel();
                JewelSkillManager.JSManager.updateJewel();
                AudioController.Play("CoinGet");
                break;
            // Skipped or failed views are only logged and give no reward.
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    public void closePopUp()
    {
        PopUpSet.SetActive(false);
    }
}
