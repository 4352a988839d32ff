using BlackSurvival.Model;

/// <summary>
/// A grade of the game table: the enhance experience that fills it.
/// </summary>
public class CharacterGradeData
{
	public CharacterGrade grade;
	public int maxExp;
}
