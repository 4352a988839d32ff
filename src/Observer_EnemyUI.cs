/*
 * Shows and hides the opponent card during an encounter. Appear fills the name, health, level,
 * icons and portraits from either monster or player data. It plays a meeting voice, opens the
 * panel and slides the card from x -1200 to -200 in 0.25 s. Disappear slides the card back and
 * only clears the portraits and closes the panel once that tween ends. OnStartKillEffect shows the
 * kill count for player kills and plays the kill animation.
 */
using DG.Tweening;
using UnityEngine;
using BlackSurvival.Model;

public class Observer_EnemyUI : Ingame_Panel<Observer_EnemyUI>
{
    public const float INIT_POSITION_X          = -1200f;
    public const float DESTINATION_POSITION_X   = -200f;

    public Animator kill_effect;
    public UISprite kill_count;

    public UILabel enemy_name;
    public UILabel enemy_lv;
    public UIProgressBar enemy_healthBar;
    public UISprite enemy_weaponMark;
    public UISprite enemy_masteryMark;

    public GameObject enemy;
    public UITexture enemy_tex;
    
    public UITexture enemy_sub_tex;

    public void Appear(BattleUserInfo info)
    {
        // Stops any running slide, so a Disappear still in flight cannot complete and close the
        // panel or clear textures after this card is filled.
        enemy.transform.DOKill();

        enemy_name.text = info.nickname;

        if (info.isMonster)
        { 
            SetMonsterInfo(info.monsterInfo);
            MonsterSound(info.monsterClass);
        } 
        else
        {
            SetEnemyInfo(info.enemyInfo);
            MySound();
        }

        inst.open();

        enemy.transform.
            DOLocalMoveX(DESTINATION_POSITION_X, 0.25f);
    }

    public void SetEnemyInfo(BlackSurvival.Model.EnemyInfomation info)
    {
        enemy_healthBar.value = info.health / info.maxHealth;
        // The weapon and mastery marks are toggled as a pair, with only the weapon mark's state
        // checked. Player cards show both marks and monster cards hide both.
        if (enemy_weaponMark.gameObject.activeSelf == false)
        {
            enemy_weaponMark.gameObject.SetActive(true);
            enemy_masteryMark.gameObject.SetActive(true);
        }
        SetupEnemyLevel((int)info.FieldCharacterLevel);
        enemy_weaponMark.spriteName = BlackSurvival.Model.WeaponTypeExtension.GetIconName((WeaponType)info.weaponType);
        enemy_masteryMark.spriteName = info.GetFamiliarityGradeIcon();
        enemy_tex.mainTexture = info.GetTexture();
        enemy_sub_tex.mainTexture = info.GetTexture();
    }

    public void SetMonsterInfo(BlackSurvival.Model.MonsterInfomation info)
    {
        enemy_healthBar.value = info.health / info.maxHealth;
        enemy_tex.mainTexture = GameDB.monster.GetFullTexture(info.monsterClass);
        enemy_sub_tex.mainTexture = GameDB.monster.GetFullTexture(info.monsterClass);
        if(enemy_weaponMark.gameObject.activeSelf)
        {
            enemy_weaponMark.gameObject.SetActive(false);
            enemy_masteryMark.gameObject.SetActive(false);
        }

        // The displayed monster level is fixed per class. For example, class 5 shows "Lv.10". A
        // class outside 1–7 leaves the previous level text unchanged.
        switch (info.monsterClass)
        {
            case 1: SetupEnemyLevel(2); break;
            case 2: SetupEnemyLevel(2); break;
            case 3: SetupEnemyLevel(4); break;
            case 4: SetupEnemyLevel(6); break;
            case 5: SetupEnemyLevel(10); break;
            case 6: SetupEnemyLevel(15); break;
            case 7: SetupEnemyLevel(18); break;
        }
    }

    public void SetupEnemyLevel(int lv)
    {
        enemy_lv.text = string.Format("Lv.{0}", lv);
    }

    private void MonsterSound(int monsterClass)
    {
        if (SoundManager.Instance == null)
            return;

        // Only classes 6 and 7 have their own meeting voice. Every other class plays the
        // observer's active character skin voice instead.
        if(monsterClass == 6 || monsterClass == 7)
            SoundManager.Instance.PlaySoundVoice_Monster(monsterClass, SoundTotalSituation.MEET);
        else
            SoundManager.Instance.PlaySoundVoice_Character_InGame(Ingame.inst.observer.fieldCharacter.activeCharacterSkinType, SoundTotalSituation.MEET);
    }

    private void MySound()
    {
        if (SoundManager.Instance == null)
            return;

        SoundManager.Instance.PlaySoundVoice_Character_InGame(Ingame.inst.observer.fieldCharacter.activeCharacterSkinType, SoundTotalSituation.MEET);
    }

    public void Disappear()
    {
        
        // Clearing the portraits and closing the panel wait for OnComplete, so the card stays
        // visible while it slides off.
        enemy.transform.
            DOLocalMoveX(INIT_POSITION_X, 0.25f)
            .OnComplete(delegate
            {
                enemy_tex.mainTexture = null;
                enemy_sub_tex.mainTexture = null;

                inst.close();
            });
        
    }

    public void OnStartKillEffect(int nCount, bool isMonster)
    {
        if (isMonster)
        {
            kill_count.gameObject.SetActive(false);
        }
        else
        {
            kill_count.gameObject.SetActive(true);
            // The sprite is picked by name from the count. For example, 3 gives "Number_3".
            kill_count.spriteName = string.Format("Number_{0}", nCount.ToString());

            // The announce enum is indexed from zero, so a count of 1 maps to its first value.
            SoundManager.Instance.PlayAnnounceKillSound((AnnounceKeyValueKill)(nCount-1));
        }

        // The animation plays for every kill. Only the number is hidden for monster kills.
        kill_effect.Play("Kill");
    }
}
