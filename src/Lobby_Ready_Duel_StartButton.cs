/*
 * Drives the start and create-room buttons of the ready panel. SetButton shows the buttons that
 * fit the play mode and writes the mode, and for normal mode the difficulty, into each shown start
 * button's ButtonProperty. OnClickStart reads those values back to choose normal matching, a
 * room-key prompt for hidden rooms, or a server time check followed by rank matching. Each request
 * path first runs CheckMatching, builds its BattleOption from the supply items selected on
 * Lobby_Ready_Duel.Instance, and hands off to Lobby_Request_Manager. Room keys pass through
 * GlobalData.secretRoomKey, which is cleared before a new hidden or AI room flow and set once a
 * typed key passes validation.
 */
using System.Collections;
using System.Collections.Generic;
using Hello.AssetBundles;
using System;
using UnityEngine;

public class Lobby_Ready_Duel_StartButton : MonoBehaviour
{
		/// <summary>
		/// Lobby_Ready_Duel sends taps on btnStart and both difficulty buttons to OnClickStart, so
		/// these three differ only by the ButtonProperty values written on them here.
		/// </summary>
		public GameObject btnStart;
		public GameObject btnCreateRoom;
		public GameObject btnStartDifiicultyLeft;
		public GameObject btnStartDifiicultyRight;
		public UILabel labelBtnStart;
		public UILabel labelDifficultyTitleLeft;
		public UILabel labelDifficultyTitleRight;
		public UILabel labelDifficultyDescLeft;
		public UILabel labelDifficultyDescRight;
		
		/// <summary>
		/// Set in OnClickStart from the tapped button's subProperty before any grade alert opens,
		/// so the alert's callback enters matching with that difficulty.
		/// </summary>
		private NormalModeDifficulty selectedNormalMode;
		private bool isObserverMode;
		
		
		private void Awake()
		{
				
		}
		
		public NormalModeDifficulty GetSelectedNormalMode {
				get { return selectedNormalMode; }	
		}
		
		/// <summary>
		/// Normal mode hides the single start and create-room buttons and leaves the difficulty
		/// buttons to SetActiveDifficulties; AI mode shows only create-room; any other mode shows
		/// the single start button, and create-room only when the mode needs a room key.
		/// </summary>
		public void SetButton (PlayMode mode) {
		    switch (mode) {
		        case PlayMode.NORMAL:
		            btnStart.SetActive(false);
		            btnCreateRoom.SetActive(false);
		            
		            // The difficulties come from the user's league in LobbyResult at the time of
		            // the call, not from the mode.
		            SetActiveDifficulties(BlackSurvival.Model.LeagueExtension.GetDifficulty(LobbyResult.user.league));
		            break;
		        case PlayMode.AI:
		            btnStartDifiicultyLeft.SetActive(false);
		            btnStartDifiicultyRight.SetActive(false);
		            btnStart.SetActive(false);
		            btnCreateRoom.SetActive(true);
		            btnCreateRoom.transform.localPosition	= new Vector2(211,-266);
		            break;
		        default:
		            btnCreateRoom.transform.localPosition	= new Vector2(-94.46f,-266);

		            btnStart.SetActive(true);
		            btnStartDifiicultyLeft.SetActive(false);
		            btnStartDifiicultyRight.SetActive(false);

		            // Room-key modes pair the start button with create-room; the start label
		            // switches between two localized texts to match.
		            if (mode.IsNecessaryRoomKey()) {
		                btnCreateRoom.SetActive(true);
		                labelBtnStart.text = LocalizationDB.Dynamic("입장하기");
		            }
		            else {
			            btnCreateRoom.SetActive(false);
			            labelBtnStart.text = LocalizationDB.Dynamic("바로시작");
		            }

		            // MainSceneController UIEventListener에서 호출할 매개변수를 설정한다.
		            if (!btnStart.GetComponent<ButtonProperty>()) {
		                // The missing component is added, with an error logged, so the write below
		                // always has a component to set.
		                btnStart.AddComponent<ButtonProperty>();
		                ArchLogger.Error("[Lobby_Ready_Duel_StartButton] SetActiveDifficulties : need to attech component = ButtonProperty" );
		            }

		            // OnClickStart casts this back through int to PlayMode to pick its route.
		            btnStart.GetComponent<ButtonProperty>().property = mode;
		            break;
		    }
		}

		public void SetObserverMode(bool isObserverMode)
		{
				this.isObserverMode = isObserverMode;
		}
		
		/// <summary>
		/// 난이도 지원가능여부에 따라 난이도 버튼들의 갯수 표시를 설정한다.
		/// </summary>
		private void SetActiveDifficulties(NormalModeDifficulty[] difficulties) {
		    // One difficulty shows only the right button, carrying difficulties[0]; two show the
		    // left with difficulties[0] and the right with difficulties[1]. A null or empty array,
		    // or more than two entries, leaves both difficulty buttons as they were.
		    if (difficulties == null || difficulties.Length < 1) {
		        ArchLogger.Error("[Lobby_Ready_Duel_StartButton] SetActiveDifficulties :  does not exist difficulties");
				return;
		    }

		    if (difficulties.Length == 1) {
		        btnStartDifiicultyRight.SetActive(true);
		        btnStartDifiicultyLeft.SetActive(false);

		        // MainSceneController UIEventListener에서 호출할 매개변수를 설정한다.
		        if (!btnStartDifiicultyRight.GetComponent<ButtonProperty>()) {
		            btnStartDifiicultyRight.AddComponent<ButtonProperty>();
		            ArchLogger.Error("[Lobby_Ready_Duel_StartButton] SetActiveDifficulties : need to attech component = ButtonProperty" );
		        }
				btnStartDifiicultyRight.GetComponent<ButtonProperty>().property = PlayMode.NORMAL;
				btnStartDifiicultyRight.GetComponent<ButtonProperty>().subProperty = difficulties[0];

		        labelDifficultyTitleRight.text = string.Format(
		            "{0} {1}"
		            , difficulties[0].GetName()
		            , LocalizationDB.Dynamic("시작"));

		        labelDifficultyDescRight.text = difficulties[0].GetLimitedStar();
		    }
		    else if (difficulties.Length == 2) {
		        btnStartDifiicultyRight.SetActive(true);
		        btnStartDifiicultyLeft.SetActive(true);

		        // MainSceneController UIEventListener에서 호출할 매개변수를 설정한다.
		        if (!btnStartDifiicultyLeft.GetComponent<ButtonProperty>()) {
		            btnStartDifiicultyLeft.AddComponent<ButtonProperty>();
		            ArchLogger.Error("[Lobby_Ready_Duel_StartButton] SetActiveDifficulties : need to attech component = ButtonProperty" );
		        }

		        if (!btnStartDifiicultyRight.GetComponent<ButtonProperty>()) {
		            btnStartDifiicultyRight.AddComponent<ButtonProperty>();
		            ArchLogger.Error("[Lobby_Ready_Duel_StartButton] SetActiveDifficulties : need to attech component = ButtonProperty" );
		        }

		        btnStartDifiicultyLeft.GetComponent<ButtonProperty>().property = PlayMode.NORMAL;
		        btnStartDifiicultyLeft.GetComponent<ButtonProperty>().subProperty = difficulties[0];
		        btnStartDifiicultyRight.GetComponent<ButtonProperty>().property = PlayMode.NORMAL;
		        btnStartDifiicultyRight.GetComponent<ButtonProperty>().subProperty = difficulties[1];

		        labelDifficultyTitleLeft.text = LocalizationDB.StringFormat("{0} 시작", difficulties[0].GetName());
		        labelDifficultyDescLeft.text = difficulties[0].GetLimitedStar();

		        labelDifficultyTitleRight.text = LocalizationDB.StringFormat("{0} 시작", difficulties[1].GetName());
		        labelDifficultyDescRight.text = difficulties[1].GetLimitedStar();
		    }
		}

	    /// <summary>
	    /// Loading is hidden as soon as the response arrives. A request error or a time outside
	    /// res.timeRange shows an alert and stops; only an accepted time runs callback, which for
	    /// EnterRankMatching turns loading back on for the matching request.
	    /// </summary>
	    private IEnumerator IsEnterableBetaMode (Action callback) {
	        MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOn ();
		    var req = BattleApi.IsEnterableBetaMode();
			yield return RequestDelegate.requestCoroutine<BattleApi.BattleEnterableResult>(req,
				(err, res) => {
					MonoBehaviourInstance<Lobby_Request_Manager>.inst.LoadingOff ();
					if (err != null) {
					    PopUpControl.inst.Alert(LocalizationDB.Dynamic("언제까지 어깨춤을 추게 할꺼야.."), LocalizationDB.Dynamic("입장 가능한 시간이 아니에요.(ERROR)"));
						return;
					}
					string errorMsg = string.Empty;

					// 입장 가능한 시간
					if (!res.timeRange.IsEnterableTime(out errorMsg))
					{
						PopUpControl.inst.Alert(LocalizationDB.Dynamic("언제까지 어깨춤을 추게 할꺼야.."), errorMsg);
						return;
					}
					

				    //입장가능 시간이 맞다면
					if (callback != null)
					{
						callback.Invoke();	
					}
					
				}
			);
	    }

		/// <summary>
		/// The flag picks exactly one check: true refuses a dead entry character, false refuses an
		/// empty nickname and sends the user to the title scene through the alert's callback. Only
		/// the observer-room path passes false.
		/// </summary>
		private bool CheckEnterableStatus(bool deadCheck)
		{		    
				if (deadCheck)
				{
						if (LobbyResult.GetEnterCharacterStatus() == BlackSurvival.Model.CharacterStatus.DEAD)
						{
								PopUpControl.inst.AlertNoCallback (LocalizationDB.Dynamic("사망 상태인 캐릭터는\\n출전할 수 없습니다."));
								return false;
						}
				}
				else
				{
						if (LobbyResult.user.nickname.Length < 1) {
								PopUpControl.inst.Alert (LocalizationDB.Dynamic("알림")
										, LocalizationDB.Dynamic("닉네임이 정상적으로 생성되지 않았습니다. \n 튜토리얼 1막 1장을 다시 시작합니다.")
										, GlobalData.LoadTitleScene);
								return false;
						}
				}
		    return true;
		}

		private void RemoveRoomKey()
		{
				// Only a non-empty key is reset; a null key stays null.
				if (GlobalData.secretRoomKey != null && GlobalData.secretRoomKey.Length > 0)
				{
						GlobalData.secretRoomKey = string.Empty;
				}
		}

		/// <summary>
		/// A key left empty after stripping, or exactly "0", raises an alert whose callback reopens
		/// the prompt, so the user is asked again. Any other key closes the prompt if it is still
		/// open, is stored globally and goes to JoinPrivateRoom.
		/// </summary>
		public void ValidationRoomKey(string roomKey){
			// 숫자만 처리 (특수문자, 한글 입력방어)
			roomKey	= StringUtil.ExtractNumb(roomKey);

			if(roomKey == null || roomKey.Length < 1){
			    PopUpControl.inst.Alert(
					string.Format("RoomKey : {0}", roomKey),
			        LocalizationDB.Dynamic("최소 1글자 이상의 숫자 코드가 필요합니다."),
			        ShowPopUpInputRoomKey);
			}
			else if(roomKey.Equals("0")){
			    PopUpControl.inst.Alert(
					string.Format("RoomKey : {0}", roomKey),
			        LocalizationDB.Dynamic("방을 찾을 수 없습니다."),
			        ShowPopUpInputRoomKey);
			}
			else{
				if (PopUpControl.inst.IsOpen() && !PopUpControl.inst.IsFading())
					PopUpControl.inst.ClosePopUp ();

				GlobalData.secretRoomKey = roomKey;
				JoinPrivateRoom (roomKey);
			}
		}

		public void ShowPopUpInputRoomKey () {
		    PopUpControl.inst.InputPopup(true, LocalizationDB.Dynamic("입장하실 방 코드를 입력하세요"), "입장", false, () => {
				
		        ValidationRoomKey(PopUpControl.inst.GetInputValue());
		    }, null);
		}

	    /// <summary>
	    /// 매치메이킹 중인지 여부
	    /// </summary>
	    private bool CheckMatching () {
		    // An existing wait room in WAIT status counts as matching in progress: the alert shows
		    // and every caller returns without sending a request.
		    if (Lobby_WaitRoom.Instance != null && Lobby_WaitRoom.Instance.Wait_Room_Status == WaitRoomStatus.WAIT) {
		        PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("이미 매칭이 진행중입니다."));
		        return true;
		    }
		    return false;
	    }

	    /// <summary>
	    /// GetSelectedSupplyProductID also stores the list in LobbyResult, so each request built
	    /// here refreshes that stored selection.
	    /// </summary>
	    private BattleOption GetBattleOption () {
	        List<string> productids	= Lobby_Ready_Duel.Instance.GetSelectedSupplyProductID();

			return BattleOption.createFromProductIds(productids);
	    }

	    private void CreatePrivateRoom (PlayMode playMode, bool useObserver) {
		    if (CheckMatching()) {
			    return;
		    }

			BattleOption option	= GetBattleOption();

			// 관전 모드 사용유무
			option.SetUseObserver(useObserver);

		    GlobalData.IsScenarioMode = false;

		    MonoBehaviourInstance<Lobby_Request_Manager>.Instance.LoadingOn();
		    MonoBehaviourInstance<Lobby_Request_Manager>.Instance.CreatePrivateRoom(option, playMode);
	    }

	    private void JoinPrivateRoom (string roomKey) {
		    if (CheckMatching()) {
			    return;
		    }

		    GlobalData.IsScenarioMode = false;

		    MonoBehaviourInstance<Lobby_Request_Manager>.Instance.LoadingOn();
		    MonoBehaviourInstance<Lobby_Request_Manager>.Instance.JoinPrivateRoom(GetBattleOption(), roomKey);
	    }

	    private void EnterNormalMatching (int difficulty) {
		    if (CheckMatching()) {
			    return;
		    }

		    GlobalData.IsScenarioMode = false;

		    MonoBehaviourInstance<Lobby_Request_Manager>.Instance.LoadingOn();
		    MonoBehaviourInstance<Lobby_Request_Manager>.Instance.EnterNormalMatching(GetBattleOption(), difficulty);
		}

	    private void EnterRankMatching () {
		    if (CheckMatching()) {
			    return;
		    }

		    GlobalData.IsScenarioMode = false;

		    MonoBehaviourInstance<Lobby_Request_Manager>.Instance.LoadingOn();
		    MonoBehaviourInstance<Lobby_Request_Manager>.Instance.EnterRankMatching(GetBattleOption());
		}
		
		/// <summary>
		/// 게임 시작버튼 - 일반, 비밀방 입장, 랭크전 등 처리
		/// </summary>
    public void OnClickStart (GameObject _gameObj) {
        if (!_gameObj.GetComponent<ButtonProperty>()) {
            ArchLogger.Error("[OnClickStart] not attached component : ButtonProperty ");
            return;
        }

        PlayMode property = (PlayMode)(int) _gameObj.GetComponent<ButtonProperty>().property;
        switch (property)
        {
					case PlayMode.NORMAL: {
						if (!CheckEnterableStatus(true)) {
							break;
						}
						selectedNormalMode = (NormalModeDifficulty) (int)_gameObj.GetComponent<ButtonProperty>().subProperty;
						
						// A non-empty message means the character's grade is limited for this
						// difficulty; matching then starts only from the alert's callback,
						// otherwise at once.
						string sublatedMsg = selectedNormalMode.IsSublatedToEnter((int) LobbyResult.enterChar.characterGrade);
						if (!string.IsNullOrEmpty(sublatedMsg)){
							PopUpControl.inst.Alert(
							LocalizationDB.Dynamic("출전 등급제한 안내"),
							sublatedMsg,
							() => {
								EnterNormalMatching((int) selectedNormalMode);
							});
						}else{
							EnterNormalMatching((int) selectedNormalMode);
						}
						break;
					}
					   				
					// Every mode other than NORMAL lands here after the dead-character check:
					// HIDDEN clears any old key and opens the key prompt, any other mode waits for
					// the server's entry-time check before rank matching.
					default:
					{
						if (CheckEnterableStatus(true))
						{
							if (property == PlayMode.HIDDEN)
							{
								RemoveRoomKey();
								ShowPopUpInputRoomKey();
							}
							else
							{
								StartCoroutine(IsEnterableBetaMode(EnterRankMatching));
							}
						}
						break;
					}

        }
    }

    /// <summary>
    /// OnClickCreateRoom grays create-room after an AI room request; enabling the object restores
    /// it.
    /// </summary>
    private void OnEnable () {
		    CreateButtonEnable(true);
    }

		void CreateButtonEnable(bool isEnable)
		{
			if (btnCreateRoom != null)
			{
				if (btnCreateRoom.GetComponent<UISprite>())
					btnCreateRoom.GetComponent<UISprite>().GrayScale(!isEnable);

				if (btnCreateRoom.GetComponent<UIButton>())
					btnCreateRoom.GetComponent<UIButton>().enabled = isEnable;
			}
		}
		
		/// <summary>
		/// 비밀방, 방장관전 방 만들기
		/// </summary>
		public void OnClickCreateRoom () {
				// Does nothing for modes without a room key. AI mode clears the stored key and, if
				// the character is alive and nothing is matching, grays the button and requests an
				// AI room without observer. Other room-key modes offer a choice: the first button
				// creates a hidden room without observer, the second opens the observer warning.
				if (GlobalData.playMode.IsNecessaryRoomKey()) {
						if (GlobalData.playMode == PlayMode.AI) {
				        RemoveRoomKey();

				        if (CheckEnterableStatus(true) && !CheckMatching()) {
				            CreateButtonEnable(false);
				            Lobby_Ready_Duel.Instance.SetSelectedObserver(false);
				            CreatePrivateRoom(PlayMode.AI, false);
				        }
				    } else {
				        PopUpControl.inst.SelectSimpleTwoButtonPopup(ButtonCountType.TWO, LocalizationDB.Dynamic("알림"), LocalizationDB.Dynamic("생성할 방을 선택해주세요."),
				            "도감일반", "방장관전",
				            () => {
				                if (CheckEnterableStatus(true)) {
				                    Lobby_Ready_Duel.Instance.SetSelectedObserver(false);
				                    CreatePrivateRoom(PlayMode.HIDDEN, false);
				                }
				            }, WarningCreateObserverRoom);
				    }
		    }
		}

		public void WarningCreateObserverRoom()
		{
				// Confirming checks only the nickname, not the character's status, then marks
				// observer mode on the ready panel and creates a hidden room with observer use on;
				// declining does nothing.
				PopUpControl.inst.CustomSimplePopup(ButtonCountType.TWO, LocalizationDB.Dynamic("경고"), 
						string.Format("{0}\n\n{1}\n\n{2}\n\n{3}", LocalizationDB.Dynamic("관전모드는 아직 베타 서비스로 실행도중 문제가 발생할수 있어요."),
								LocalizationDB.Dynamic("관전모드는 데이터량이 다소 요구될 수 있어요. 쾌적한 Wifi 사용을 권장해요."),
								LocalizationDB.Dynamic("관전모드는 높은 사양을 요구해요. 저사양 기기에서는 구동이 어려울 수 있어요."),
								LocalizationDB.Dynamic("관전모드는 AI를 초대할 수 없어요!")), 
										"알겠어요!","안 할래요", 
												() => {
														if (CheckEnterableStatus(false)) {

																Lobby_Ready_Duel.Instance.SetSelectedObserver (true);
																CreatePrivateRoom (PlayMode.HIDDEN, true);
														}
												}, null);
		}
}
