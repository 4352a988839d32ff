/*
 * Pairs a FieldCharacter with a SkillStatus in plain public fields.
 */
namespace BlackSurvival.Model
{
	public class FinishSkillDuration
	{
		public FieldCharacter me;
		public SkillStatus skillStatus;
	}
}
