/// <summary>
/// The in-game item book (under "select/Dictionary"), whose search pages are targetSelectList.
/// The keys move its cursor while IngameState.NAVIGATOR is current.
/// </summary>
public class Ingame_TreeNavigator : MonoBehaviourInstance<Ingame_TreeNavigator>
{
	public TargetSelectList targetSelectList;
}
