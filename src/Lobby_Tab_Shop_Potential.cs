/*
 * Builds the potential skill shop list. A refresh requests the user's owned skills from the
 * server, stores them in LobbyResult and rebuilds one item per configured skill. Every item starts
 * in the locked grid, and owned ones are moved to the unlocked grid. Each section is hidden when
 * it is empty. InitConnectObject must run first to bind the grids, the table and the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using BlackSurvival.Model;

public class Lobby_Tab_Shop_Potential : MonoBehaviour
{
    private static Lobby_Tab_Shop_Potential instance;
    public static Lobby_Tab_Shop_Potential Instance { get { return instance; } set { instance = value; } }

    /// <summary>
    /// Instantiated once per configured skill; it must carry a Lobby_Potential_Item component.
    /// </summary>
    public GameObject prefab;
    public GameObject locked;
    public GameObject unlocked;

    UIGrid lockedGrid;
    UIGrid unlockedGrid;
    UIScrollView scrollView;
    UITable table;

    /// <summary>
    /// Maps skillId to its item for the current build. Entries are overwritten by key on each
    /// rebuild.
    /// </summary>
    Dictionary<int, Lobby_Potential_Item> list;

    public void InitConnectObject()
    {
        scrollView = GameUtil.Bind<UIScrollView>(transform, "Scroll_Shop_Potential");
        table = GameUtil.Bind<UITable>(scrollView.transform, "Table");
        unlockedGrid = GameUtil.Bind<UIGrid>(table.transform, "Unlock/Grid");
        lockedGrid = GameUtil.Bind<UIGrid>(table.transform, "Lock/Grid");
        // The section roots are taken from the grids' parents, replacing any objects assigned in
        // the Inspector.
        unlocked = unlockedGrid.transform.parent.gameObject;
        locked = lockedGrid.transform.parent.gameObject;
        list = new Dictionary<int, Lobby_Potential_Item>();
    }

    public void RefeshTotalUIDataInThisPanel()
    {
        Lobby_Request_Manager.inst.LoadingOn();

        var req = UserApi.potentialSkillList(LobbyResult.user.userNum);
        // On error the message is logged and the list is left as it was. On success the server
        // list replaces LobbyResult.userPotentialList before the rebuild.
        RequestDelegate.request<UserApi.PotentialSkillListResult>(req, (err, res) => {
            Lobby_Request_Manager.inst.LoadingOff();

            if (err != null)
            {
                ArchLogger.Error(err.message);
                return;
            }

            LobbyResult.userPotentialList = res.list;
            
            MakeList();
        });
    }

    private void MakeList()
    {
        Clear();

        List<ProductConfigPotentialSkill> list = GameDB.product.potentialSkill;

        for (int i = 0; i < list.Count; ++i)
        {
            Lobby_Potential_Item item = NGUITools.AddChild(lockedGrid.gameObject, prefab).GetComponent<Lobby_Potential_Item>();
            this.list[list[i].skillId] = item;
            item.Init(list[i]);
        }

        for (int i = 0; i < LobbyResult.userPotentialList.Count; ++i)
        {
            // Indexing requires every owned skillId to be in the configured list, or a
            // KeyNotFoundException is thrown.
            this.list[LobbyResult.userPotentialList[i].skillId].Set(LobbyResult.userPotentialList[i]);
            this.list[LobbyResult.userPotentialList[i].skillId].gameObject.transform.SetParent(unlockedGrid.transform);
        }

        // An activated id of zero skips the equipped-skill handling entirely.
        if (LobbyResult.user.activatedPotentialSkillId != 0 )
        {
            // 만료가 되었지만 현재 유저가 장착해놓은 잠재력
			if ( ! LobbyResult.userPotentialList.Exists( (data) => data.skillId == LobbyResult.user.activatedPotentialSkillId))
            {
                // An equipped skill missing from the owned list gets an alert whose callback calls
                // RequestChance on the item keyed 6001.
                SpecialtyData item = GameDB.specialty.Find((BlackSurvival.Model.Specialty)LobbyResult.user.activatedPotentialSkillId);
                PopUpControl.inst.Error(LocalizationDB.Dynamic("알림"), LocalizationDB.StringFormat("잠재력 {0}의 사용기간이 만료되었습니다", item.GetName()), () => { this.list[6001].RequestChance(6001); });
            }
            else
            {
                this.list[LobbyResult.user.activatedPotentialSkillId].Select();
            }
        }

        // Child counts are taken after reparenting, so a section appears only when it holds at
        // least one item.
        if (lockedGrid.GetChildList().Count > 0)
        {
            locked.SetActive(true);
        }
        else
        {
            locked.SetActive(false);
        }

        if (unlockedGrid.GetChildList().Count > 0)
        {
            unlocked.SetActive(true);
        }
        else
        {
            unlocked.SetActive(false);
        }
        

        // The grids are laid out before the table that contains them, and the scroll view is reset
        // last.
        lockedGrid.Reposition();
        unlockedGrid.Reposition();
        table.Reposition();
        scrollView.ResetPosition();
    }

    private void Clear()
    {
        NGUITools.DestroyChildren(unlockedGrid.transform);
        NGUITools.DestroyChildren(lockedGrid.transform);
    }
}
