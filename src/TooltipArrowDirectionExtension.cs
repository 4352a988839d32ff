/*
 * Maps a tooltip arrow direction to a fixed 2D offset and to an UpDownEffect direction, so both
 * values come from the same enum value.
 */
using UnityEngine;

public static class TooltipArrowDirectionExtension
{
    /// <summary>
    /// LEFT and RIGHT mirror each other on x and share the same y; for example, RIGHT gives (179.5,
    /// -106.4).
    /// </summary>
    public static Vector2 GetPosition(this PanelTooltip.ArrowDirection arrow)
    {
        switch (arrow)
        {
            case PanelTooltip.ArrowDirection.BOTTOM:
                return new Vector2(0f, -150f);
            case PanelTooltip.ArrowDirection.TOP:
                return new Vector2(0f, -65f);
            case PanelTooltip.ArrowDirection.LEFT:
                return new Vector2(-179.5f, -106.4f);
            case PanelTooltip.ArrowDirection.RIGHT:
                return new Vector2(179.5f, -106.4f);
            case PanelTooltip.ArrowDirection.BOTTOM_LEFT:
                return new Vector2(-139.2f, -150.7f);
            // Any arrow value not listed above yields a zero offset.
            default:
                return Vector2.zero;
        }
   }

   public static UpDownEffect.Direction GetDirection(this PanelTooltip.ArrowDirection arrow)
   {
       switch (arrow)
       {
           case PanelTooltip.ArrowDirection.BOTTOM:
           // BOTTOM_LEFT falls through to DOWN, so it returns the same direction as BOTTOM.
           case PanelTooltip.ArrowDirection.BOTTOM_LEFT:
               return UpDownEffect.Direction.DOWN;
           case PanelTooltip.ArrowDirection.TOP:
               return UpDownEffect.Direction.UP;
           case PanelTooltip.ArrowDirection.LEFT:
               return UpDownEffect.Direction.LEFT;
           case PanelTooltip.ArrowDirection.RIGHT:
               return UpDownEffect.Direction.RIGHT;
           // Unlisted values map to NONE, which pairs with the zero offset that GetPosition
           // returns for them.
           default:
               return UpDownEffect.Direction.NONE;
       }
   }
}
