/*
 * Fills the lobby's character stat and mastery display from a character's class data. Awake must
 * run before SetStat. Awake gathers a slider pair for each child under StatList and a mastery item
 * for each child under MasteryList, and it logs and skips any child that lacks the needed parts.
 * SetStat then writes the name, the stat bars and the masteries. The grade's stat values pass
 * through LobbyCharacterDetailStatInfo into LobbyCharacterDetailStatSlider, which shows each one
 * as a fraction of its cap. Masteries are built as private GradeInfo records, ranked, and written
 * into the mastery items in rank order.
 */
using BlackSurvival.Model;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows a character's stat bars against fixed caps and its weapon masteries ranked by total value.
/// </summary>
public class LobbyCharacterDetailStat : MonoBehaviour
{
    private UISlider sliderOffence;
    private UISlider sliderMaxOffence;
    private UISlider sliderDefence;
    private UISlider sliderMaxDefence;
    private UISlider sliderHealth;
    private UISlider sliderMaxHealth;
    private UISlider sliderStamina;
    private UISlider sliderMaxStamina;

    /// <summary>
    /// Caps that fill a bar: a health of 135 against 270 gives a half-full bar.
    /// </summary>
    private const float maxHealth = 270f;
    private const float maxStamina = 270f;
    private const float maxOffence = 70f;
    private const float maxDefence = 70f;
    private const int maxFamiliarityCount = 4;

    private List<MasteryItem> masteryItemList;
    private List<LobbyCharacterDetailStatSlider> statSliderList;

    private UILabel characterName;

    void Awake()
    {
        statSliderList = new List<LobbyCharacterDetailStatSlider>();
        // Sliders are kept in child order, and a skipped child drops out of the list rather than
        // leaving a gap. If the second child is invalid, offence, defence and health go to
        // children 0, 2 and 3, and stamina is not shown.
        Transform statList = GameUtil.Bind<Transform>(this.transform, "StatList");
        for (int i = 0; i < statList.childCount; i++)
        {
            LobbyCharacterDetailStatSlider statSlider = LobbyCharacterDetailStatSlider.Create(statList.GetChild(i));
            if (statSlider == null)
            {
                ArchLogger.Error("[LobbyCharacterDetailStat.Awake] '{0}' is not stat item.", statList.GetChild(i).name);
                continue;
            }
            statSliderList.Add(statSlider);
        }

        masteryItemList = new List<MasteryItem>();
        Transform masteryList = GameUtil.Bind<Transform>(this.transform, "MasteryList");
        // Mastery items are also kept in child order with invalid children removed, so the first
        // valid item shows the highest-ranked weapon.
        for (int i = 0; i < masteryList.childCount; i++)
        {
            MasteryItem masteryItem = MasteryItem.Create(masteryList.GetChild(i));
            if (masteryItem == null)
            {
                ArchLogger.Error("[LobbyCharacterDetailStat.Awake] '{0}' is not mastery item.", masteryList.GetChild(i).name);
                continue;
            }
            masteryItemList.Add(masteryItem);
        }
        
        characterName = GameUtil.Bind<UILabel>(this.transform, "Name/Label");
    }

    public void SetStat(CharacterClassData characterClassData, CharacterGrade characterGrade)
    {
        // The method returns before touching any label, so the name, bars and masteries from the
        // previous call stay on screen.
        if (characterGrade == CharacterGrade.NONE)
        {
            ArchLogger.Error("[LobbyCharacterDetailStat.SetStat] characterGrade is none");
            return;
        }

        SetCharacterName(characterClassData.Name);
        SetSlider(characterClassData, characterGrade);
        SetMastery(characterClassData, characterGrade);
    }

    /// <summary>
    /// This is public, so the name can be changed without refreshing the bars or masteries.
    /// </summary>
    public void SetCharacterName(string characterName)
    {
        this.characterName.text = characterName;
    }

    private void SetSlider(CharacterClassData characterClassData, CharacterGrade characterGrade) {
        // The grade's integer value picks the ability entry that the bars read.
        CharacterStat characterStat = characterClassData.GetSelectLevelAbilityData((int)characterGrade);

        List<LobbyCharacterDetailStatInfo> statInfoList = new List<LobbyCharacterDetailStatInfo>();
        // Each stat passes its cap twice, so its base bar and its max bar share one scale. For
        // example, offence 35 with MaxOffence 70 gives bars of 0.5 and 1.0.
        statInfoList.Add(LobbyCharacterDetailStatInfo.Create(characterStat.offence, maxOffence, characterStat.MaxOffence, maxOffence));
        statInfoList.Add(LobbyCharacterDetailStatInfo.Create(characterStat.defence, maxDefence, characterStat.MaxDefence, maxDefence));
        statInfoList.Add(LobbyCharacterDetailStatInfo.Create(characterStat.health, maxHealth, characterStat.MaxHeath, maxHealth));
        statInfoList.Add(LobbyCharacterDetailStatInfo.Create(characterStat.stamina, maxStamina, characterStat.MaxStamina, maxStamina));

        // Pairs sliders with the four stats by child order under StatList: offence, defence,
        // health, stamina. More than four sliders would read past the list.
        for (int i = 0; i < statSliderList.Count; i++)
        {
            statSliderList[i].SetSlider(statInfoList[i].minValue, statInfoList[i].minStandardValue
                                        , statInfoList[i].maxValue, statInfoList[i].maxStandardValue);
        }
    }

    private void SetMastery(CharacterClassData characterClassData, CharacterGrade characterGrade)
    {
        // Masteries come from the first ability entry regardless of grade, unlike the stat bars.
        CharacterStat characterStat = characterClassData.ability[0];
        List<GradeInfo> gradeInfoList = new List<GradeInfo>();
        gradeInfoList.Add(new GradeInfo(WeaponType.PUNCH, characterStat.punchFamiliarity));
        gradeInfoList.Add(new GradeInfo(WeaponType.BLADE, characterStat.bladeFamiliarity));
        gradeInfoList.Add(new GradeInfo(WeaponType.BOW, characterStat.bowFamiliarity));
        gradeInfoList.Add(new GradeInfo(WeaponType.BLUNT, characterStat.bluntFamiliarity));
        gradeInfoList.Add(new GradeInfo(WeaponType.GUN, characterStat.gunFamiliarity));
        gradeInfoList.Add(new GradeInfo(WeaponType.STAB, characterStat.stabFamiliarity));
        gradeInfoList.Add(new GradeInfo(WeaponType.THROW, characterStat.throwFamiliarity));

        // Random mastery types get the shared additional familiarity on top of their base value;
        // types not in the seven are ignored.
        foreach (WeaponType randomType in characterClassData.randomMasteryType)
        {
            // This relies on GradeInfo being a reference type: the found entry is the one stored
            // in the list, so the assignment below changes the ranked data in place.
            GradeInfo gradeInfo = gradeInfoList.Find(x => x.weaponType == randomType);
            if(gradeInfo != null)
            {   
                // This is an assignment, not an addition, so a weapon type listed twice in
                // randomMasteryType still gets the extra value only once.
                gradeInfo.additionalValue = characterStat.additionalFamiliarity;
            }
        }

        // Sorted by base plus additional, highest first; the top entries fill as many mastery
        // items as exist.
        gradeInfoList.Sort((x, y) => (y.baseValue + y.additionalValue).CompareTo(x.baseValue + x.additionalValue));

        // For example, blade 30 with an additional 15 totals 45 and ranks above punch 40. With
        // four mastery items, the three lowest of the seven weapons are not shown. List.Sort is
        // unstable, so weapons with equal totals can appear in either order.
        for (int i = 0; i < gradeInfoList.Count; i++)
        {
            if(masteryItemList.Count <= i)
            {
                break;
            }
            // A near-zero additional value counts as not random, so float noise below 0.1 adds no
            // tooltip.
            bool isRandom = (Mathf.Abs(gradeInfoList[i].additionalValue) < 0.1f) ? false : true;
            masteryItemList[i].SetMasteryTooltip(isRandom, characterClassData.characterNum);
            masteryItemList[i].SetMasteryInfo(gradeInfoList[i].weaponType, gradeInfoList[i].baseValue, gradeInfoList[i].additionalValue);
        }
    }

    /// <summary>
    /// This is a mutable record of one weapon's base value and its added random-mastery value,
    /// which starts at zero. Only SetMastery uses it.
    /// </summary>
    private class GradeInfo
    {
        public WeaponType weaponType;
        public float baseValue;
        public float additionalValue;
        public GradeInfo(WeaponType weaponType, float baseValue)
        {
            this.weaponType = weaponType;
            this.baseValue = baseValue;
            this.additionalValue = 0f;
        }
    }
}

/// <summary>
/// Holds the four numbers one stat row needs: the base value and its cap, then the max value and
/// its cap. Create only forwards its arguments to the constructor.
/// </summary>
public class LobbyCharacterDetailStatInfo
{
    public LobbyCharacterDetailStatInfo(float minValue, float minStandardValue, float maxValue, float maxStandardValue)
    {
        this.minValue = minValue;
        this.minStandardValue = minStandardValue;
        this.maxValue = maxValue;
        this.maxStandardValue = maxStandardValue;
    }

    public float minValue { get; set; }
    public float minStandardValue { get; set; }
    public float maxValue { get; set; }
    public float maxStandardValue { get; set; }

    public static LobbyCharacterDetailStatInfo Create(float minValue, float minStandardValue, float maxValue, float maxStandardValue)
    {
        return new LobbyCharacterDetailStatInfo(minValue, minStandardValue, maxValue, maxStandardValue);
    }
}

public class LobbyCharacterDetailStatSlider
{
    private Transform sliderTransform;
    private UISlider minSlider;
    private UISlider maxSlider;

    /// <summary>
    /// Both sliders are looked up by child name under the given transform. The constructor does not
    /// check the results, so Create is the path that rejects incomplete rows.
    /// </summary>
    public LobbyCharacterDetailStatSlider(Transform sliderTransform)
    {
        this.sliderTransform = sliderTransform;

        this.minSlider = GameUtil.Bind<UISlider>(this.sliderTransform, "MinAbilitySlider");
        this.maxSlider = GameUtil.Bind<UISlider>(this.sliderTransform, "MaxAbilitySlider");
    }

    /// <summary>
    /// Returns null when either slider child is missing, so callers can skip and log the child.
    /// </summary>
    public static LobbyCharacterDetailStatSlider Create(Transform sliderTransform)
    {
        LobbyCharacterDetailStatSlider statSlider = new LobbyCharacterDetailStatSlider(sliderTransform);
        if (statSlider.minSlider == null || statSlider.maxSlider == null)
        {
            return null;
        }
        return statSlider;
    }

    /// <summary>
    /// Values go in unchanged apart from the division, so a stat above its cap gives a fraction
    /// above 1. Any clamping is left to UISlider.
    /// </summary>
    public void SetSlider(float minValue, float minStandardValue, float maxValue, float maxStandardValue)
    {
        // Each bar is value over its cap; a cap of zero would give an infinite or NaN value.
        this.minSlider.value = minValue / minStandardValue;
        this.maxSlider.value = maxValue / maxStandardValue;
    }
}
