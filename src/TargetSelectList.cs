/// <summary>
/// The item book's search result pages (Ingame_TreeNavigator): the page shown, turned by the
/// cursor leaving the grid's edge.
/// </summary>
public class TargetSelectList : UnityEngine.MonoBehaviour
{
	public UILabel pageLabel;

	private int page = 0;

	public void SearchBeforePage()
	{
		if (page > 0)
			page--;
		pageLabel.text = (page + 1).ToString();
	}

	public void SearchNextPage()
	{
		page++;
		pageLabel.text = (page + 1).ToString();
	}
}
