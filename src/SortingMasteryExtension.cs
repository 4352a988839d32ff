using BlackSurvival.Model;

/// <summary>
/// The character list's mastery filter buttons are named by number: 0 shows all, the others the
/// WeaponType of that number.
/// </summary>
public static class SortingMasteryExtension
{
	public static WeaponType GetSortingMastery(this int masteryNum)
	{
		return (WeaponType)masteryNum;
	}
}
