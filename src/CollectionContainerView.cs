/*
 * Switches among the collection sub-views by hiding every enabled view and enabling the one whose
 * category matches. Tab buttons pass a text key that maps to a CollectionCategory, and an unknown
 * key does nothing.
 */
using BlackSurvival;
using UnityEngine;
using System.Collections.Generic;

public class CollectionContainerView : ContainerView
{
    public List<LobbyCollectionView> view;

    public CollectionContainerView()
    {
    }

    public override void ShowCategory(int category) {
        // Hiding first means at most one sub-view is active afterward.
        ResetView();

        LobbyCollectionView target = view.Find(x => (int)x.category == category);
        // If no view has this category, the error is logged and every view stays hidden.
        if (target == null)
        {
            ArchLogger.Error("[CollectionContainerView.open] view is null : {0}", category);
            return;
        }

        target.Enable();
    }

    private void ResetView() {
        foreach (LobbyCollectionView x in view)
        {
            if (x.IsEnabled())
            {
                x.Disable();
                // Disable does not deactivate the game object, so that is done here.
                x.gameObject.SetActive(false);
            }
        }
    }

    public void OnSelctTab(ButtonProperty property) {
        switch (property.optionText) {
            case "inven":
                ShowCategory((int)CollectionCategory.Inven);
                break;
            case "housing":
                ShowCategory((int)CollectionCategory.Housing);
                break;
            case "story":
                ShowCategory((int)CollectionCategory.Story);
                break;

        }
    }
}
