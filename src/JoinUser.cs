/*
 * Holds one waiting-room participant slot's widgets, found once under a parent Transform, and
 * pushes nickname, grade, league, season border, portrait and specialty icon into them. The
 * widgets are shared references, but because this is a struct the stored grade is copied by value.
 * Setting Join_User_Grade on a copy therefore updates the shared grade children but leaves the
 * original's getter unchanged.
 */
using UnityEngine;
using BlackSurvival.Model;

public struct JoinUser
{
	#region Fields

	/// <summary>
	/// 이름에 사용될 스프라이트의 기본 이름
	/// </summary>
	private const string spriteName_NameFrame        = "Lobby_Loading_Box_nametag";

	/// <summary>
	/// 프로필 프레임으로 사용될 스프라이트의 기본 이름
	/// </summary>
	private const string spriteName_ProfileFrame     = "Lobby_SelectChar_Btn_pola";

	#endregion

	#region Variable

	Transform transParent;

	UITexture texCharProfile;
	UILabel   lbJoinUserNickName;
	Transform transSelectChar_Grade;

	CharacterGrade    eSelectCharGrade;

	UISprite sprJoinUserLeagueIcon;
	UISprite sprJoinUserLeagueLevel;

	UISprite sprJoinUserNameFrame;
	UISprite sprJoinUserProfileFrame;
	UISprite potentialIcon;

	#endregion

	#region Constructor

	/// <summary>
	/// Each FindChild result is used directly, so a missing child path makes the chained
	/// GetComponent call throw. eSelectCharGrade is assigned before Init because a struct
	/// constructor must assign every field before it calls an instance method.
	/// </summary>
	public JoinUser(Transform _Obj_Parent)
	{
		transParent       = _Obj_Parent;

		texCharProfile         = _Obj_Parent.FindChild ("Spr_WaitRoom_JoinUser_Char_Profile").GetComponent<UITexture>();
		lbJoinUserNickName     = _Obj_Parent.FindChild ("Label_WaitRoom_JoinUser_Name").GetComponent<UILabel>();

		transSelectChar_Grade  = _Obj_Parent.FindChild ("Obj_WaitRoom_JoinUser_Grade");

		sprJoinUserLeagueIcon  = _Obj_Parent.FindChild ("Icon_WaitRoom_JoinUser_Char_League")
			.GetComponent<UISprite>();
		sprJoinUserLeagueLevel = _Obj_Parent.FindChild ("Icon_WaitRoom_JoinUser_Char_League/Icon_WaitRoom_JoinUser_Char_League_Numb")
			.GetComponent<UISprite>();

		sprJoinUserNameFrame = _Obj_Parent.FindChild ("Bg_WaitRoom_JoinUser_Name").GetComponent<UISprite>();
		sprJoinUserProfileFrame = _Obj_Parent.FindChild ("Spr_WaitRoom_JoinUser_Frame").GetComponent<UISprite>();
		potentialIcon = _Obj_Parent.Bind<UISprite>( "PotentialIcon" );
		eSelectCharGrade      = CharacterGrade.NONE;

		Init();
	}

	#endregion

	#region Public

	public void Init()
	{
		Join_User_Grade    = CharacterGrade.NONE;
	}

	#endregion

	#region Properties

	public Transform Select_Char_Trans { get { return transParent; } }

	public string Join_User_NickName
	{
		get
		{
			return lbJoinUserNickName.text;
		}

		set
		{
			lbJoinUserNickName.text = value;
		}
	}

	public CharacterGrade Join_User_Grade
	{
		get { return eSelectCharGrade; }
		set
		{
			eSelectCharGrade = value;
			// Activates the children whose index is below the grade's numeric value and hides the
			// rest: a value of 3 over five children shows children 0–2 and hides 3–4.
			for (byte i         = 0; i < transSelectChar_Grade.transform.childCount; i++)
			{
				if ( i < (byte)eSelectCharGrade )
					transSelectChar_Grade.GetChild(i).gameObject.SetActive(true);
				else
					transSelectChar_Grade.GetChild(i).gameObject.SetActive(false);
			}
		}
	}

	#endregion

	#region Method

	public void SetSeasonReward( int leagueBorder )
	{
		// Borders 0 and 1 use both base sprite names, 2 suffixes only the profile frame, giving
		// Lobby_SelectChar_Btn_pola_2, and 3–5 suffix both frames. Any other value keeps the
		// current sprites but still resizes them below.
		switch (leagueBorder)
		{
			case 0:
			case 1:
				sprJoinUserNameFrame.spriteName = spriteName_NameFrame;
				sprJoinUserProfileFrame.spriteName = spriteName_ProfileFrame;
				break;
			case 2:
				sprJoinUserNameFrame.spriteName = spriteName_NameFrame;
				sprJoinUserProfileFrame.spriteName = string.Format( "{0}_{1}",
					spriteName_ProfileFrame, leagueBorder );
				break;
			case 3:
			case 4:
			case 5:
				sprJoinUserNameFrame.spriteName = string.Format( "{0}_{1}",
					spriteName_NameFrame, leagueBorder );
				sprJoinUserProfileFrame.spriteName = string.Format( "{0}_{1}",
					spriteName_ProfileFrame, leagueBorder );
				break;
		}

		sprJoinUserNameFrame.MakePixelPerfect();
		// The name frame takes its sprite's native size, while the profile frame is forced to
		// 178×230 whichever sprite was chosen.
		sprJoinUserProfileFrame.SetDimensions( 178, 230 );
	}

	public void SetSelectCharImage( Texture2D texture )
	{
		texCharProfile.mainTexture = texture;
	}

	public void SetPotentialIcon( int potentialSkillId )
	{
		// 0 falls back to Specialty.BREAD_FIND.
		if ( potentialSkillId == 0 ) potentialSkillId = (int)Specialty.BREAD_FIND;
		potentialIcon.spriteName = GameDB.specialty.Find( (Specialty) potentialSkillId ).GetIconSprite();
	}

	public void SetJoinUserLeague(League _league)
	{
		LeagueData leagueInform = GameDB.league.Find(_league);

		// The league row is looked up before this check, so NONE hides the level mark and never
		// reads that row, while the icon below is set for every league.
		if (_league == League.NONE)
		{
			sprJoinUserLeagueLevel.gameObject.SetActive(false);
		}
		else
		{
			sprJoinUserLeagueLevel.spriteName = leagueInform.LevelMarkSprite;
			sprJoinUserLeagueLevel.gameObject.SetActive(true);
		}

		sprJoinUserLeagueIcon.spriteName = _league.GetIconName();
	}

	#endregion
}
