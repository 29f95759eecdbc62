/*
 * Shows one entry of a developer list, with its part name and icon, and opens a detail box for it
 * on click. setContent and setIcon store the data and icon path that the click later passes to the
 * detail box.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using GameDataEditor;

public class DeveloperDicContent : MonoBehaviour
{

    public GameObject DetailWalkerBox;
    public TextMeshProUGUI ContentName;
    public Image Icon;

    private GDEDeveloperCommentData ContentData;
    private string IconPath;



    public void setContent(GDEDeveloperCommentData Input)
    {
        ContentData = Input;
        ContentName.text = ContentData.Part;
    }

    public void setIcon(string ImagePath)
    {
        IconPath = ImagePath;
        Icon.sprite = Resources.Load(ImagePath, typeof(Sprite)) as Sprite;
    }

    public void clickToDetail()
    {
        GameObject DetailBox = Instantiate(DetailWalkerBox, DetailWalkerBox.transform.localPosition, Quaternion.identity) as GameObject;
        // The detail box is attached to this entry's fifth ancestor and moved to the last sibling,
        // so it draws above the list.
        DetailBox.transform.parent = this.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent;
        DetailBox.transform.SetAsLastSibling();
        DetailBox.transform.localPosition = new Vector3(0, 0, 0);
        DetailBox.transform.localScale = this.gameObject.transform.parent.gameObject.transform.localScale;
        DetailBox.GetComponent<WalkerDetailBoxManager>().setDetailDeveloper(ContentData, IconPath);
        ButtonManager.InsButtonManager.setDetailBox(DetailBox);
        AudioController.Play("Click");


    }



}
