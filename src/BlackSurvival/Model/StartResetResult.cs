/*
 * Two public floats, incrPerTime and needTime, plus a private FieldCharacter field.
 */
namespace BlackSurvival.Model
{
	public class StartResetResult
	{
		public float incrPerTime;
		public float needTime;
		private FieldCharacter me;
	}
}
