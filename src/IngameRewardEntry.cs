// 결과창 보상 표기
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;


/// <summary>
/// One row of the result screen, shown as a counted number, a text line or a progress gauge. An
/// Init call claims and fills it, Show and ShowBoost animate it, Skip jumps to the end state, and
/// Clear releases it.
/// </summary>
public class IngameRewardEntry : MonoBehaviour
{
    public UILabel title;
    public UILabel desc;

    public UISprite rewardIcon;
    public UISprite upIcon;
    
    public UIProgressBar progressBar;

    /// <summary>
    /// groupNumber and isGroupTitle are set in the inspector; IngameRewardWidget uses them to pick
    /// which row receives which value.
    /// </summary>
    public int groupNumber;
    public bool isGroupTitle;
    
    /// <summary>
    /// Sort key for the widget's show sequence; lower values play first.
    /// </summary>
    private int animationOrder;

    private bool isBoosterOn;

    private int reward;
    /// <summary>
    /// Gauge targets: gainedGageValue is the value before the booster and boostGageValue the value
    /// with it. Only InitGage sets them.
    /// </summary>
    private int gainedGageValue;
    private int boostGageValue;
    private int maxGageValue;
    
    /// <summary>
    /// Set by each Init call and cleared by Clear. The widget skips dirty entries when it looks for
    /// a free row, so an entry is filled at most once between clears.
    /// </summary>
    private bool isDirty = false;

    private RewardEntryType rewardEntryType;

    /// <summary>
    /// Count row: desc is left empty here and filled later by RewardNumberEffect or Skip. A
    /// positive boostValue defers the number to ShowBoost.
    /// </summary>
    public void InitCount(string title, int reward, string rewardSpriteName, float rewardIconSizeRate, int boostValue, int animationOrder)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        rewardEntryType = RewardEntryType.Count;

        this.title.text = title;
        isBoosterOn = boostValue > 0;
        this.reward = reward;

        this.animationOrder = animationOrder;

        desc.text = string.Empty;

        if (!string.IsNullOrEmpty(rewardSpriteName))
        {
            rewardIcon.spriteName = rewardSpriteName;
            // The scale is applied after MakePixelPerfect sets the sprite to its native size, so
            // rewardIconSizeRate is relative to that size; 0.5 shows the icon at half size.
            rewardIcon.MakePixelPerfect();
            rewardIcon.transform.localScale = Vector3.one * rewardIconSizeRate;
        }

        if (upIcon != null)
        {
            upIcon.gameObject.SetActive(false);
        }

        // 설정 함.
        isDirty = true;
    }

    /// <summary>
    /// Text row: desc is shown as given at once. Neither Show nor ShowBoost animates it, though
    /// ShowBoost still shows the up icon when boostValue is positive.
    /// </summary>
    public void InitText(string title, string desc, string rewardSpriteName, float rewardIconSizeRate, int boostValue, int animationOrder)
    {
// issue #45619 : 보상 표기
ArchLogger.DebugHighlight("[IngameRewardEntry.InitText] desc = " + desc);
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        rewardEntryType = RewardEntryType.Text;

        this.title.text = title;
        isBoosterOn = boostValue > 0;
        
        this.animationOrder = animationOrder;

        this.desc.text = desc;
        
        if (!string.IsNullOrEmpty(rewardSpriteName))
        {
            rewardIcon.spriteName = rewardSpriteName;
            rewardIcon.transform.localScale = Vector3.one * rewardIconSizeRate;
        }

        if (upIcon != null)
        {
            upIcon.gameObject.SetActive(false);
        }

        // 설정 함.
        isDirty = true;
    }

    
    /// <summary>
    /// Gauge row example: preValue 40, gainedValue 30, boostValue 10 and maxValue 200 set the bar
    /// to 0.2 with desc "40 (20.0%)". Show then moves it to 60 (0.3) and ShowBoost to 70 (0.35).
    /// </summary>
    public void InitGage(string title, string rewardSpriteName, int preValue, int gainedValue, int maxValue, int boostValue, int animationOrder)
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
        
        rewardEntryType = RewardEntryType.Gage;

        this.title.text = title;
        isBoosterOn = boostValue > 0;

        this.animationOrder = animationOrder;

        desc.text = string.Empty;
        
        if (upIcon != null)
        {
            upIcon.gameObject.SetActive(false);
        }

        gainedGageValue = preValue + gainedValue - boostValue;
        boostGageValue = preValue + gainedValue;
        maxGageValue = maxValue; 
        SetGage(preValue, maxGageValue, false);

        // 설정 함.
        isDirty = true;
    }

    public int GetGroupNumber()
    {
        return groupNumber;
    }

    /// <summary>
    /// True when a progress bar is assigned. SetGage does nothing without one, so count and text
    /// rows pass through gauge calls unchanged.
    /// </summary>
    public bool IsGageBar()
    {
        return progressBar != null;
    }

    public bool IsBoostOn()
    {
        return isBoosterOn;
    }

    public int GetAniOrder()
    {
        return animationOrder;
    }

    public bool IsGroubTitle()
    {
        return isGroupTitle;
    }

    public bool IsDirty()
    {
        return isDirty;
    }
    
    /// <summary>
    /// Gauge rows start a bar tween and end without waiting. Non-gauge rows wait 0.1 s, so the next
    /// row begins while the 0.2 s scramble is still running.
    /// </summary>
    public IEnumerator Show()
    {
        if (IsGageBar())
        {
            SetGage(gainedGageValue, maxGageValue, true);
            
            yield break;
        }
        
        // Boosted count rows are left for ShowBoost. The isActiveAndEnabled check avoids calling
        // StartCoroutine on an inactive object, which Unity refuses.
        if (!isBoosterOn && isActiveAndEnabled && rewardEntryType == RewardEntryType.Count)
        {
            StartCoroutine(RewardNumberEffect(desc, reward, 0.2f));
        }

        yield return new WaitForSeconds(0.1f);
    }

    IEnumerator RewardNumberEffect(UILabel label, int reward, float duration)
    {
        // Scrambled numbers keep the final digit count. Reward 345 gives length 3, so random
        // values run from 100 to 999; a one-digit reward runs from 0 to 9.
        int numbLength = GetNumbLength(reward);
        float elapsedTime = 0;

        // The do-while shows at least one random frame even when duration has already passed.
        do
        {
            elapsedTime += Time.deltaTime;
            label.text = string.Format("{0}",
                EffectControl.Random(
                    numbLength <= 1 ? 0 : (int) Math.Pow(10, numbLength - 1),
                    (int) Math.Pow(10, numbLength) - 1));
            yield return new WaitForEndOfFrame();
        } while (elapsedTime < duration);
        
        // The last frame always shows the exact reward, whatever random value came before.
        label.text = reward.ToString();
    }

    /// <summary>
    /// Count rows scramble to the full boosted total and gauge rows tween to boostGageValue. The
    /// 0.3 s wait matches the punch and tween lengths.
    /// </summary>
    public IEnumerator ShowBoost()
    {
        if (!isBoosterOn)
        {
            yield break;
        }
        
        if (isActiveAndEnabled && rewardEntryType == RewardEntryType.Count)
        {
            StartCoroutine(RewardNumberEffect(desc, reward, 0.2f));
        }

        if (upIcon != null)
        {
            upIcon.gameObject.SetActive(true);
            upIcon.transform.DOPunchScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f, 5, 1f);
        }
        
        SetGage(boostGageValue, maxGageValue, true);
        
        yield return new WaitForSeconds(0.3f);
    }

    /// <summary>
    /// Counts decimal digits by repeated division: 345 gives 3, and the do-while makes 0 give 1. A
    /// negative value stops after one division and also gives 1.
    /// </summary>
    private int GetNumbLength(int numb)
    {
        int digitCount = 0;  

        do
        {
            numb /= 10;
            digitCount++;
        } while (numb > 0);

        return digitCount;
    }

    /// <summary>
    /// Releases the entry for the widget to claim again and hides it; the next Init call
    /// reactivates it.
    /// </summary>
    public void Clear()
    {
        isDirty = false;

        gameObject.SetActive(false);
    }

    public void Skip()
    {
        // Count rows show their reward; gauges jump to their final value, with the booster when
        // it is on.
        StopAllCoroutines();
        if (rewardEntryType == RewardEntryType.Count)
        {
            desc.text = reward.ToString();
        }


        if (isBoosterOn)
        {
            if (upIcon != null)
            {
                upIcon.gameObject.SetActive(true);
                // DOKill stops the punch tween, and the scale is reset so the icon does not stay
                // mid-punch.
                upIcon.transform.DOKill();
                upIcon.transform.localScale = Vector3.one;
            }
            SetGage(boostGageValue, maxGageValue, false);
        }
        else
        {
            SetGage(gainedGageValue, maxGageValue, false);
        }
    }

    /// <summary>
    /// Converts current/max to a 0 to 1 fill. A max of 0 leaves the bar at 0 instead of dividing by
    /// zero. Example: 60 of 200 gives 0.3 and desc "60 (30.0%)".
    /// </summary>
    private void SetGage(int current, int max, bool isAniOn)
    {
        if (progressBar == null)
        {
            return;
        }

        float barGage = 0; 

        if (max != 0)
        {
            barGage = (float) current / max;
        }

        if (isAniOn)
        {
            // The tween targets progressBar, so progressBar.DOKill in the else branch can stop it.
            // desc is rewritten only when the tween completes.
            DOTween.To(() => progressBar.value, v => progressBar.value = v, barGage, 0.3f)
                .SetTarget(progressBar)
                .OnComplete(() =>
                {
                    desc.text = string.Format("{0} ({1:F1}%)", boostGageValue, barGage * 100);
                });
        }
        else
        {
            progressBar.DOKill();
            progressBar.value = barGage;
            desc.text = string.Format("{0} ({1:F1}%)", current, barGage * 100);
        }
    }
}

/// <summary>
/// Holds a fixed pool of entries laid out in the inspector. A subclass's Init claims entries
/// through the two lookup methods, then Show and ShowBoster play them in animation order.
/// </summary>
public abstract class IngameRewardWidget : MonoBehaviour
{
    public List<IngameRewardEntry> rewards;
    
    public abstract void Init(bool isScenario, bool isWin, BlackSurvival.Model.BattleResult result);

    /// <summary>
    /// Sorts the shared list in place, ascending by animation order, so later scans of rewards,
    /// including the entry lookups, also see this order.
    /// </summary>
    private void Sort()
    {
        rewards.Sort((a, b) =>
        {
            if (a.GetAniOrder() > b.GetAniOrder())
            {
                return 1;
            }

            if (a.GetAniOrder() < b.GetAniOrder())
            {
                return -1;
            }

            return 0;
        });
    }
    
    /// <summary>
    /// Plays every entry in the list, claimed or not, one after another. Yielding each entry's
    /// enumerator makes the Unity coroutine wait for it to finish.
    /// </summary>
    public IEnumerator Show()
    {
        Sort();

        foreach (var reward in rewards)
        {
            // issue #45619 : 보상 표기
            ArchLogger.DebugHighlight("[Show : get order id] " + reward.GetAniOrder());       
            yield return reward.Show();
        }
    }

    /// <summary>
    /// Only boosted entries run ShowBoost, but every entry costs one end-of-frame wait, so the pass
    /// takes at least one frame per entry.
    /// </summary>
    public IEnumerator ShowBoster()
    {
        Sort();

        foreach (var reward in rewards)
        {
            if (reward.IsBoostOn())
            {
                // issue #45619 : 보상 표기
                ArchLogger.DebugHighlight("[ShowBoster : get order id] " + reward.GetAniOrder());     
                yield return reward.ShowBoost();
            }
            
            yield return new WaitForEndOfFrame();
        }
    }
    
    /// <summary>
    /// Returns the first unclaimed entry in the group, in the list's current order. A Gage request
    /// needs a progress bar, while other types accept any unclaimed entry, even a group title or
    /// gauge row, so titles must be claimed first. Logs and returns null when none is left.
    /// </summary>
    protected IngameRewardEntry GetEmptyRewardEntry(RewardEntryType rewardType, int groupNumber = 0)
    {
        foreach (var reward in rewards)
        {
            if (reward.IsDirty()) // use 플래그
            {
                continue;
            }
            
            if (reward.GetGroupNumber() != groupNumber) // 그룹이 다르면
            {
                continue;
            }
            
            if (rewardType == RewardEntryType.Gage ) // 게이지바 타입이면 넘어가자
            {
                if (reward.IsGageBar())
                {
                    return reward;
                }
            }
            else
            {
                return reward;
            }
        }
        
        ArchLogger.Error("[IngameRewardWidget.GetEmptyRewardEntry] entry is null");
        
        return null;
    }   
    
    /// <summary>
    /// Same search, limited to entries marked as group titles.
    /// </summary>
    protected IngameRewardEntry GetGroupTitleEntry(RewardEntryType rewardType, int groupNumber)
    {
        foreach (var reward in rewards)
        {
            if (reward.IsDirty()) // use 플래그
            {
                continue;
            }
            
            if (!reward.IsGroubTitle()) // group title이 아니라면
            {
                continue;
            }
            
            if (reward.GetGroupNumber() != groupNumber) // 그룹이 다르면
            {
                continue;
            }
            
            if (rewardType == RewardEntryType.Gage ) // 게이지바 타입이면 넘어가자
            {
                if (reward.IsGageBar())
                {
                    return reward;
                }
            }
            else
            {
                return reward;
            }
        }
        
        ArchLogger.Error("[IngameRewardWidget.GetGroupTitleEntry] entry is null");
        
        return null;
    }
    
    /// <summary>
    /// Releases and hides every entry so they can be claimed again.
    /// </summary>
    protected void Clear()
    {
        foreach (var reward in rewards)
        {
            reward.Clear();
        }
    }

    /// <summary>
    /// StopAllCoroutines halts this widget's Show or ShowBoster sequence; each entry's Skip then
    /// stops its own coroutines and sets its final values.
    /// </summary>
    public void Skip()
    {
        StopAllCoroutines();

        foreach (var reward in rewards)
        {
            reward.Skip();
        }
    }
}
