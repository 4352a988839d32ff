using BlackSurvival.Model;

/// <summary>
/// Who a battle action meets: a monster (monsterClass, monsterInfo) or another player (enemyInfo).
/// </summary>
public class BattleUserInfo
{
	public string nickname;
	public bool isMonster;
	public int monsterClass;
	public MonsterInfomation monsterInfo;
	public EnemyInfomation enemyInfo;
}
