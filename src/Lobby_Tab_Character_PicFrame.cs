/*
 * Runs the character picture-frame panel for LobbyResult.selectedChar through a
 * SelectedCharPicFrame helper, which sets profile, skin image, name, grade and status.
 * InitConnectObject creates that helper and must run before any refresh, skin or click call. Arrow
 * buttons move the selected index, clamped to the list ends, then refresh through the character
 * status tab. In debug builds, clicking the title or the frame line asks the server to raise or
 * lower the grade, reloads the character list and refreshes this panel and related ones. Disabling
 * the panel disposes the helper's resources when LayerControl exists and does not report a higher
 * layer over the character tab.
 */
using UnityEngine;
using System.Collections;
using BlackSurvival;
using System.Collections.Generic;
using BlackSurvival.Model;

public class Lobby_Tab_Character_PicFrame : Lobby_Panel_Parent {

	#region init param
	private static Lobby_Tab_Character_PicFrame instance;
	#endregion

	#region init Getter/Setter
	public static Lobby_Tab_Character_PicFrame Instance {
		get {
			return instance; 	
		} 
		set {
			instance = value;
		}
	}
	#endregion

	#region Panel Object Initialize
	SelectedCharPicFrame selectedCharStruct;
	private UISprite sprPicFrame_Frame;
	public void InitConnectObject()
	{
		selectedCharStruct = new SelectedCharPicFrame(this.gameObject.transform);
		sprPicFrame_Frame = transform.FindChild("Spr_Characte_PicFrame_Frame").GetComponent<UISprite>();
		// The frame sprite is set to 482 by 568 each time the panel is initialized.
		sprPicFrame_Frame.SetDimensions(482,568);
	}
	#endregion
	void OnDisable()
	{
		// The LayerControl null check keeps this from running once that instance is gone.
		// disposeRf runs only when no higher layer is reported above the character tab.
		if(MonoBehaviourInstance<LayerControl>.inst != null
		&& !MonoBehaviourInstance<LayerControl>.inst.IsExistHighLayer(Lobby_Tab_Character.Instance.gameObject))
		{
			selectedCharStruct.disposeRf();
		}
	}
	public void ChangePicFrameImgBySelectedSkin(int _selectedSkinIndex)
	{
		// A null skin list or an index outside 0..Count-1 leaves the current image and skin info
		// unchanged.
		if(LobbyResult.selectedCharSkinList != null && 
		   _selectedSkinIndex >= 0 &&
		   _selectedSkinIndex < LobbyResult.selectedCharSkinList.Count)
		{
			selectedCharStruct.SetSelectedCharImage(LobbyResult.selectedCharSkinList[_selectedSkinIndex].characterSkinType); 
			selectedCharStruct.SetSkinInfo(LobbyResult.selectedCharSkinList[_selectedSkinIndex].characterSkinType);
		}

	}

	#region method - refresh
	public void RefeshTotalUIDataInThisPanel(){
		RefreshSelectedCharInfoInPicFrame();
	}

	// 왼쪽화살표를 누르거나, 오른쪽 화살표를 누르거나, 현재 정보를 처리. 현재 패널을 두개가기 때문에 이러한 방식으로 처리한다.
	private void RefreshUIDataInPanelByArrowClickInPanelTabCharStatus()
	{
		// Not on STATUS yet: only the tab type is switched. Already on STATUS: the status tab data
		// is refreshed explicitly.
		if(Lobby_Tab_Character.Instance.Tab_Char_Panel_Type != Lobby_Tab_Character.PanelCharacterTabType.STATUS)
		{

			Lobby_Tab_Character.Instance.Tab_Char_Panel_Type = Lobby_Tab_Character.PanelCharacterTabType.STATUS;
		}
		else
		{
			Lobby_UIData_Refresher.Instance.RefreshUIDataInTabCharacterStatus();
		}

	}

	public void RefreshSelectedCharInfoInPicFrame()
	{
		// Init runs first to reset the helper before each value is written. The per-second refresh
		// at the end draws the new values right away.
		selectedCharStruct.Init();
		selectedCharStruct.SetSelectedCharProfile(LobbyResult.selectedChar.CharData.Profile);
		selectedCharStruct.SetSelectedCharImage(LobbyResult.selectedChar.activeCharacterSkinType);
		selectedCharStruct.SetSkinInfo(LobbyResult.selectedChar.activeCharacterSkinType);
		selectedCharStruct.SetSelectedCharName(LobbyResult.selectedChar.CharData.Name);
		selectedCharStruct.Selected_Char_Grade = LobbyResult.selectedChar.characterGrade;
		selectedCharStruct.Selected_Char_Status = LobbyResult.selectedChar.characterStatus;
		selectedCharStruct.Selected_Char_Purchase_Type = LobbyResult.selectedChar.characterPurchaseType;
		selectedCharStruct.Tab_Char_Panel_Type = Lobby_Tab_Character.Instance.Tab_Char_Panel_Type;

		selectedCharStruct.RefreshUIDataPerSecond();
	}

	public void OnClickChangeGrade(GameObject obj)
	{
		// Debug builds only. In release builds the click does nothing.
		if(!Debug.isDebugBuild)
			return;

		int	upDown = 0;
		// OWN and TRIAL characters get the warning popup and no request.
		if(LobbyResult.selectedChar.characterPurchaseType == CharacterPurchaseType.OWN
		|| LobbyResult.selectedChar.characterPurchaseType == CharacterPurchaseType.TRIAL)
		{
			PopUpControl.inst.Warning(LocalizationDB.Dynamic("진급/강등은 구매한 캐릭터만."));
			return;
		}

		// The title label asks for a promotion (upDown 1) unless the grade is already LEGEND. The
		// frame line asks for a demotion (upDown 2) unless the grade is NORMAL or lower. Any other
		// object leaves upDown at 0 and returns.
		if(obj.name.Equals("Label_Character_Title"))
		{
			if(LobbyResult.selectedChar.characterGrade >= CharacterGrade.LEGEND)
				return;
			
			upDown = 1;
		}
		if(obj.name.Equals("Spr_Character_PicFrame_Line"))
		{
			if(LobbyResult.selectedChar.characterGrade <= CharacterGrade.NORMAL)
				return;
			
			upDown = 2;
		}
		if(upDown == 0)
			return;

		// StartCoroutine cannot run on an inactive behaviour, so the request is skipped when the
		// panel is not active and enabled.
		if(!this.isActiveAndEnabled)
			return;
		StartCoroutine(RequestAdminCharacterGrade(upDown));
	}
	/// <summary>
	/// Sends the grade edit, then reloads the whole character list, turning the loading indicator
	/// on and off around each request. A null edit result stops the coroutine before the reload.
	/// </summary>
	IEnumerator RequestAdminCharacterGrade(int upDown)
	{
		if(!Debug.isDebugBuild)
			yield break;
		
		Lobby_Request_Manager.inst.LoadingOn();
		using(var req = CharacterApi.CharacterEdit(upDown, LobbyResult.selectedChar.characterClass))
		{
			yield return StartCoroutine(req);
			var result = ApiRequestHandler.Process<CharacterApi.CharacterEditResult> (req);
			Lobby_Request_Manager.inst.LoadingOff();
			if (result == null)
			{
				yield break;
			}
		}
		Lobby_Request_Manager.inst.LoadingOn();
		using(var req = CharacterApi.characters()){
			yield return StartCoroutine(req);
			var result = ApiRequestHandler.Process<CharacterApi.CharactersResult> (req);
			Lobby_Request_Manager.inst.LoadingOff();
			if (result != null)
			{
				LobbyResult.charList = result.characters;
				LobbyResult.UpdateCharacterRecoveringTimes();
				// Both the entered and the selected character must still be in the new list. A
				// FindIndex result of -1 would make the indexer throw.
				int enterCharIndex = LobbyResult.charList.FindIndex(character => character.characterNum == LobbyResult.enterChar.characterNum);
				LobbyResult.SetEnterCharacterFromServer(LobbyResult.charList[enterCharIndex]);

				int selectedCharIndex = LobbyResult.charList.FindIndex(
					character => character.characterNum == LobbyResult.selectedChar.characterNum);
				// 기존 목록 재설정
				LobbyResult.SetSelctedCharacter(LobbyResult.charList[selectedCharIndex]);
				// 재설정 내용 스테이터스창에 반영
				Lobby_Tab_Character_Status.Instance.SetCurrentGrade((int)LobbyResult.charList[selectedCharIndex].characterGrade);
				if(LobbyResult.charList[selectedCharIndex].characterClass == LobbyResult.enterChar.characterClass)
				// enter캐릭터와 LIST대상 캐릭터가 같을 경우에 한해서 selectedCharIndex캐릭터를 enterChar에 재입력해준다.
				{
					LobbyResult.SetEnterCharacterFromServer(LobbyResult.charList[selectedCharIndex]);
					Lobby_Main.Instance.RefeshTotalUIDataInThisPanel();
				}

				// Refreshes the status tab, this panel through its singleton, and the character
				// select panel, so every view shows the new grade.
				Lobby_Tab_Character_Status.Instance.RefeshTotalUIDataInThisPanel();
				Lobby_Tab_Character_PicFrame.Instance.RefeshTotalUIDataInThisPanel();
				Lobby_Select_Character.Instance.RefeshCurrentUIDataInThisPanel();
			}
		}
	}

	/// <summary>
	/// Lets a per-second caller update only the helper's time-dependent display, without re-reading
	/// every value.
	/// </summary>
	public void RefeshUIDataInThisPanelPerSecond()
	{
		selectedCharStruct.RefreshUIDataPerSecond();
	}

	#endregion

	#region Event_Control
	private void OnClickArrowLeftForChangeNextChar()
	{
		// Stepping left from index 0 gives -1, which clamps back to 0. The same character is then
		// reselected, and the voice and refresh still run.
		int convertIndex = 0;
		convertIndex = LobbyResult.selectedCharIndex - 1;
		
		if(convertIndex < 0)
		{
			convertIndex = 0;
		}
		LobbyResult.SetSelctedCharacter(convertIndex);
		SoundManager.Instance.PlaySoundVoice_Character(LobbyResult.selectedChar.characterClass, SoundTotalSituation.SELECT );
		RefreshUIDataInPanelByArrowClickInPanelTabCharStatus();
	}
	
	private void OnClickArrowRightForChangeNextChar()
	{
		int convertIndex = 0;
		// Stepping right past the end clamps to the last index. With 5 characters, index 4 + 1 = 5
		// becomes 4.
		convertIndex = LobbyResult.selectedCharIndex + 1;
		
		if(convertIndex > (LobbyResult.charList.Count -1))
		{
			convertIndex = LobbyResult.charList.Count -1;
		}
		LobbyResult.SetSelctedCharacter(convertIndex);
		SoundManager.Instance.PlaySoundVoice_Character(LobbyResult.selectedChar.characterClass, SoundTotalSituation.SELECT );
		RefreshUIDataInPanelByArrowClickInPanelTabCharStatus();
	}

	/// <summary>
	/// Built lazily on the first voice click and reused afterward.
	/// </summary>
	List<SoundTotalSituation> voicePool;
	public void OnclickRandomCharacterVoice(){
		if(voicePool == null){
			voicePool = new List<SoundTotalSituation>();
			voicePool.Add(SoundTotalSituation.ABILLITY);
			voicePool.Add(SoundTotalSituation.LOSE);
			voicePool.Add(SoundTotalSituation.MEET);
			voicePool.Add(SoundTotalSituation.SELECT);
			voicePool.Add(SoundTotalSituation.START);
			voicePool.Add(SoundTotalSituation.WIN);

		}
		// Random.Range with int bounds excludes the upper bound, so each of the six situations has
		// a one-in-six chance.
		SoundTotalSituation voice = voicePool[Random.Range(0, voicePool.Count)];
		SoundManager.Instance.PlaySoundVoice_Character(LobbyResult.selectedChar.characterClass, voice);

	}

	public void OnClickCharacterPicFrame(GameObject _gameObj){
		// Close plays the button sound and arrows play the slide sound. Names ending in anything
		// else do nothing and play no sound.
		switch (StringUtil.GetLastIndexString(_gameObj.name)) {
		case "Close":
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_BTN);
			LayerControl.Instance.CloseLastPanel();
			break;
		case "Left":
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_SLIDE);
			OnClickArrowLeftForChangeNextChar();
			break;
		case "Right":
			SoundManager.Instance.PlaySoundFX(SoundFXType.UI_SLIDE);
			OnClickArrowRightForChangeNextChar();
			break;
		}
	}
	public void OnClickOpenCharacterSkinInfo()
	{
		// The tooltip is only toggled through the helper, and no skin data is reloaded here.
		selectedCharStruct.SetSkinToolTip(true);
	}
	public void OnClickCloseCharacterSkinInfo()
	{
		selectedCharStruct.SetSkinToolTip(false);
	}
	#endregion
}
