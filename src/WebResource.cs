/// <summary>
/// An image the game downloads from the CDN, grouped by resourceKey (WebResourceDB);
/// require marks it as needed by the user's goods.
/// </summary>
public class WebResource
{
	public string resourceKey;
	public string img;
	public int version;
	public bool require;
}
