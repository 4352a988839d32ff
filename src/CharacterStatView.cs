using BlackSurvival.Model;
using UnityEngine;

/// <summary>
/// The ability page of the character detail: the character's stats at a grade.
/// </summary>
public class CharacterStatView : MonoBehaviour
{
	public void SetCharacterData(CharacterClassData characterClassData, CharacterGrade characterGrade)
	{
		CharacterStat stat = characterClassData.GetSelectLevelAbilityData((int)characterGrade);
		Label("Name").text = characterClassData.Name;
		Label("Grade").text = ((int)characterGrade).ToString();
		Label("Offence").text = stat.offence.ToString();
		Label("Defence").text = stat.defence.ToString();
		Label("Health").text = stat.health.ToString();
		Label("Stamina").text = stat.stamina.ToString();
	}

	private UILabel Label(string path)
	{
		return GameUtil.Bind<UILabel>(transform, path);
	}
}
