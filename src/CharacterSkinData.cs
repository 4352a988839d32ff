using UnityEngine;

/// <summary>
/// A skin of the game table: its class, whether it has a Live2D picture, and the part of its
/// picture shown on a lobby card (x, y, width, height in 0..1).
/// </summary>
public class CharacterSkinData
{
	public int characterSkinType;
	public int characterClass;
	public bool live2D;
	public float[] cardRect = { 0f, 0f, 1f, 1f };

	public Rect GetCardRect()
	{
		return new Rect(cardRect[0], cardRect[1], cardRect[2], cardRect[3]);
	}
}
