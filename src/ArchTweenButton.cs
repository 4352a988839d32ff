using UnityEngine;

/// <summary>
/// A button that tweens its sprite when pressed; color is the tint the tween starts from and
/// returns to.
/// </summary>
public class ArchTweenButton : MonoBehaviour
{
	public Color color = Color.white;
}
