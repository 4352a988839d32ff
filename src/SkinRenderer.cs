using UnityEngine;

/// <summary>
/// Shows a skin's full picture on the character detail, grey for a dead character. A skin with
/// Live2D would play its model; here the picture stands for it.
/// </summary>
public class SkinRenderer : MonoBehaviour
{
	public void SetSkin(int skinType, bool live2D)
	{
		GetComponent<UITexture>().mainTexture = GameDB.character.GetSkinTexture(skinType);
	}

	public void ClearSkin()
	{
		GetComponent<UITexture>().mainTexture = null;
	}

	public void GrayScale(bool isGray)
	{
		GetComponent<UITexture>().GrayScale(isGray);
	}

	public bool IsGrayScale()
	{
		return GetComponent<UITexture>().IsGrayScale();
	}
}
