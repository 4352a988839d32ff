using UnityEngine;

/// <summary>
/// Base of the lobby's old-generation panels that LayerControl stacks. The two flags are set per
/// panel in the scene: whether the backdrop shows behind the panel, and whether it slides in/out.
/// </summary>
public class Lobby_Panel_Parent : MonoBehaviour
{
	public bool isBackShadeOn = true;
	public bool isNeedAppearAni = true;
}
