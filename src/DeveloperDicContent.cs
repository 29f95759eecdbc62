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
        GameObject mDetailRevolWalkerBox = Instantiate(DetailWalkerBox, DetailWalkerBox.transform.localPosition, Quaternion.identity) as GameObject;
        mDetailRevolWalkerBox.transform.parent = this.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent;
        mDetailRevolWalkerBox.transform.SetAsLastSibling();
        mDetailRevolWalkerBox.transform.localPosition = new Vector3(0, 0, 0);
        mDetailRevolWalkerBox.transform.localScale = this.gameObject.transform.parent.gameObject.transform.localScale;
        mDetailRevolWalkerBox.GetComponent<WalkerDetailBoxManager>().setDetailDeveloper(ContentData, IconPath);
        ButtonManager.InsButtonManager.setDetailBox(mDetailRevolWalkerBox);
        AudioController.Play("Click");


    }



}
