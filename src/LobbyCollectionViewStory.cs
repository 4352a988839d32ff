/*
 * Shows background stories as a list of title buttons and a detail page. On the first enable it
 * loads the localized titles and creates one button per title. Later enables just switch back to
 * the list. Open loads the chosen story's lines and shows each one as an image (when it contains
 * the image marker) or as a text label. It reuses pooled widgets that ClearAll has hidden before
 * creating new ones, and registers OnClickBack with BackKeyControl so back returns to the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class LobbyCollectionViewStory : LobbyCollectionView {

    GameObject list;
    GameObject detail;

    GameObject buttonPrefab;
    GameObject imgPrefab;
    GameObject contentPrefab;

    UIScrollView listScrollView;
    UIScrollView detailScrollView;

    UITable buttonList;
    UITable detailList;

    /// <summary>
    /// Guards the one-time title loading and button creation; updateList sets it.
    /// </summary>
    bool init = false;

    List<string> titles;
   
    const string IMAGE_CONTAIN_TEXT = "exp_background_";

    List<UITexture> imageObjList;
    List<UILabel> contentObjList;

    /// <summary>
    /// Name given to pooled widgets while they are hidden.
    /// </summary>
    const string NOT_USED = "999";

    int img_count;
    int content_count;

    void Awake() {
        init = false;
        titles = new List<string>();
        list = transform.Find("ListView").gameObject;
        detail = transform.Find("Detail").gameObject;
        buttonPrefab = Resources.Load<GameObject>("PoolPrefab/LobbyPrefab/Exp_Bg_Button");
        imgPrefab = Resources.Load<GameObject>("PoolPrefab/LobbyPrefab/BGStory_Image");
        contentPrefab = Resources.Load<GameObject>("PoolPrefab/LobbyPrefab/BGStory_Content");
        listScrollView = GameUtil.Bind<UIScrollView>(list.transform, "scrollView");
        detailScrollView = GameUtil.Bind<UIScrollView>(detail.transform, "Background_ScrollView");
        buttonList = GameUtil.Bind<UITable>(listScrollView.transform, "List");
        detailList = GameUtil.Bind<UITable>(detailScrollView.transform, "WrapContent");

        imageObjList = new List<UITexture>();
        contentObjList = new List<UILabel>();
    }

    void OnDisable() {
        if (MonoBehaviourInstance<BackKeyControl>.inst != null) {
            MonoBehaviourInstance<BackKeyControl>.inst.ClearReurnAction();
        }
    }

    void OnEnable() {	
		Initialize();
		updateList();
	}

    private void Initialize()
    {
        // Later enables skip loading titles and only reset the view to the list.
        if (init)
        {
            Switch(true);
            return;
        }
        titles = LocalizationDB.GetScenerioSelect("background"); // 스크립트 애셋번들안에 넣어서 설정
    }

    private void updateList()
    {
        // Buttons are created once. Each stores its title index in optionNumber, which Open uses
        // to pick the story.
        if (!init)
        {
            for (int i = 0; i < titles.Count; i++)
            {
                GameObject button = NGUITools.AddChild(buttonList.gameObject, buttonPrefab);
                LobbyGiudeButton ExpBgButton = button.GetComponent<LobbyGiudeButton>();
                ButtonProperty property = button.AddComponent<ButtonProperty>();
                property.optionNumber = i;
                ExpBgButton.CreateStoryButton(titles[i], Open, property);
            }
            init = true;
        }
        Reposition();
    }

    private void Switch(bool isList)
    {
        // Hides every pooled widget before either page is shown, so a reopened story starts from
        // an empty pool.
        ClearAll();
        detail.SetActive(!isList);
        list.SetActive(isList);
    }

    private void Open(ButtonProperty property)
    {
        List<string> textList = LocalizationDB.GetBackGroundStoryText(property.optionNumber);
        Switch(false);
        // These counts say how many pooled images and labels this story has used so far.
        img_count = 0;
        content_count = 0;
        for (int i = 0; i < textList.Count; i++)
        {
            if (string.IsNullOrEmpty(textList[i])) continue;
            if (textList[i].Contains(IMAGE_CONTAIN_TEXT))
            {
                var texture = SingletonMonoBehaviour<AssetBundleManager>.Instance.DynamicLoadForm<Texture2D>(textList[i]);
                // Pooled widgets are reused until they run out. With three pooled images and a
                // story that has four, three go through UpdateImage and one through CreateImage.
                if (img_count >= imageObjList.Count)
                {
                    CreateImage(texture, i);
                }
                else
                {
                    UpdateImage(texture, i);
                }
                img_count++;
            }
            else
            {
                if (content_count >= contentObjList.Count)
                {
                    CreateContent(textList[i], i);
                }
                else
                {
                    UpdateContent(textList[i], i);
                }
                content_count++;
            }
        }
        Reposition();
        if (MonoBehaviourInstance<BackKeyControl>.inst != null)
        {
            // Lets the back key return from the detail page to the list.
            MonoBehaviourInstance<BackKeyControl>.inst.SetReturnAction(OnClickBack);
        }
    }
    private void CreateImage(Texture2D img, int lineIndex)
    {
        GameObject imageObject = NGUITools.AddChild(detailList.gameObject,imgPrefab);
        imageObject.name = lineIndex.ToString();
        UITexture texture = imageObject.GetComponent<UITexture>();
        imageObjList.Add(texture);

        texture.mainTexture = img;
    }

    private void UpdateImage(Texture2D img, int lineIndex)
    {
        foreach (UITexture pooledImage in imageObjList)
        {
            // Takes the first hidden pooled image. ClearAll hid them all, so the images are reused
            // in pool order.
            if (!pooledImage.gameObject.activeSelf)
            {
                pooledImage.gameObject.SetActive(true);
                pooledImage.gameObject.name = lineIndex.ToString();
                pooledImage.mainTexture = img;
                break;
            }
        }
    }

    private void CreateContent(string text, int lineIndex)
    {
        GameObject contentObject = NGUITools.AddChild(detailList.gameObject, contentPrefab);
        contentObject.name = lineIndex.ToString();
        UILabel content = contentObject.GetComponent<UILabel>();
        contentObjList.Add(content);

        content.text = text;
        // The label's collider is sized to 1.5 times the label's size.
        content.transform.GetComponent<BoxCollider2D>().size = content.localSize * 1.5f;
    }

    private void UpdateContent(string text, int lineIndex)
    {
        foreach (UILabel pooledContent in contentObjList)
        {
            if (!pooledContent.gameObject.activeSelf)
            {
                pooledContent.gameObject.SetActive(true);
                pooledContent.gameObject.name = lineIndex.ToString();
                pooledContent.text = text;
                pooledContent.transform.GetComponent<BoxCollider2D>().size = pooledContent.localSize * 1.5f;
                break;
            }
        }
    }

    private void ClearAll()
    {
        if (imageObjList != null && imageObjList.Count > 0)
        {
            foreach (var img in imageObjList)
            {
                img.mainTexture = null;
                // Hidden pooled objects are renamed to NOT_USED and deactivated so UpdateImage and
                // UpdateContent can pick them up again.
                img.gameObject.name = NOT_USED;
                img.gameObject.SetActive(false);
            }
        }
        if (contentObjList != null && contentObjList.Count > 0)
        {
            foreach (var content in contentObjList)
            {
                content.text = string.Empty;
                content.gameObject.name = NOT_USED;
                content.gameObject.SetActive(false);
            }
        }
    }

    private void Reposition()
    {
        // Resets both tables and both scroll views, whichever page is showing.
        buttonList.Reposition();
        listScrollView.ResetPosition();
        detailList.Reposition();
        detailScrollView.ResetPosition();
    }

    public void OnClickBack() {
        if (MonoBehaviourInstance<BackKeyControl>.inst != null) {
            MonoBehaviourInstance<BackKeyControl>.inst.ClearReurnAction();
        }
        // Clears the back action first, then returns to the list, which also hides the story
        // widgets.
        Switch(true);
    }
}
