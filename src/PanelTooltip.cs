/// <summary>
/// Tooltip panel; the scripts name only its arrow sides (TooltipArrowDirectionExtension).
/// </summary>
public class PanelTooltip
{
	public enum ArrowDirection
	{
		TOP,
		BOTTOM,
		LEFT,
		RIGHT,
		BOTTOM_LEFT,
	}
}
