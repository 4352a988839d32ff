/*
 * Shows LobbyResult.battleRecordCharacters as a row of six reusable NGUI cards. Index 0 is a
 * total-record card, and every other index shows that entry's character name and skin portrait.
 * InitConnectObject must run before RefeshTotalUIDataInThisPanel, which resets the selection to 0,
 * fills the cards, switches scrolling on or off and springs the view back. From six records up,
 * the wrap content recycles the six cards over every record index through SetTop100ContentsData. A
 * click reads the index back from the card's name, moves the highlight to that card and has
 * Lobby_Tab_Record_Score show the total or per-character record.
 */
using UnityEngine;
using System;
using BlackSurvival.Model;
using DG.Tweening;

public class Lobby_Tab_Record_Score_Characters : MonoBehaviour
{
    /// <summary>
    /// Serves both as the number of pooled card objects and as the record count at which wrapping
    /// and dragging switch on. InitConnectObject fills slots 0 to 5 by hand, so raising this value
    /// leaves the later slots null.
    /// </summary>
    private const byte SCROLL_ABLE_SCENARIO_CHAR_ACT_COUNT = 6; //6개부터 Scroll 작동        
    #region Initialize

    /// <summary>
    /// Handed to the wrap content as itemSize, so neighbouring cards sit 150 units apart.
    /// </summary>
    private const int TOP100_CONTENTS_GAP_SIZE = 150;
    /// <summary>
    /// Card names end in the record index: index 3 gives Content_Scenario_Char_3.
    /// OnClickCharacterRecord reads that suffix back to learn which card was clicked.
    /// </summary>
    private const string SCENARIO_CHAR_NAME = "Content_Scenario_Char_{0}";
    private UIWrapContent wrapScenarioChar;
    private UIScrollView scrollViewScenarioChar;
    /// <summary>
    /// Highest record index the wrap content may ask for; it is set only when there are at least
    /// six records.
    /// </summary>
    private int rankingMaxIndex = 0;
    /// <summary>
    /// The six pooled card objects in slot order; InitScenarioCharBaseData draws record i into slot
    /// i.
    /// </summary>
    private GameObject[] arrWarpScenarioCharObj;
    #endregion

    /// <summary>
    /// Record index of the highlighted card, where 0 is the total-record card. It is reset to 0 on
    /// every full refresh and set from a card's name on click.
    /// </summary>
    public int selectedCharIndex;            

    #region Initialize Function
    /// <summary>
    /// 컴포넌트 초기화
    /// </summary>
    public void InitConnectObject()
    {
        // Children are looked up by exact name. A renamed child yields null, and the chained
        // GetComponent call then throws.
        scrollViewScenarioChar = this.gameObject.transform.FindChild("Scroll_Record_Score_Character").GetComponent<UIScrollView>();
        wrapScenarioChar = scrollViewScenarioChar.transform.FindChild("Grid_Rcord_Score_Character").GetComponent<UIWrapContent>();
        // With culling off, the wrap content does not deactivate cards outside the panel, so the
        // SetActive choices made in InitScenarioCharBaseData stand.
        wrapScenarioChar.cullContent = false;
        arrWarpScenarioCharObj = new GameObject[SCROLL_ABLE_SCENARIO_CHAR_ACT_COUNT];
        arrWarpScenarioCharObj[0] = wrapScenarioChar.transform.FindChild("Obj_Record_Character_1").gameObject;
        arrWarpScenarioCharObj[1] = wrapScenarioChar.transform.FindChild("Obj_Record_Character_2").gameObject;
        arrWarpScenarioCharObj[2] = wrapScenarioChar.transform.FindChild("Obj_Record_Character_3").gameObject;
        arrWarpScenarioCharObj[3] = wrapScenarioChar.transform.FindChild("Obj_Record_Character_4").gameObject;
        arrWarpScenarioCharObj[4] = wrapScenarioChar.transform.FindChild("Obj_Record_Character_5").gameObject;
        arrWarpScenarioCharObj[5] = wrapScenarioChar.transform.FindChild("Obj_Record_Character_6").gameObject;                
    }
    #endregion

    /// <summary>
    /// UI 데이터 새로고침
    /// </summary>
    public void RefeshTotalUIDataInThisPanel()
    {
        // Reset before the list is built so SetScenarioCharacterActInfo highlights card 0, the
        // total record.
        selectedCharIndex = 0;
        MakeScenarioDetailList();
        // Runs after the list is built and reads the same record count to decide whether dragging
        // is allowed.
        CheckAbleScollFunctionByScenarioCharCount();
        RefeshScrollView_Focus();
    }

    #region ScrollView Process

    /// <summary>
    /// Scroll 중앙 초기화
    /// </summary>
    private void RefeshScrollView_Focus()
    {
        // The SpringPanel is added on first use and reused on later refreshes.
        if (!scrollViewScenarioChar.GetComponent<SpringPanel>())
        {
            scrollViewScenarioChar.gameObject.AddComponent<SpringPanel>();
        }
        // The panel position the view eases back to on every refresh.
        scrollViewScenarioChar.GetComponent<SpringPanel>().target = new Vector2(10, 0);

        // Turning the component off and on again makes Unity run its OnEnable and leaves it
        // enabled. The spring then moves toward the new target even if it had already stopped.
        scrollViewScenarioChar.GetComponent<SpringPanel>().enabled = false;
        scrollViewScenarioChar.GetComponent<SpringPanel>().enabled = true;
    }
    #endregion

    #region Scenario Character Setting Function

    /// <summary>
    /// 캐릭터 액트 리스트 생성 WrapContent 포함
    /// </summary>
    private void MakeScenarioDetailList()
    {
        // Wrap content is set up only from 6 records up. For example, 10 records give real indices
        // 0 to 9, placed 150 units apart. Below 6, only the fixed slots are filled, and the wrap
        // content's callback is dropped.
        if (LobbyResult.battleRecordCharacters.Count >= SCROLL_ABLE_SCENARIO_CHAR_ACT_COUNT)
        {
            rankingMaxIndex = LobbyResult.battleRecordCharacters.Count - 1;
            wrapScenarioChar.itemSize = TOP100_CONTENTS_GAP_SIZE;
            wrapScenarioChar.minIndex = 0;
            wrapScenarioChar.maxIndex = rankingMaxIndex;
            // Whenever the wrap content moves a pooled card to a new position, this callback
            // redraws it for the record at that real index.
            wrapScenarioChar.onInitializeItem = SetTop100ContentsData;
        }
        else
        {
            // With no callback, the wrap content leaves the fixed slots exactly as
            // InitScenarioCharBaseData drew them.
            wrapScenarioChar.onInitializeItem = null;
        }
        // Runs in both modes, so the first six slots are always drawn directly, even before any
        // wrap callback fires.
        InitScenarioCharBaseData();
    }

    /// <summary>
    /// 캐릭터 선택 WrapContent 셋팅
    /// </summary>                
    private void SetScenarioCharacterActInfo(GameObject go, int charIndex)
    {        
        // Writes the record index into the card's name so OnClickCharacterRecord can recover it. A
        // pooled card is renamed each time it is reused for another record.
        go.transform.name = string.Format(SCENARIO_CHAR_NAME, charIndex);
        string charName = string.Empty; 
        Texture2D charTexture = null;
        
        // Centering offsets depend only on the index, so they are reapplied whenever a card is
        // redrawn for another record.
        SetCenterPosition(go, charIndex);

        if (selectedCharIndex == charIndex)
        {            
            go.transform.FindChild("Obj_YN_Select_Char_State_Select").gameObject.SetActive(true);
            // Killing the card's running tweens first stops a scale or rotation still in progress
            // from StopSelectAni from pulling against the select pose.
            go.transform.DOKill();
            StartSelectAni(go.transform);
        }
        else
        {            
            go.transform.FindChild("Obj_YN_Select_Char_State_Select").gameObject.SetActive(false);
            StopSelectAni(go.transform);
        }

        // Index 0 never reads battleRecordCharacters; it shows a localized label and a fixed
        // texture from Resources. As a result, entry 0's character data is never drawn.
        if (charIndex == 0)
        {
            charName = LocalizationDB.Dynamic("총전적");
            charTexture = Resources.Load<Texture2D>("Character/CharProfile_Total");       
        }
        else 
        {
            // Other indices take the character class for the name and the active skin type for the
            // portrait.
            charName = GameDB.character.GetCharacterName(LobbyResult.battleRecordCharacters[charIndex].characterClass);            
            charTexture = GameDB.character.GetProfileSprite(LobbyResult.battleRecordCharacters[charIndex].activeCharacterSkinType);
        }
        
        go.transform.FindChild("Label_Char_Name").GetComponent<UILabel>().text = charName;
        go.transform.FindChild("Spr_Select_Char").GetComponent<UITexture>().mainTexture = charTexture;                        
    }

    /// <summary>
    /// 캐릭터 데이터 Wrap Content 셋팅
    /// </summary>
    /// <param name="go"></param>
    /// <param name="wrapIndex"></param>
    /// <param name="realIndex"></param>
    private void SetTop100ContentsData(GameObject go, int wrapIndex, int realIndex)
    {        
        // The wrap slot number is unused; only the real record index decides what the card shows.
        SetScenarioCharacterActInfo(go, realIndex);
    }

    /// <summary>
    /// 캐릭터 액트 기본 데이터 셋팅 (SCROLL_ABLE_SCENARIO_CHAR_ACT_COUNT 이하)
    /// </summary>
    private void InitScenarioCharBaseData()
    {
        // With no records, every slot is hidden and nothing is drawn.
        if (LobbyResult.battleRecordCharacters.Count > 0)
        {
            for (byte i = 0; i < SCROLL_ABLE_SCENARIO_CHAR_ACT_COUNT; i++)
            {
                // Example: with three records, slots 0 to 2 show records 0 to 2 and slots 3 to 5
                // are hidden.
                if (i < LobbyResult.battleRecordCharacters.Count)
                {
                    arrWarpScenarioCharObj[i].SetActive(true);
                    // The highlight is turned off first; SetScenarioCharacterActInfo turns it back
                    // on only for the card matching selectedCharIndex.
                    arrWarpScenarioCharObj[i].transform.FindChild("Obj_YN_Select_Char_State_Select").gameObject.SetActive(false);
                                                            
                    SetScenarioCharacterActInfo(arrWarpScenarioCharObj[i], i);
                }
                else
                {                    
                    arrWarpScenarioCharObj[i].SetActive(false);                    
                }
            }
        }
        else {
            for (byte i = 0; i < SCROLL_ABLE_SCENARIO_CHAR_ACT_COUNT; i++)
            {
                arrWarpScenarioCharObj[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 캐릭터 액트 선택정보 삭제
    /// </summary>
    private void ClearSelectInfo()
    {
        // Clears the highlight marker, depth and pose on every shown slot, so the card redrawn
        // right afterwards is the only highlighted one. Hidden slots are left as they are.
        if (LobbyResult.battleRecordCharacters.Count > 0)
        {
            for (byte i = 0; i < SCROLL_ABLE_SCENARIO_CHAR_ACT_COUNT; i++)
            {
                if (i < LobbyResult.battleRecordCharacters.Count)
                {
                    arrWarpScenarioCharObj[i].SetActive(true);
                    arrWarpScenarioCharObj[i].transform.FindChild("Obj_YN_Select_Char_State_Select").gameObject.SetActive(false);
                    StopSelectAni(arrWarpScenarioCharObj[i].transform);
                }
            }
        }                
    }

    /// <summary>
    /// 캐릭터 액트 위치 설정
    /// </summary>
    /// <param name="go"></param>
    /// <param name="charIndex"></param>
    private void SetCenterPosition(GameObject go, int charIndex)
    {
        // UICenterOnClick is added once per card and reused afterwards.
        if (!go.transform.GetComponent<UICenterOnClick>())
        {
            go.AddComponent<UICenterOnClick>();
        }

        go.transform.GetComponent<UICenterOnClick>().isAbleCenter = true;
        
        // Example offsets: index 0 gets -455, index 1 gets -310, and index 2 and every higher
        // index get -150.
        if (charIndex > 1)
        {            
            go.transform.GetComponent<UICenterOnClick>().addPositionX = -150;
        }
        else if (charIndex == 0)
        {
            go.transform.GetComponent<UICenterOnClick>().addPositionX = -455;
        }
        else if (charIndex == 1) {
            go.transform.GetComponent<UICenterOnClick>().addPositionX = -310;
        }
    }
    #endregion

    #region Select Ani 

    /// <summary>
    /// 캐릭터 액트 선택 연출(전면으로)
    /// </summary>
    /// <param name="trans"></param>
    private void StartSelectAni(Transform trans)
    {
        // Depth 4 draws the selected card over unselected cards at depth 3. The card then grows to
        // 1.2 and tilts -4 degrees over 0.2 seconds. The card root must carry a UISprite.
        trans.GetComponent<UISprite>().depth = 4;
        trans.DOScale(1.2f, 0.2f);
        trans.DOLocalRotate(new Vector3(0, 0, -4), 0.2f);        
    }

    /// <summary>
    /// 캐릭터 액트 선택 종료
    /// </summary>
    /// <param name="trans"></param>
    private void StopSelectAni(Transform trans) {
        // Returns the card to depth 3, scale 1.1 and no tilt over 0.2 seconds, so unselected cards
        // rest slightly above scale 1.
        trans.GetComponent<UISprite>().depth = 3;        
        trans.DOScale(1.1f, 0.2f);
        trans.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
    }    
    #endregion    

    #region Spin Process

    /// <summary>
    /// 스크롤가능 여부
    /// </summary>
    private void CheckAbleScollFunctionByScenarioCharCount()
    {

        // Uses the same six-record threshold at which MakeScenarioDetailList turns wrapping on;
        // below it the cards cannot be dragged.
        if (LobbyResult.battleRecordCharacters.Count >= SCROLL_ABLE_SCENARIO_CHAR_ACT_COUNT)
        {
            scrollViewScenarioChar.enabled = true;
        }
        else {
            scrollViewScenarioChar.enabled = false;
        }
    }      
    #endregion

    #region UI Event Listner
    /// <summary>
    /// 캐릭터 선택 UI
    /// </summary>
    /// <param name="_gameObj"></param>
    public void OnClickCharacterRecord(GameObject _gameObj)
    {
        SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
        // The index comes from the suffix SetScenarioCharacterActInfo wrote into the card name.
        // Convert.ToInt32 throws if that text is not a number.
        selectedCharIndex = Convert.ToInt32(StringUtil.GetLastIndexString(_gameObj.name));
        // Clearing every card and then redrawing the clicked one leaves exactly one highlight,
        // because selectedCharIndex now matches only that card.
        ClearSelectInfo();
        SetScenarioCharacterActInfo(_gameObj, selectedCharIndex); 

        // Card 0 asks the record panel for the total view with no voice. Any other index plays
        // that character's select voice and asks for the per-character view.
        if (selectedCharIndex == 0)
        {
            Lobby_Tab_Record_Score.Instance.RefreshUIDataTotalRecord(false);
        }
        else {
            SoundManager.Instance.PlaySoundVoice_Character(LobbyResult.battleRecordCharacters[selectedCharIndex].characterClass, SoundTotalSituation.SELECT);
            Lobby_Tab_Record_Score.Instance.RefreshUIDataTotalRecord(true);
        }
        
    }
    #endregion        
}
