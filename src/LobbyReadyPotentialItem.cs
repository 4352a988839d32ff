/*
 * Shows one specialty as a selectable lobby row. Awake caches the sprite, the name and description
 * labels, and the Selected child. SetSpecialtyData then fills these from the data, so it must not
 * run before Awake.
 */
using BlackSurvival.Model;
using UnityEngine;

public class LobbyReadyPotentialItem : MonoBehaviour
{
    private UISprite iconSprite;
    private UILabel  nameLabel;
    private UILabel  descLabel;
    private GameObject select;

    private SpecialtyData specialtyData;

    void Awake()
    {
        iconSprite    = GetComponent<UISprite>();
        nameLabel     = GameUtil.Bind<UILabel>(transform, "Name");
        descLabel     = GameUtil.Bind<UILabel>(transform, "Desc");
        select = transform.Find("Selected").gameObject;
    }

    public void SetSpecialtyData(SpecialtyData data)
    {
        // Null data is logged and ignored, which leaves the previous display and stored data
        // unchanged.
        if (data == null)
        {
            ArchLogger.Warning("[LobbyReadyPotentialItem.Init] data is null");
            return;
        }
        specialtyData = data;
        iconSprite.spriteName = data.GetIconSprite();
        nameLabel.text = data.GetName();
        // The condition text goes on its own line below the description.
        descLabel.text = data.GetDesc() + $"\n{data.GetDescCondition()}";
    }

    public SpecialtyData getSpecialtyData()
    {
        return specialtyData;
    }

    public void SetIsSelected(bool isSelected)
    {
        select.SetActive(isSelected);
    }

}
