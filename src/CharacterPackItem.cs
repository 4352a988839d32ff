using UnityEngine;

/// <summary>
/// One character inside the character pack: portrait and the grade it comes with.
/// </summary>
public class CharacterPackItem : MonoBehaviour
{
	public UITexture texProfile;
	public UILabel lbGrade;

	public void init(Texture profile, int characterGrade)
	{
		texProfile.mainTexture = profile;
		lbGrade.text = LocalizationDB.StringFormat("별등급", characterGrade);
	}
}
