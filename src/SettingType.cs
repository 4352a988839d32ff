using UnityEngine;

/// <summary>
/// 셋팅 타입
/// </summary>
public enum SettingType
{
	/// <summary>
	/// NONE takes 0, so SET_ENTER_CHAR is 1 and INIT_USER_DATA is 7.
	/// </summary>
	NONE,
	SET_ENTER_CHAR	,    	//입장캐릭터 설정
	BGM			    ,    	//BGM 배경음악
	FX			    ,   	//FX 사운드효과
	SPEECH_WILL		,    	//캐릭터 기본 대사
	SPEECH_BATTLE	,    	//캐릭터 전투 대사
	LANGUAGE		,    	//언어 설정
	INIT_USER_DATA	,    	//유저 데이터 초기화
}
