/*
 * Builds directional cursor graphs for in-game panels so keys can move a highlight between UI
 * elements. Each controller overrides InitNodes to create CursorNode objects bound to child
 * transforms and to wire them with LinkNode. Each also overrides GetDefaultNode to return the
 * entry node. The default node is built in a field initializer from the panel's live instance, so
 * that panel must exist when the controller is constructed. The navigator builds a category and
 * sub-item tree plus a paged result grid, and the remember box builds a one-row chain of four
 * boxes. The rest and stance controllers keep only their unlinked default node.
 */
using System.Collections.Generic;
using UnityEngine;
using WindowsInput;

#region navigator(book) cursor controller

public class NavigatorCursorController : BaseCursorController 
{
	// 노드생성.
	private CursorNode defaultNode = new CursorNode(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform);      

    protected override void InitNodes()
	{
        // The entry node draws no cursor; the first DOWN or RIGHT press moves onto the category
        // node.
        defaultNode.invisibleCursor = true;

        // The category node is anchored on the same root transform as the entry node; each
        // AddCategory call below pairs one type tab with its own list of sub-type checkbox nodes.
        var book = new CategoryCursorNode(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform);

		// Each node wraps the Transform found at its path under the navigator root, so these
		// strings must match the scene hierarchy exactly.
		var category_1 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/btns_itemType/btnItemType_01"));
		var category_2 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/btns_itemType/btnItemType_02"));		
		var category_3 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/btns_itemType/btnItemType_03"));		
		var category_4 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/btns_itemType/btnItemType_04"));

        // The array order passed to AddCategory sets the sequence of these nodes, not the numeric
        // suffix in the object names: the weapons run 1, 6, 4, 8, 5, 2, 7, 12.
        var weapon_1 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_weapon/Check_Weapon_1/Collider"));
		var weapon_2 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_weapon/Check_Weapon_6/Collider"));
		var weapon_3 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_weapon/Check_Weapon_4/Collider"));
		var weapon_4 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_weapon/Check_Weapon_8/Collider"));
		var weapon_5 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_weapon/Check_Weapon_5/Collider"));
		var weapon_6 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_weapon/Check_Weapon_2/Collider"));
		var weapon_7 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_weapon/Check_Weapon_7/Collider"));
		var weapon_8 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_weapon/Check_Weapon_12/Collider"));


		// The first tab gets eight checkboxes; the tabs below get five, two and three.
		book.AddCategory(category_1, new[]{ weapon_1, weapon_2, weapon_3, weapon_4, weapon_5, weapon_6, weapon_7, weapon_8 });
		
		var armor_1 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_armor/Check_Armor_2/Collider"));
		var armor_2 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_armor/Check_Armor_3/Collider"));
		var armor_3 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_armor/Check_Armor_1/Collider"));
		var armor_4 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_armor/Check_Armor_4/Collider"));
		var armor_5 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_armor/Check_Armor_5/Collider"));

        book.AddCategory(category_2, new [] { armor_1, armor_2, armor_3, armor_4, armor_5});

		var food_1 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_food/Check_Food_6/Collider"));
		var food_2 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_food/Check_Food_7/Collider"));

        book.AddCategory(category_3, new [] { food_1, food_2 });

        var tool_1 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_miscellany/Check_Miscellany_9/Collider"));
        var tool_2 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_miscellany/Check_Miscellany_14/Collider"));
        var tool_3 = new CursorNode(GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/check_itemSubType/check_miscellany/Check_Miscellany_13/Collider"));
        
        book.AddCategory(category_4, new [] { tool_1, tool_2, tool_3 });

        // Registers the category node with the base controller under the tag "category".
        SetTag("category", book);

        // The eight result slots of the search grid, listed in slot order for the page node.
        List<Transform> buttons = new List<Transform>
        {
            GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/list/grid/SearchItem_01"), 
            GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/list/grid/SearchItem_02"), 
            GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/list/grid/SearchItem_03"), 
            GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/list/grid/SearchItem_04"), 
            GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/list/grid/SearchItem_05"), 
            GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/list/grid/SearchItem_06"), 
            GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/list/grid/SearchItem_07"), 
            GameUtil.Bind<Transform>(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, "select/Dictionary/items/list/grid/SearchItem_08") 
        };

        // The two list methods are passed as callbacks for turning to the previous and the next
        // page of search results.
        PageCursorNode page =
            new PageCursorNode(MonoBehaviourInstance<Ingame_TreeNavigator>.inst.transform, buttons, MonoBehaviourInstance<Ingame_TreeNavigator>.inst.targetSelectList.SearchBeforePage, MonoBehaviourInstance<Ingame_TreeNavigator>.inst.targetSelectList.SearchNextPage);

        // UP from the result grid returns to the category tree, and DOWN from the tree enters the
        // grid, so the two sections form a vertical pair.
        page.LinkNode(CursorMover.UP, book);

		book.LinkNode(CursorMover.DOWN, page);

		// Only DOWN and RIGHT leave the entry node; UP and LEFT have no link from it.
		defaultNode.LinkNode(CursorMover.DOWN, book);
		defaultNode.LinkNode(CursorMover.RIGHT, book);
	}
	

    /// <summary>
    /// Returns the hidden entry node created in the field initializer, not a node built by
    /// InitNodes.
    /// </summary>
    protected override CursorNode GetDefaultNode()
	{
		return defaultNode;
	}
}

#endregion

#region remember cursor controller

/// <summary>
/// Cursor graph for the remember box panel: a hidden entry node in front of four boxes in a row.
/// </summary>
public class RememberCursorController : BaseCursorController
{
    /// <summary>
    /// Anchored on the remember box panel root.
    /// </summary>
    public CursorNode defaultNode = new CursorNode(Ingame_Panel<Ingame_RememberBox>.inst.transform);

    protected override void InitNodes()
    {
        defaultNode.invisibleCursor = true;
        
        var box1 = new CursorNode(GameUtil.Bind<Transform>(Ingame_Panel<Ingame_RememberBox>.inst.transform, "Remember_Box_Grid/Box_01/BG"));
        var box2 = new CursorNode(GameUtil.Bind<Transform>(Ingame_Panel<Ingame_RememberBox>.inst.transform, "Remember_Box_Grid/Box_02/BG"));
        var box3 = new CursorNode(GameUtil.Bind<Transform>(Ingame_Panel<Ingame_RememberBox>.inst.transform, "Remember_Box_Grid/Box_03/BG"));
        var box4 = new CursorNode(GameUtil.Bind<Transform>(Ingame_Panel<Ingame_RememberBox>.inst.transform, "Remember_Box_Grid/Box_04/BG"));

        // Every direction from the entry node lands on box 1, so the first key press selects box 1
        // whichever key it is.
        defaultNode.LinkNode(CursorMover.UP, box1);
        defaultNode.LinkNode(CursorMover.DOWN, box1);
        defaultNode.LinkNode(CursorMover.RIGHT, box1);
        defaultNode.LinkNode(CursorMover.LEFT, box1);

        // The boxes form a one-row chain: LEFT and RIGHT step between neighbours. Box 1 has no
        // LEFT link, box 4 has no RIGHT link, and no box links UP or DOWN.
        box1.LinkNode(CursorMover.RIGHT, box2);
        
        box2.LinkNode(CursorMover.LEFT, box1);
        box2.LinkNode(CursorMover.RIGHT, box3);
        
        box3.LinkNode(CursorMover.LEFT, box2);
        box3.LinkNode(CursorMover.RIGHT, box4);

        box4.LinkNode(CursorMover.LEFT, box3);
        
        // Registers box 1 with the base controller under the tag "box1".
        SetTag("box1", box1);
    }

    protected override CursorNode GetDefaultNode()
    {
        return defaultNode;
    }
}


#endregion

#region rest cursor controller

/// <summary>
/// Controller for the rest panel with only a default node.
/// </summary>
public class RestCursurController : BaseCursorController 
{
	private CursorNode defaultNode = new CursorNode(Ingame_Panel<Ingame_Rest>.inst.transform);

	/// <summary>
	/// No nodes are added, so the default node is the whole graph and it has no links.
	/// </summary>
	protected override void InitNodes()
	{
		
	}
	
	
	protected override CursorNode GetDefaultNode()
	{
		return defaultNode;
	}
}

#endregion

#region Stance cursor controller

public class StanceCursorController : BaseCursorController 
{
	private CursorNode defaultNode = new CursorNode(Ingame_Panel<Ingame_Stance>.inst.transform);

	/// <summary>
	/// As with the rest controller, only the unlinked default node exists.
	/// </summary>
	protected override void InitNodes()
	{
	
	}
	
	
	protected override CursorNode GetDefaultNode()
	{
		return defaultNode;
	}
}

#endregion
