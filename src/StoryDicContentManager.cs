/*
 * Sets up one entry in the story collection. setContent stores the resource folder and the entry
 * number, picks a hard-coded title by number and loads the folder's first sprite as a preview.
 * clickToDetail opens a detail box for that folder, but only when the preview loaded. The lock
 * methods switch the overlay and the button together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//스토리 도감으로 들어가면 나오는 객체에 내용을 기입해주는 스크립트
public class StoryDicContentManager : MonoBehaviour
{
    public GameObject DetailStoryBox;
    public Image StoryImage;
    string FolderPath;
    string ImagePath;
    List<Sprite> StoryList = new List<Sprite>();
    string StoryName;
    public TMPro.TextMeshProUGUI StoryNameText;
    int ContentNum;
    public TMPro.TextMeshProUGUI ContentNumText;

    public Button GoToDetailButton;
    public GameObject LockSet;
    public void setContent(string aFolderPath, int aContentNum)
    {
        FolderPath = aFolderPath;

        ContentNum = aContentNum;

        // Number 0 and any number outside 1 to 16 leave the title text as it was.
        switch (aContentNum)
        {
            case 0:
                break;
            case 1: StoryNameText.text = "행사왕의 탄생";
                break;
            case 2: StoryNameText.text = "킹 삼종";
                break;
            case 3: StoryNameText.text = "서핑 보드";
                break;
            case 4: StoryNameText.text = "문자 판매";
                break;
            case 5: StoryNameText.text = "그걸 왜 사는지";
                break;
            case 6: StoryNameText.text = "아픈 미이라";
                break;
            case 7: StoryNameText.text = "코 묻은 돈";
                break;
            case 8: StoryNameText.text = "조삼모사";
                break;
            case 9: StoryNameText.text = "문자 판매2";
                break;
            case 10: StoryNameText.text = "보스를 잡다";
                break;
            case 11: StoryNameText.text = "엘프 헤어샵";
                break;
            case 12: StoryNameText.text = "동료를 얻다";
                break;
            case 13: StoryNameText.text = "동료를 얻다2";
                break;
            case 14: StoryNameText.text = "좌절";
                break;
            case 15: StoryNameText.text = "크흠";
                break;
            case 16: StoryNameText.text = "행사왕 마무리";
                break;
            default:
                break;
        }

        // The name is built by plain concatenation, so FolderPath must end with a separator for
        // "0" to be looked up inside the folder. If no sprite is found, the preview is null and
        // clicking does nothing.
        StoryImage.sprite = Resources.Load(FolderPath + "0", typeof(Sprite)) as Sprite;
        ContentNumText.text = ContentNum.ToString();
    }

    //스토리 정보로 이동
    public void clickToDetail()
    {
        // Entries whose preview failed to load never open a detail box.
        if (StoryImage.sprite != null)
        {
            GameObject Tmp = Instantiate(DetailStoryBox, DetailStoryBox.transform.position, Quaternion.identity) as GameObject;
            // Climbs five parent levels above this entry to choose the container, so changing the
            // hierarchy depth moves the box somewhere else.
            Tmp.transform.SetParent(transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent);
            // As the last sibling, the box draws above the other children of that container.
            Tmp.transform.SetAsLastSibling();
            Tmp.transform.localPosition = new Vector3(0, 0, 0);
            // Copies the scale of this entry's parent so the box matches the list's current scale.
            Tmp.transform.localScale = gameObject.transform.parent.gameObject.transform.localScale;

            Tmp.GetComponent<StoryDicDetailManager>().SetContent(FolderPath);

            ButtonManager.InsButtonManager.setStoryDetail(Tmp);
            AudioController.Play("Click");
        }
    }

    //일반 배경 개수, 배경 타이틀에 비해 배경 개수가 더 클경우 잠궈버림
    public void enableLockSet()
    {
        // The lock overlay and the button are always changed together, and disableLockSet does the
        // exact opposite.
        LockSet.SetActive(true);
        GoToDetailButton.interactable = false;
    }

    public void disableLockSet()
    {
        LockSet.SetActive(false);
        GoToDetailButton.interactable = true;
    }
}
