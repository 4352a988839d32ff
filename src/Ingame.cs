using System.Collections.Generic;
using BlackSurvival.Model;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// The Ingame scene's root. It creates what the scene holds (loading screen, action log, door,
/// result, the panels the keys drive) and shows the battle that the in-game socket reports:
/// loading progress, action log lines, enemies met, the result. The result's button goes back to
/// the lobby.
/// </summary>
public class Ingame : MonoBehaviour
{
	public class GameInfo
	{
		public PlayMode PlayMode;
		public bool IsEndGame;
	}

	public class PlayerInfo
	{
		public string GetMyNickname()
		{
			return LobbyResult.user.nickname;
		}
	}

	/// <summary>
	/// The character an observer watches.
	/// </summary>
	public class ObserverInfo
	{
		public Character fieldCharacter;
	}

	private const int MAX_ACTION_LOG = 5;

	private static Ingame instance;

	/// <summary>
	/// The scene's root; null outside the Ingame and Observer scenes.
	/// </summary>
	public static Ingame inst
	{
		get { return instance; }
	}

	public GameInfo game = new GameInfo();
	public PlayerInfo player = new PlayerInfo();
	public ObserverInfo observer = new ObserverInfo();

	private UILabel loadingProgress;
	private Transform actionLog;
	private readonly List<ActionLogObject> actionLogs = new List<ActionLogObject>();

	/// <summary>
	/// Called before the Ingame scene is loaded for a scenario (the single-player experiment).
	/// </summary>
	public static void InitScenario()
	{
		GlobalData.IsScenarioMode = true;
	}

	protected virtual void Awake()
	{
		instance = this;
		game.PlayMode = GlobalData.IsScenarioMode ? PlayMode.SCENARIO : GlobalData.playMode;

		GameUtil.Bind<PoolObjManager>(transform, "PoolObjManager");
		DoorAnimationManager.inst = GameUtil.Bind<DoorAnimationManager>(transform, "Door");
		GameUtil.Bind<IngameLoading>(transform, "IngameLoading");
		loadingProgress = GameUtil.Bind<UILabel>(IngameLoading.inst.backShade.transform, "Progress");
		actionLog = transform.Find("ActionLog");
		GameUtil.Bind<Ingame_Result>(transform, "Ingame_Result");
		CreatePanels();
	}

	/// <summary>
	/// The player's panels, each with the cursor the keys move while it is open.
	/// </summary>
	protected virtual void CreatePanels()
	{
		GameUtil.Bind<Ingame_Stance>(transform, "Ingame_Stance");
		GameUtil.Bind<Ingame_Rest>(transform, "Ingame_Rest");
		GameUtil.Bind<Ingame_RememberBox>(transform, "Ingame_RememberBox");
		GameUtil.Bind<Ingame_TreeNavigator>(transform, "Ingame_TreeNavigator");
		Ingame_StateMachine stateMachine = GameUtil.Bind<Ingame_StateMachine>(transform, "Ingame_StateMachine");
		stateMachine.Init();

		SetButton("Hud/Btn_Stance", () => Ingame_Stance.inst.open());
		SetButton("Hud/Btn_Rest", () => Ingame_Rest.inst.open());
		SetButton("Hud/Btn_RememberBox", () => Ingame_RememberBox.inst.open());
		SetButton("Hud/Btn_Navigator", () => stateMachine.SetCurrentState(IngameState.NAVIGATOR));
	}

	private void SetButton(string path, EventDelegate.Callback onClick)
	{
		EventDelegate.Set(GameUtil.Bind<UIButton>(transform, path).onClick, onClick);
	}

	void Start()
	{
		IngameLoading.inst.open();
		OnLoadingProgress(0);
		DoorAnimationManager.inst.PlayEnd();
		RequestDelegate.request<BattleApi.BattleEventsResult>(BattleApi.Events(), OnBattleEvents);
	}

	/// <summary>
	/// Plays the battle's events on the in-game clock (IngameProgress), each at its second; the
	/// clock is removed after the last one.
	/// </summary>
	private void OnBattleEvents(RequestDelegateError error, BattleApi.BattleEventsResult battle)
	{
		if (battle == null)
		{
			ArchLogger.Error("[Ingame] no battle: {0}", error != null ? error.message : string.Empty);
			return;
		}

		observer.fieldCharacter = battle.fieldCharacter;
		Queue<BattleApi.BattleEvent> events = new Queue<BattleApi.BattleEvent>(battle.events);
		float time = 0f;
		IngameProgress progress = IngameProgress.Instance;
		progress.UpdateObservers += tick =>
		{
			time += tick;
			while (events.Count > 0 && events.Peek().at <= time)
			{
				OnBattleEvent(events.Dequeue());
			}
			if (events.Count == 0)
			{
				progress.Destroy();
			}
		};
	}

	private void OnBattleEvent(BattleApi.BattleEvent e)
	{
		switch (e.name)
		{
			case "loading": OnLoadingProgress(e.percent); break;
			case "log": OnActionLog(new AllLogInfo(e.type, e.text, e.emoji ?? string.Empty)); break;
			case "meet": OnMeetEnemy(e.enemy); break;
			case "leave": OnLeaveEnemy(); break;
			case "trap": OnTrap(e.damage); break;
			case "kill": OnKill(e.count, e.isMonster); break;
			case "result": OnBattleResult(e.isWin, e.result); break;
		}
	}

	public void OnLoadingProgress(int percent)
	{
		loadingProgress.text = string.Format("{0}%", percent);
		if (percent >= 100)
		{
			IngameLoading.inst.close();
		}
	}

	/// <summary>
	/// Adds a line at the bottom of the action log; past MAX_ACTION_LOG lines the oldest goes back
	/// to its pool.
	/// </summary>
	public void OnActionLog(AllLogInfo info)
	{
		Transform row = PoolManager.Pools["PoolActionLog"].Spawn("ActionLog");
		row.SetParent(actionLog);
		ActionLogObject log = row.GetComponent<ActionLogObject>();
		log.Init();
		if (string.IsNullOrEmpty(info.emoji))
		{
			log.SetLog(info.Text);
		}
		else
		{
			log.SetEmojiLog(info.Text, info.emoji);
		}

		actionLogs.Add(log);
		if (actionLogs.Count > MAX_ACTION_LOG)
		{
			PoolObjManager.inst.DespawnActionLog(actionLogs[0].transform);
			actionLogs.RemoveAt(0);
		}
	}

	public virtual void OnMeetEnemy(BattleUserInfo info)
	{
	}

	public virtual void OnLeaveEnemy()
	{
	}

	public virtual void OnTrap(int damage)
	{
	}

	public virtual void OnKill(int count, bool isMonster)
	{
	}

	/// <summary>
	/// The battle is over: only the panels open after the end may open now, and the result shows.
	/// </summary>
	public void OnBattleResult(bool isWin, BattleResult result)
	{
		game.IsEndGame = true;
		GlobalData.isGameWin = isWin;
		Ingame_Result.inst.Show(GlobalData.IsScenarioMode, isWin, result);
	}
}
