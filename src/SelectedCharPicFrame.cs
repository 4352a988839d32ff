/*
 * Binds one character picture frame: the constructor finds each child widget under a parent
 * transform by name, and Init then resets status, purchase type and grade through their setters.
 * Each property setter stores its enum and updates widget visibility at once. Each call of
 * RefreshUIDataPerSecond recomputes the recovery seconds from LobbyResult, derives the status,
 * updates the recovery labels and grays the image while dead. SetSkinInfo prepares the skin-info
 * button and tooltip per skin type, and SetSkinToolTip shows the tooltip or fades it out.
 */
using System;
using BlackSurvival.Model;
using UnityEngine;

public struct SelectedCharPicFrame
{
    /// <summary>
    /// Every field is assigned before Init, because a C# struct constructor must assign all fields
    /// before it calls instance members. A missing child makes its chained call throw.
    /// </summary>
    public SelectedCharPicFrame(Transform _Obj_Parent)
    {
        transSelectedChar_Grade			= _Obj_Parent.FindChild("Obj_YN_Character_PicFrame_Grade");
        texSelectedCharImg				= _Obj_Parent.FindChild("Texture_Character_PicFrame_Char_Img").GetComponent<UITexture>();
        sprSelectedCharName				= _Obj_Parent.FindChild("Spr_Character_PicFrame_Name").GetComponent<UILabel>();
        objSelectedChar_State_Dead		= _Obj_Parent.FindChild("Obj_YN_Character_PicFrame_State_Dead").gameObject;
        objSelectedChar_State_FreeTrial = _Obj_Parent.FindChild("Obj_YN_Character_PicFrame_State_FreeTrial").gameObject;
        lbSelectedCharProfile			= _Obj_Parent.FindChild("Label_Character_PicFrame_Profile").GetComponent<UILabel>();
        // Slash paths reach labels nested inside the dead-state object.
        lbSelectedCharRecoveryTimeToRecoveringState		= _Obj_Parent.FindChild("Obj_YN_Character_PicFrame_State_Dead/Label_Character_PicFrame_State_Dead_Time_Recovery").GetComponent<UILabel>();
        lbSelectedCharRecoveryTimeToRecoveringStateDesc	= _Obj_Parent.FindChild("Obj_YN_Character_PicFrame_State_Dead/Label_Character_PicFrame_State_Dead_Status_Desc").GetComponent<UILabel>();
        objArrowLeft				 = _Obj_Parent.FindChild("Spr_YN_Click_Character_PicFrame_Arrow_Left").gameObject;
        objArrowRight				 = _Obj_Parent.FindChild("Spr_YN_Click_Character_PicFrame_Arrow_Right").gameObject;
        sprSkinInfoButton			 = _Obj_Parent.FindChild("Icon_Click_Character_PicFrame_SkinInfo_Button").GetComponent<UISprite>();
        objSkinInfoToolTip			 = _Obj_Parent.FindChild("Obj_YN_Character_PicFrame_SkinInfo_ToolTip").gameObject;
        lbTootipName				 = objSkinInfoToolTip.transform.FindChild("Label_Character_PicFrame_SkinInfo_ToolTip_Name").GetComponent<UILabel>();
        lbTootipDesc				 = objSkinInfoToolTip.transform.FindChild("Label_Character_PicFrame_SkinInfo_ToolTip_Dec").GetComponent<UILabel>();

        eSelectedCharStatus			= CharacterStatus.NONE;
        eSelectedCharPurchaseType	= CharacterPurchaseType.NONE;
        eSelectedCharGrade			= CharacterGrade.NONE;
        eTab_Char_Type              = Lobby_Tab_Character.PanelCharacterTabType.NONE;

        toSelectedCharNormalRemainSeconds = 0;
        // Grade stars sit at starPosition and move to trialStarPosition only while the purchase
        // type is TRIAL.
        starPosition = new Vector3(22f, -20f, 0f);
        trialStarPosition = new Vector3(22f, 20f, 0f);

        Init ();
    }

    Lobby_Tab_Character.PanelCharacterTabType eTab_Char_Type;
    Transform transSelectedChar_Grade;
    UITexture texSelectedCharImg;
    UILabel   sprSelectedCharName;
    GameObject objSelectedChar_State_Dead;
    GameObject objSelectedChar_State_FreeTrial;
    UILabel   lbSelectedCharProfile;
    UILabel   lbSelectedCharRecoveryTimeToRecoveringStateDesc;
    UILabel   lbSelectedCharRecoveryTimeToRecoveringState;

    CharacterStatus eSelectedCharStatus;
    CharacterPurchaseType eSelectedCharPurchaseType;
    CharacterGrade eSelectedCharGrade;

    GameObject objArrowLeft;
    GameObject objArrowRight;
    GameObject objSkinInfoToolTip;
    UISprite   sprSkinInfoButton;
    UILabel    lbTootipName;
    UILabel    lbTootipDesc;

    long toSelectedCharNormalRemainSeconds;

    Vector3 starPosition;
    Vector3 trialStarPosition;

    /// <summary>
    /// Runs the setters with NONE so the widgets match the fields. The dead and free-trial marks
    /// are hidden, the stars go back to starPosition, and the grade children are shown or hidden by
    /// NONE's numeric value.
    /// </summary>
    public void Init()
    {
        Selected_Char_Status = CharacterStatus.NONE;
        Selected_Char_Purchase_Type = CharacterPurchaseType.NONE;
        Selected_Char_Grade = CharacterGrade.NONE;
    }

    #region Story Char
    public CharacterStatus Selected_Char_Status
    {
        set
        {
            eSelectedCharStatus = value;
            // NONE and NORMAL both hide the dead mark; a value outside the three cases is stored
            // but leaves the mark as it was.
            switch(eSelectedCharStatus)
            {
                case CharacterStatus.NONE:
                    objSelectedChar_State_Dead.SetActive(false);
                    break;
                case CharacterStatus.NORMAL:
                    objSelectedChar_State_Dead.SetActive(false);
                    break;
                case CharacterStatus.DEAD:
                    objSelectedChar_State_Dead.SetActive(true);
                    break;
            }
        }
        get { return eSelectedCharStatus; }
    }
    #endregion

    #region Purchase Character true / false
    public CharacterPurchaseType Selected_Char_Purchase_Type
    {
        set
        {
			// The position is reset before the switch so leaving TRIAL moves the stars back. Only
			// TRIAL shows the free-trial mark and shifts them, and every listed case shows the
			// grade object.
			transSelectedChar_Grade.localPosition = starPosition;
            eSelectedCharPurchaseType = value;
            switch(eSelectedCharPurchaseType)
            {
                case CharacterPurchaseType.NONE:
					objSelectedChar_State_FreeTrial.SetActive(false);
                    transSelectedChar_Grade.gameObject.SetActive(true);
                    break;
                case CharacterPurchaseType.FREE:
					objSelectedChar_State_FreeTrial.SetActive(false);
                    transSelectedChar_Grade.gameObject.SetActive(true);
                    break;
                case CharacterPurchaseType.TRIAL:
					objSelectedChar_State_FreeTrial.SetActive(true);
                    transSelectedChar_Grade.gameObject.SetActive(true);
					transSelectedChar_Grade.localPosition = trialStarPosition;
                    break;
                case CharacterPurchaseType.PURCHASED:
					objSelectedChar_State_FreeTrial.SetActive(false);
                    transSelectedChar_Grade.gameObject.SetActive(true);
                    break;
            }
        }
        get { return eSelectedCharPurchaseType; }
    }
    #endregion

    #region eSelected Tap Status / Skin Panel active
    public Lobby_Tab_Character.PanelCharacterTabType Tab_Char_Panel_Type
    {
        set
        {
            eTab_Char_Type = value;
                // The skin tab hides both arrows. Every other value, including unlisted ones,
                // shows them by the current character index.
                switch(eTab_Char_Type)
                {
                    case Lobby_Tab_Character.PanelCharacterTabType.NONE:
                        SetArrowAtciveYN();
                        break;
                    case Lobby_Tab_Character.PanelCharacterTabType.STATUS:
                        SetArrowAtciveYN();
                        break;
                    case Lobby_Tab_Character.PanelCharacterTabType.SKIN:
                        objArrowLeft.SetActive( false );
                        objArrowRight.SetActive( false );
                        break;
                    default:
                        SetArrowAtciveYN();
                        break;
                }
        }
        get { return eTab_Char_Type; }
    }
    #endregion

    #region Set Star Grade
    public CharacterGrade Selected_Char_Grade
    {
        set
        {
            eSelectedCharGrade = value;
            // Child i is shown when i is below the grade's numeric value: a grade with value 3
            // shows children 0 to 2 and hides the rest.
            for(byte i = 0 ; i < transSelectedChar_Grade.childCount ; i ++)
            {
                if(i < (byte)eSelectedCharGrade)
                    transSelectedChar_Grade.GetChild(i).gameObject.SetActive(true);
                else
                    transSelectedChar_Grade.GetChild(i).gameObject.SetActive(false);
            }
        }
        get { return eSelectedCharGrade; }
    }
    #endregion

    #region Set Char Image by Skin Type
    public void SetSelectedCharImage(int _charSkinTpye)
    {
        // Old texture references are cleared before the new skin texture is set. The grayscale is
        // then applied from the current status, so a dead character's new image is gray too.
        disposeRf();
        this.texSelectedCharImg.mainTexture = GameDB.character.GetSkinTexture(_charSkinTpye);

        SetSelectedCharImageColorPerSecond();

    }

    public void disposeRf()
    {
        // Clears both the material's main texture and the widget's own texture, so neither keeps
        // referencing the previous skin.
        if (this.texSelectedCharImg.material != null && this.texSelectedCharImg.material.mainTexture != null)
        {
            this.texSelectedCharImg.material.mainTexture = null;
        }
        if (this.texSelectedCharImg.mainTexture != null)
        {

            this.texSelectedCharImg.mainTexture = null;
        }
    }
    #endregion

    #region Set text by char data
    public void SetSelectedCharProfile(string str)
    {
        this.lbSelectedCharProfile.text = str;
    }

    public void SetSelectedCharName(string _name)
    {
		this.sprSelectedCharName.text = _name;
    }

    public void SetSelectedCharRemianTime(long _toNormalTime)
    {
        // Only DEAD writes text. It also forces LobbyResult.selectedChar's status to DEAD so the
        // shared data agrees with this frame, then fills a white status description and a red
        // recovery countdown using NGUI color tags.
        switch(eSelectedCharStatus)
        {
            case CharacterStatus.NONE:
                break;
            case CharacterStatus.NORMAL:
                break;
            case CharacterStatus.DEAD:

                if(LobbyResult.selectedChar.characterStatus != CharacterStatus.DEAD)
                    LobbyResult.selectedChar.characterStatus = CharacterStatus.DEAD;
                lbSelectedCharRecoveryTimeToRecoveringStateDesc.text
                = string.Format("[FFFFFF]{0}[-]", MonoBehaviourInstance<Lobby_Data_Checker>.Instance.GetCharInjuryStatusTextPerSecond( eSelectedCharStatus, eSelectedCharGrade, _toNormalTime ) );
                lbSelectedCharRecoveryTimeToRecoveringState.text
                = LocalizationDB.StringFormat("[FF0000]부활중\\n{0}[-]", MonoBehaviourInstance<Lobby_Data_Checker>.Instance.GetCharInjuryStatusTimeTextPerSecond( _toNormalTime ));
                break;
        }
    }
    #endregion

    #region arrow button condition
    private void SetArrowAtciveYN()
    {
        // The left arrow hides on the first character and the right arrow on the last; with one
        // character both hide.
        if(LobbyResult.selectedCharIndex == 0)
            objArrowLeft.SetActive(false);
        else
            objArrowLeft.SetActive(true);
        if(LobbyResult.selectedCharIndex == LobbyResult.charList.Count - 1)
            objArrowRight.SetActive(false);
        else
            objArrowRight.SetActive(true);
    }
    #endregion

    #region Recover Time Check
    public void CheckRecoverTime()
    {
        // Gives the remaining seconds until the class's recovery time, truncated toward zero by
        // the cast. 90.7 seconds gives 90, and a time already passed gives zero or a negative
        // number.
        TimeSpan _toNormalTime = ( LobbyResult.GetToNormalAtTheTime( LobbyResult.selectedChar.characterClass ) - DateTime.Now );
        toSelectedCharNormalRemainSeconds = (long)_toNormalTime.TotalSeconds;
    }
    #endregion

    #region Refresh UI by per Second
    public void RefreshUIDataPerSecond()
    {
        // Order matters: the seconds feed the status, the status decides whether the recovery
        // labels are written, and the grayscale follows the status.
        CheckRecoverTime();
        Selected_Char_Status = MonoBehaviourInstance<Lobby_Data_Checker>.Instance.GetCharStatusPerSecond( toSelectedCharNormalRemainSeconds );
        SetSelectedCharRemianTime( toSelectedCharNormalRemainSeconds );
        SetSelectedCharImageColorPerSecond();
    }
    #endregion

    #region GrayScale Hand
    private void SetSelectedCharImageColorPerSecond()
    {
        // Dead characters are drawn gray and any other status restores color; the checks skip
        // switching when the image is already in the wanted state.
        switch( eSelectedCharStatus )
        {
            case CharacterStatus.DEAD:
                if( !texSelectedCharImg.IsGrayScale() )
                    texSelectedCharImg.GrayScale( true );
                break;
            default:
                if( texSelectedCharImg.IsGrayScale() )
                    texSelectedCharImg.GrayScale( false );
                break;
        }
    }
    #endregion

    #region Tooltip on off
    public void SetSkinToolTip(bool active)
    {
        // Returns when the tooltip is already in the requested state, so no sound or back-key
        // change happens. Hiding sets the back key to CLOSE and fades out through a FadeControl
        // added on first use. Showing sets it to NONE, restores the label alpha that SetSkinInfo
        // zeroed, and activates the tooltip.
        if( objSkinInfoToolTip.activeSelf == active )
            return;

        if( !active )
        {
            SoundManager.Instance.PlaySoundFX( SoundFXType.UI_BTN );
            GlobalData.BackKeyStatusInScence = BackKeyStatus.CLOSE;
            
            // UI
            if( !objSkinInfoToolTip.GetComponent<FadeControl>() )
                objSkinInfoToolTip.AddComponent<FadeControl>();

            objSkinInfoToolTip.GetComponent<FadeControl>().FadeOut();
        }
        else
        {
            SoundManager.Instance.PlaySoundFX( SoundFXType.UI_BTN );
            GlobalData.BackKeyStatusInScence = BackKeyStatus.NONE;
            lbTootipName.alpha = 1f;
            lbTootipDesc.alpha = 1f;
            objSkinInfoToolTip.SetActive( true );
        }
    }

    public void SetSkinInfo(int skinType)
    {
        // A skin type ending in 01 (value % 100 == 1) counts as default, e.g. 1201 % 100 gives 1.
        // The info button then becomes invisible and its collider is disabled, so it cannot be
        // clicked.
        if (skinType % 100 == 1)
        {
            // 기본 스킨일때
            sprSkinInfoButton.alpha = 0;
            sprSkinInfoButton.GetComponent<Collider>().enabled = false;
        }
        else
        {
            sprSkinInfoButton.alpha = 1;
            sprSkinInfoButton.GetComponent<Collider>().enabled = true;

            // Zero-padded to five digits to build the localization keys, so 1202 becomes "01202";
            // longer numbers are left as they are.
            var strSkinTypeCode = skinType.ToString().PadLeft( 5, '0' );

            lbTootipName.text = LocalizationDB.Dynamic(string.Format("Concept/Skin_Name/{0}", strSkinTypeCode));
            lbTootipDesc.text = LocalizationDB.Dynamic(string.Format("skinDesc_{0}", strSkinTypeCode));
        }

        // The labels start transparent and the tooltip is closed; if it was already closed,
        // SetSkinToolTip returns without side effects.
        lbTootipName.alpha = 0;
        lbTootipDesc.alpha = 0;

        SetSkinToolTip( false );
    }
    #endregion
}
