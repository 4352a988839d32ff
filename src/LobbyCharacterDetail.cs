/*
 * Drives a lobby panel that shows one character class's stats, story, skins, dead or recovering
 * state and action buttons. Entry points record the selected class and may refresh all products
 * first. They then fetch the player's characters and/or that class's skins over HTTP, and the
 * results land in the shared characterList and skinList fields that feed the Stat, Skin and
 * Buttons children. SetRecoveringTimeForCharacters turns each character's remaining seconds into
 * an absolute local time per class; GetEnterCharacterStatus and SetDeadFlag compare that time with
 * DateTime.Now, so the times must be built after the character list arrives and before the dead
 * flag is set.
 */
using Neptune.Http;
using BlackSurvival.Model;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class LobbyCharacterDetail : Lobby_Panel<LobbyCharacterDetail>
{
	/// <summary>
	/// Child object looked up by name in _Awake; it is shown, with a countdown, while the selected
	/// character is dead.
	/// </summary>
	GameObject deadFlag;
	/// <summary>
	/// Keyed by character class: the local time at which that character returns to normal, or
	/// DateTime.MinValue when it already is normal or is LIMITED.
	/// </summary>
	Dictionary<int, DateTime> charToNormalAtTheTimeList;
	/// <summary>
	/// Player's characters from the server, kept sorted by SortCharacterList; null until the first
	/// characters response arrives.
	/// </summary>
	List<Character> characterList = null;
	/// <summary>
	/// Skins returned for the selected class's character number; replaced on every skins response.
	/// </summary>
	List<CharacterSkin> skinList = null;
	/// <summary>
	/// Stays -1 until a SetCharacterData* call; the skill tooltip and the dead-mark callback read
	/// this field, so they act on whatever class is selected at that moment.
	/// </summary>
	int selectedCharacterClass = -1;

    LobbyCharacterDetailStat Stat { get; set; }
    public LobbyCharacterDetailSkin Skin { get; set; }
    public LobbyCharacterDetailButtons Buttons { get; set; }
	public LobbyCharacterDetailTooltip skinTooltip;
	public CharacterDetailSkillTooltip skillTooltip;
	/// <summary>
	/// Filled during each sort with promotions for LIMITED or TRIAL characters; the sort uses only
	/// whether a class has an entry.
	/// </summary>
	Dictionary<int, Promotion> promotionInfo = new Dictionary<int, Promotion>();

	/// <summary>
	/// The format pads the skin code to five digits, e.g. 123 becomes "Concept/Skin_Name/00123".
	/// </summary>
	private const string SKIN_NAME_LOCALIZE_KEY = "Concept/Skin_Name/{0:00000}";
	private const string SKIN_DESC_LOCALIZE_KEY = "skinDesc_{0:00000}";



    /// <summary>
    /// Binds the three child components by child name; if there is no "DeadFlag" child, Find
    /// returns null and reading .gameObject throws.
    /// </summary>
    protected override void _Awake()
    {		
		SetOption (Lobby_Panel<LobbyCharacterDetail>.Options.Closable);

        Stat = GameUtil.Bind<LobbyCharacterDetailStat>(transform, "Stat");
        Skin = GameUtil.Bind<LobbyCharacterDetailSkin>(transform, "Skin");
        Buttons = GameUtil.Bind<LobbyCharacterDetailButtons>(transform, "Buttons");

	    deadFlag = transform.Find ("DeadFlag").gameObject;
	}
	
	/// <summary>
	/// While the panel is open, the back key runs Hide; OnClose clears that action again.
	/// </summary>
	protected override void OnOpen ()
	{
		if (MonoBehaviourInstance<BackKeyControl>.inst != null) {
			MonoBehaviourInstance<BackKeyControl>.inst.SetReturnAction (Hide);
		}
	}

	protected override void OnClose ()
	{
		if (MonoBehaviourInstance<BackKeyControl>.inst != null) {
			MonoBehaviourInstance<BackKeyControl>.inst.ClearReurnAction ();
		}
	}
		
	/// <summary>
	/// Reopens the main menu, resets the skin view and clears the name before closing this panel.
	/// </summary>
	public void Hide(){
		Singleton<LobbyPanelManager>.inst.openPanel (Lobby_Panel<Lobby_MainMenu>.inst);
		Lobby_Panel<Lobby_MainMenu>.inst.ShowBackContainer();
		Skin.Reset ();
		Stat.SetCharacterName (string.Empty);
		close ();
	}

	/// <summary>
	/// Refreshes all products first, then loads characters and skins together; callback runs once
	/// SetDataRequestAll has been called, whether or not its requests later succeed.
	/// </summary>
	public void SetCharacterData(int selectedCharacterClass, bool isOwnSkin = true , Action callback = null)
	{
		this.selectedCharacterClass = selectedCharacterClass;
		MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetAllProduct (res => {
			SetDataRequestAll (selectedCharacterClass, isOwnSkin);
			if (callback != null) {
				callback ();
			}
		});
	}

	public void SetCharacterDataForCharacters (int selectedCharacterClass, bool isOwnSkin = true)
	{
		this.selectedCharacterClass = selectedCharacterClass;
		MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetAllProduct (res => {
			SetDataRequestCharacters (selectedCharacterClass, isOwnSkin);
		});
	}

	/// <summary>
	/// Skips the product refresh and reloads only the skins, reusing the characterList from an
	/// earlier load.
	/// </summary>
	public void SetCharacterDataForSkins (int selectedCharacterClass, bool isOwnSkin = true)
	{
		this.selectedCharacterClass = selectedCharacterClass;
		SetDataRequestSkins (selectedCharacterClass, isOwnSkin);
	}

	private void SetDataRequestAll(int selectedCharacterClass , bool isOwnSkin)
	{
		// The overlay stays on until SetButton's callback or the failure branch below turns it
		// off.
		MonoBehaviourInstance<LobbyUIManager>.inst.LoadingOn (this, 0.5f);
		// Both requests run in parallel. When one failed, only the loading is turned off and the
		// view is left as it was.
		ArchAsync.Parallel (new Action<Action<bool>>[] { 
			(cb) => {
				HttpRequest req = CharacterApi.characters ();
				RequestDelegate.request (req, (err, res) => {
					if (err != null) {
						ArchLogger.Error (err.message);
						cb (false);
						return;
					}

					// Whatever list is created or cleared here is then replaced, so afterwards the
					// field refers to the response's list.
					if (characterList == null) {
						characterList = new List<Character> ();
					}
					characterList.Clear ();
					characterList = res.characters;
					// Sorting happens before anything reads the list, so Buttons and the lookups
					// below see the sorted order.
					SortCharacterList ();
					cb (true);
				});
			},
			(cb) => {
				CharacterClassData data = GameDB.character.Find (selectedCharacterClass);
				// The skins request takes the character number from the game DB, not the class
				// code.
				HttpRequest req = CharacterApi.skins (data.characterNum);
				RequestDelegate.request (req, (err, res) => {
					if (err != null) {
						ArchLogger.Error (err.message);
						cb (false);
						return;
					}

					if (skinList == null) {
						skinList = new List<CharacterSkin> ();
					}
					skinList.Clear ();
					skinList = res.skins;
					cb (true);
				});
			}
		}).Run (result => {
			if (!result) {
				MonoBehaviourInstance<LobbyUIManager>.inst.LoadingOff(this);
				return;
			}
			// SetStat, the story and the recovery times all read characterList; the times must be
			// filled before SetDeadFlag asks for the status.
			SetStat (selectedCharacterClass);
			SetCharacterStory (selectedCharacterClass);
			SetRecoveringTimeForCharacters();

			Skin.SetSkinList (skinList);
			Skin.SetSelectedCharacterCode (selectedCharacterClass);

		    // Null when the player's list has no entry for this class; SetActiveCharacterSkinType
		    // then shows the default skin with NORMAL status.
		    Character character = characterList.Find (x => x.characterClass == selectedCharacterClass);
		    CharacterClassData characterClassData = GameDB.character.Find (selectedCharacterClass);

			SetActiveCharacterSkinType (characterClassData, character);

			if (isOwnSkin == false) {
				LobbyResult.SetEnterCharacterFromServer (character);
			}

			SetDeadFlag (selectedCharacterClass);
			// SetButton calls this callback right after updating the buttons, which switches the
			// background and ends the loading overlay.
			SetButton(selectedCharacterClass, characterList, () => {
				LobbyBackground.inst.SetBackround (LobbyBackground.BGType.CHARACTER_SELECT);
				MonoBehaviourInstance<LobbyUIManager>.inst.LoadingOff(this);	
			});
		});	
	}

	/// <summary>
	/// Reloads only the character list and redraws stats, story, recovery times, dead flag and
	/// buttons; the skin view is left as it was.
	/// </summary>
	public void SetDataRequestCharacters (int selectedCharacterClass, bool isOwnSkin = true)
	{
		MonoBehaviourInstance<LobbyUIManager>.inst.LoadingOn (this, 0.5f);
		ArchAsync.Parallel (new Action<Action<bool>>[] { 
			(cb) => {
				HttpRequest req = CharacterApi.characters ();
				RequestDelegate.request (req, (err, res) => {
					if (err != null) {
						ArchLogger.Error (err.message);
						cb (false);
						return;
					}

					if (characterList == null) {
						characterList = new List<Character> ();
					}
					characterList.Clear ();
					characterList = res.characters;
					SortCharacterList ();
					cb (true);
				});
			}
		}).Run (result => {
			CharacterClassData data = GameDB.character.Find (selectedCharacterClass);

			SetStat (selectedCharacterClass);
			SetCharacterStory (selectedCharacterClass);
			SetRecoveringTimeForCharacters();
			SetDeadFlag (selectedCharacterClass);
			
			SetButton(selectedCharacterClass, characterList, () => {
				LobbyBackground.inst.SetBackround (LobbyBackground.BGType.CHARACTER_SELECT);
				MonoBehaviourInstance<LobbyUIManager>.inst.LoadingOff(this);	
			});
		});	
	}

	/// <summary>
	/// Reloads only the skins; stats, dead flag and buttons are redrawn from the character list and
	/// recovery times of the last character load.
	/// </summary>
	public void SetDataRequestSkins (int selectedCharacterClass, bool isOwnSkin = true)
	{
		MonoBehaviourInstance<LobbyUIManager>.inst.LoadingOn (this, 0.5f);
		ArchAsync.Parallel (new Action<Action<bool>>[] { 
			(cb) => {
				CharacterClassData data = GameDB.character.Find (selectedCharacterClass);
				HttpRequest req = CharacterApi.skins (data.characterNum);
				RequestDelegate.request (req, (err, res) => {
					if (err != null) {
						ArchLogger.Error (err.message);
						cb (false);
						return;
					}

					if (skinList == null) {
						skinList = new List<CharacterSkin> ();
					}
					skinList.Clear ();
					skinList = res.skins;
					cb (true);
				});
			}
		}).Run (result => {
			Skin.SetSkinList (skinList);
			Skin.SetSelectedCharacterCode (selectedCharacterClass);

			Character character = characterList.Find (x => x.characterClass == selectedCharacterClass);
			CharacterClassData characterClassData = GameDB.character.Find (selectedCharacterClass);

			SetActiveCharacterSkinType (characterClassData, character);

			if (isOwnSkin == false) {
				LobbyResult.SetEnterCharacterFromServer (character);
			}

			SetStat(selectedCharacterClass);
			SetCharacterStory(selectedCharacterClass);
			SetDeadFlag (selectedCharacterClass);
			SetButton(selectedCharacterClass, characterList, () => {
				LobbyBackground.inst.SetBackround (LobbyBackground.BGType.CHARACTER_SELECT);
				MonoBehaviourInstance<LobbyUIManager>.inst.LoadingOff(this);	
			});
		});	
	}

	/// <summary>
	/// Puts the updated character in place of the entry with the same class in characterList,
	/// replaces the entry for the selected class in the product manager's owned list, then redraws
	/// stats and buttons.
	/// </summary>
	public void UpdateSelectedCharacter(Character updateCharacter)
	{
		if (characterList != null) {
			if (characterList.Exists (x => x.characterClass == updateCharacter.characterClass)) {
				int updateIdx = characterList.FindIndex ( x => x.characterClass == updateCharacter.characterClass); 
				if (updateIdx != -1) {
					characterList [updateIdx] = updateCharacter;
				}
			}
		}
		int idx = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetOwnCharacters.FindIndex (x => x.characterClass == selectedCharacterClass); 
		if (idx != -1) {
			MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetOwnCharacters [idx] = updateCharacter;
		}
		SetStat (updateCharacter.characterClass);
		SetButton (updateCharacter.characterClass, characterList);
	}

	/// <summary>
	/// A class the player has no entry for is shown at ONE_STAR grade.
	/// </summary>
	private void SetStat(int selectedCharacterClass)
	{
		CharacterClassData characterClassData = GameDB.character.Find (selectedCharacterClass);

		if (characterList == null) {
			return;
		}

		Character playingCharacter = characterList.Find (x => x.characterClass == selectedCharacterClass);
		if (playingCharacter == null) {
			Stat.SetStat (characterClassData, CharacterGrade.ONE_STAR);
		} else {
			Stat.SetStat (characterClassData, playingCharacter.characterGrade);
		}
	}

	/// <summary>
	/// The callback runs synchronously, straight after the buttons are updated.
	/// </summary>
	private void SetButton(int selectedCharacterClass, List<Character> characterList, Action callback = null)
	{
		Buttons.SetButtonInfomation (selectedCharacterClass, characterList);

		if (callback != null) {
			callback ();
		}
	}

	/// <summary>
	/// Nothing happens when the popup control, the story view or the character entry is missing;
	/// only PURCHASED or FREE counts as owned, so LIMITED and TRIAL characters are shown as not
	/// owned.
	/// </summary>
	private void SetCharacterStory(int selectedCharacterClass)
	{
		if (Lobby_Panel<BigPopupControl>.inst == null || characterList == null) {
			return;
		}
		LobbyStoryView lobbyStoryView = Lobby_Panel<BigPopupControl>.inst.GetBigPopupInst<LobbyStoryView> ();

		Character playingCharacter = characterList.Find (x => x.characterClass == selectedCharacterClass);
		if (lobbyStoryView != null && playingCharacter != null) {
			bool isOwn = playingCharacter.characterPurchaseType == CharacterPurchaseType.PURCHASED ||
			             playingCharacter.characterPurchaseType == CharacterPurchaseType.FREE
				? true
				: false;
			lobbyStoryView.SetCharacterStory (selectedCharacterClass, isOwn);
		}
	}


	/// <summary>
	/// Hides the skin tooltip first. "SkillFirst" shows skill 1; "SkillSecond" shows skill 2 only
	/// when the class has exactly two skills; any other text shows nothing.
	/// </summary>
	public void ShowSkillTooltip(string optionText)
	{
		skinTooltip.SetActive (false);

		List<SkillData> skillListData = GameDB.character.FindSkillData (selectedCharacterClass);			
		if (skillListData == null || skillListData.Count == 0) {
			ArchLogger.Warning ("Character SkillList is Empty!!");
			return;
		}

		if (optionText.Equals ("SkillFirst")) {
			skillTooltip.Show(skillListData[0], 1);
		} else if (skillListData.Count == 2 && optionText.Equals ("SkillSecond")) {
			skillTooltip.Show(skillListData[1], 2);
		}
	}

	/// <summary>
	/// Without a character entry: default skin, no Live2D, NORMAL. With the default skin active: no
	/// Live2D and the character's own status. Otherwise: the active skin, with Live2D as the skin
	/// list says.
	/// </summary>
	public void SetActiveCharacterSkinType(CharacterClassData characterClassData, Character character)
	{
		if (character == null) {
			Skin.SetActiveCharacterSkinType (characterClassData.defaultSkinCode, false, CharacterStatus.NORMAL);
		} else {
			if (characterClassData.defaultSkinCode == character.activeCharacterSkinType) {
				Skin.SetActiveCharacterSkinType (characterClassData.defaultSkinCode, false, character.characterStatus);
			} else {
				Skin.SetActiveCharacterSkinType (character.activeCharacterSkinType, ActiveLive2D (character), character.characterStatus);
			}
		}
	}

	/// <summary>
	/// Closes the skill tooltip and toggles the skin tooltip, so at most one of them is visible.
	/// </summary>
	public void ShowSkinTooltip()
	{
		skillTooltip.SetActive (false);
		skinTooltip.SetActive (!skinTooltip.ActiveSelf ());
	}

	public void SetSkinToolTip(int skinCode)
	{
		skinTooltip.SetTooltip (LocalizationDB.Dynamic (string.Format (SKIN_NAME_LOCALIZE_KEY, skinCode)), 
			                   	LocalizationDB.Dynamic (string.Format (SKIN_DESC_LOCALIZE_KEY, skinCode)));
	}

	/// <summary>
	/// Reads the Live2D flag from the loaded skin matching the character's active skin type; false
	/// when skins are not loaded or none matches.
	/// </summary>
	private bool ActiveLive2D(Character character)
	{
		if (skinList == null) {
			return false;
		}
		
		if (skinList.Exists (data => data.characterSkinType == character.activeCharacterSkinType) == false) {
			return false;
		}

		CharacterSkin skin = skinList.Find (data => data.characterSkinType == character.activeCharacterSkinType);
		return skin.activeLive2D;
	}

	/// <summary>
	/// Clears the flag and grayscale when the product manager exists but the class has no entry;
	/// otherwise the class is dead while its stored recovery time lies in the future.
	/// </summary>
	private void SetDeadFlag(int selectedCharacterClass)
	{
		if (MonoBehaviourInstance<Lobby_Product_Manager>.inst == null) {
			return;
		}
		bool isOwnCharacter = characterList.Exists (x => x.characterClass == selectedCharacterClass);
		Character character = characterList.Find (x => x.characterClass == selectedCharacterClass);
		if (character == null) {
			deadFlag.SetActive (false);
			Skin.SetGrayScale(false);
			return;
		}

		if (isOwnCharacter == true || character.characterPurchaseType != CharacterPurchaseType.LIMITED )	{
			bool isDead = GetEnterCharacterStatus (selectedCharacterClass) == CharacterStatus.DEAD ? true : false;
			deadFlag.SetActive (isDead);
			Skin.SetGrayScale(isDead);
			if (isDead)	{
				// E.g. 90 remaining seconds at load, opened 30 s later: remainTime is about 60 s,
				// and the cast to long drops the fraction.
				TimeSpan remainTime = GetToNormalAtTheTime (selectedCharacterClass) - DateTime.Now;
				// When the countdown ends, the character is marked normal locally and made the
				// user's active character, and the user is saved; on success the user is replaced
				// and the flag and buttons are redrawn for the class selected by then. On error it
				// only logs, and the local change remains.
				deadFlag.GetComponent<CharacterDeadMark>().StartDeadMark((long)remainTime.TotalSeconds, () => {
					isDead = false;
					character.characterStatus = CharacterStatus.NORMAL;
					character.toNormalRemainSeconds = 0;
					LobbyResult.user.activeCharacterNum = character.characterNum;
					HttpRequest req = UserApi.modify(
						LobbyResult.user.userNum, new UserModifyModel(LobbyResult.user));
					RequestDelegate.request (req, (err, res) => {
						if (err != null) {
							ArchLogger.Error (err.message);
							return;
						}
						LobbyResult.SetUser(res.user);
						SetDeadFlag (this.selectedCharacterClass);
						SetButton(this.selectedCharacterClass, characterList);
					});
				});
			}
		} else {
			deadFlag.SetActive (false);
			Skin.SetGrayScale (false);
		}
	}

	public void RequestAdsRecovery()
	{
		Buttons.RequestAdsRecovery ();
	}

	/// <summary>
	/// Rebuilt from scratch on each call. E.g. toNormalRemainSeconds 120 gives now plus 120 s;
	/// zero, negative or LIMITED gives DateTime.MinValue. Dictionary.Add throws if the list holds
	/// the same class twice.
	/// </summary>
	public void SetRecoveringTimeForCharacters ()
	{
		if (characterList == null || 0 >= characterList.Count) {
			ArchLogger.Error ("[LobbyCharacterDetail.UpdateCharacterRecoveringTimes] charList is null");
			return;
		}
		
		if (charToNormalAtTheTimeList == null) {
			charToNormalAtTheTimeList = new Dictionary<int, DateTime> ();
		}

		charToNormalAtTheTimeList.Clear ();
		
		for (int i = 0 ; i < characterList.Count ; i++) {
			Character character = characterList [i];
			
			if (characterList [i].characterPurchaseType != CharacterPurchaseType.LIMITED) {
				if (0 < character.toNormalRemainSeconds) {
					charToNormalAtTheTimeList.Add (character.characterClass, DateTime.Now + TimeSpan.FromSeconds (character.toNormalRemainSeconds));
				} else {
					charToNormalAtTheTimeList.Add (character.characterClass , DateTime.MinValue);
				}
			} else {
				charToNormalAtTheTimeList.Add (character.characterClass , DateTime.MinValue);
			}
		}
	}	

	/// <summary>
	/// Returns DateTime.MinValue when the map is empty or lacks the class, so callers see a time
	/// that has already passed.
	/// </summary>
	public DateTime GetToNormalAtTheTime(int characterClass)
	{	
		if (charToNormalAtTheTimeList == null || 0 >= charToNormalAtTheTimeList.Count) {
			ArchLogger.Error ("[LobbyCharacterDetail.GetToNormalAtTheTime] charToNormalAtTheTimeList is null");
			return DateTime.MinValue;
		}
	
		if (charToNormalAtTheTimeList.ContainsKey (characterClass)) {
			return charToNormalAtTheTimeList [characterClass];
		} else {
			ArchLogger.Error ("[LobbyCharacterDetail.GetToNormalAtTheTime] There is no key {0}", characterClass);
			return DateTime.MinValue;
		}
	}

	/// <summary>
	/// NONE when the map is missing or lacks the class; DEAD while the stored time is still ahead
	/// of now; NORMAL once it has passed, which includes every DateTime.MinValue entry.
	/// </summary>
	public CharacterStatus GetEnterCharacterStatus (int characterClass)
	{
		if (charToNormalAtTheTimeList == null) {
			ArchLogger.Error ("[LobbyCharacterDetail.GetToNormalAtTheTime] charToNormalAtTheTimeList is null");
			return CharacterStatus.NONE;
		}

		if (!charToNormalAtTheTimeList.ContainsKey (characterClass)) {
			ArchLogger.Error ("[LobbyCharacterDetail.GetEnterCharacterStatus] character is null {0}", characterClass);
			return CharacterStatus.NONE;
		}

		TimeSpan remainTime = GetToNormalAtTheTime (characterClass) - DateTime.Now;

		if (0 < remainTime.TotalSeconds) {
			return CharacterStatus.DEAD;
		}

		return CharacterStatus.NORMAL;
	}
		
	/// <summary>
	/// Builds the promotion set, then sorts in place; the result is stable for equal elements only
	/// through the final class-code key.
	/// </summary>
	private void SortCharacterList()
	{
		if (characterList == null) {
			return;
		}

		// Promotions are looked up only for LIMITED or TRIAL characters, through each class's GEM
		// product.
		List<Character> haveList = characterList.FindAll (x => x.characterPurchaseType == CharacterPurchaseType.LIMITED || 
			                                                       x.characterPurchaseType == CharacterPurchaseType.TRIAL);
		
		promotionInfo.Clear ();
		foreach (var character in haveList) {
			Product product = GameDB.product.FindCharacter (character.characterClass, PurchaseMethod.GEM);
			if (product != null) {
				string productId = product.productId;
				Promotion promotion = MonoBehaviourInstance<Lobby_Product_Manager>.inst.GetPromotion (productId);
				if(promotion != null) {
					promotionInfo.Add (character.characterClass, promotion);
				}
			}
		}
	
		characterList.Sort (delegate(Character x, Character y) {
			// Purchase types above PURCHASED are clamped to it, so they rank equal to PURCHASED;
			// higher values sort first.
			int charPurchaseTypeX = Mathf.Min((int)CharacterPurchaseType.PURCHASED, (int)x.characterPurchaseType);
			int charPurchaseTypeY = Mathf.Min((int)CharacterPurchaseType.PURCHASED, (int)y.characterPurchaseType);

			int compare = charPurchaseTypeY.CompareTo (charPurchaseTypeX); //purchasetype
			// true.CompareTo(false) is 1, so comparing y against x puts promoted classes first.
			// The next keys put higher grade first, then more rankPlayCount, then ascending class
			// code: grade 3 before grade 2, and at equal counts class 5 before class 9.
			compare = compare == 0 ? promotionInfo.ContainsKey (y.characterClass).CompareTo(promotionInfo.ContainsKey (x.characterClass)) : compare; //promotion
			compare = compare == 0 ? y.characterGrade.CompareTo (x.characterGrade) : compare; // grade
			compare = compare == 0 ? y.rankPlayCount.CompareTo (x.rankPlayCount) : compare; // playtime
			compare = compare == 0 ? x.characterClass.CompareTo (y.characterClass) : compare; // characterclass
			return compare;
		});		
	}
}
