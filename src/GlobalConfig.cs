/// <summary>
/// Fixed game settings.
/// </summary>
public static class GlobalConfig
{
	/// <summary>
	/// Enhance experience that fills each grade, by grade - 1; the grade table's maxExp.
	/// </summary>
	public static float[] arrMaxFitness
	{
		get { return GameDB.character.GetMaxExps(); }
	}
}
