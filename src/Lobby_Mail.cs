/*
 * Drives the lobby mail panel: it binds an NGUI scroll view and wrap content, sorts the shared
 * LobbyResult.mailList, hides unused rows, and maps scrolled rows to mails through a callback that
 * fills each Lobby_Mail_Item. InitConnectObject must run before RefeshTotalUIDataInThisPanel,
 * because the refresh dereferences the components it finds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BlackSurvival.Model;
using DG.Tweening;

public class Lobby_Mail : Lobby_Panel_Parent {
    const int MAIL_LIST_COUNT = 5;
    const int MAIL_CONTENTS_GAP_SIZE = 115;

    static Lobby_Mail instance;

    UIWrapContent wrapContents;
    UIScrollView scrollView;

    public List<GameObject> mailList = new List<GameObject> ();

    public static Lobby_Mail Instance {
        get { return instance; }
        set { instance = value; }
    }

    void Awake(){}

    public void InitConnectObject()
    {
        scrollView = this.transform.FindChild("Scroll_Mail").GetComponent<UIScrollView>();
        wrapContents = scrollView.transform.GetChild(0).GetComponent<UIWrapContent>();
    }

    public void RefeshTotalUIDataInThisPanel()
    {
        // Sorting first means the row-to-mail mapping set in SetList follows the sorted order.
        LobbyResult.SortMailList();
        
        InitMailItem();

        SetList();

        wrapContents.SortBasedOnScrollMovement();
        scrollView.ResetPosition();
    }

    public void TestMail()
    {
        Mail mail = new Mail();
        mail.type = MailType.PATCH_NOTICE; 
        mail.title = "하이";
        mail.attachment = new MailAttachment();
        mail.attachment.goodsType = GoodsType.NONE;
        mail.attachment.amount = 0;
        mail.content = "오키";
        mail.createDtm = DateTime.Now + TimeSpan.FromSeconds(50);
        mail.status = MailStatus.UNREAD;
        mail.publishId = "0";
        LobbyResult.mailList.Add(mail);

        ArchLogger.DebugHighlight(LobbyResult.mailList.Count.ToString());
    }

    void InitMailItem()
    {
        wrapContents.gameObject.SetActive(true);

        // With at least MAIL_LIST_COUNT mails every row stays in use. With fewer, rows from the
        // mail count upward are hidden; for example, 3 mails and 5 rows hides rows 3 and 4. With
        // no mail at all, the whole wrap content is hidden.
        if (LobbyResult.mailList.Count >= MAIL_LIST_COUNT)
        {
            return;
        }
        
        if(LobbyResult.mailList == null || LobbyResult.mailList.Count == 0)
        {
            wrapContents.gameObject.SetActive(false);
        }

        for (int i = LobbyResult.mailList.Count; i < mailList.Count; i++)
        {
           mailList[i].SetActive(false);
        }
    }

    void SetList()
    {
        if(LobbyResult.mailList.Count <= 0) { return; }
        
        wrapContents.itemSize = MAIL_CONTENTS_GAP_SIZE;
        // Indices run from -(count-1) to 0, so realIndex is zero or negative and -realIndex is the
        // mail position; 8 mails give minIndex -7, which shows mail 7.
        wrapContents.minIndex = -(LobbyResult.mailList.Count - 1);
        wrapContents.maxIndex = 0;
        
        wrapContents.onInitializeItem = (GameObject go, int wrapIndex, int realIndex) =>
        {
            // Skips rows that map past the end of the list.
            if (-realIndex >= LobbyResult.mailList.Count) {return;}
            
            var item = go.GetComponent<Lobby_Mail_Item>();
            item.Init(LobbyResult.mailList[-realIndex]);
        };
        
        
        // Re-sorting is done only when there are more mails than MAIL_LIST_COUNT.
        if (LobbyResult.mailList.Count > MAIL_LIST_COUNT) {
            wrapContents.SortAlphabetically();
            scrollView.ResetPosition();
        }
    }

    void OnClickClose() 
    {
        SoundManager.Instance.PlaySoundFX( SoundFXType.UI_BTN );

        MonoBehaviourInstance<Lobby_Request_Manager>.Instance.GetNewPostArrived();

        MonoBehaviourInstance<LayerControl>.Instance.CloseLastPanel();
    }
}
