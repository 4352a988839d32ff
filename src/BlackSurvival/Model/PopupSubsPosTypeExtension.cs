/*
 * Maps each popup sub-position type to a fixed local offset vector used to place part of a popup.
 * CENTER and any unlisted type give Vector3.zero.
 */
using UnityEngine;

namespace BlackSurvival.Model
{
    public static class PopupSubsPosTypeExtension
    {
        public static Vector3 GetPostion(this PopupSubPosType type)
        {
            switch (type)
            {   
				case PopupSubPosType.UP:			return new Vector3(0f, 50f, 0f);
				case PopupSubPosType.CENTER:		return Vector3.zero;
				case PopupSubPosType.DOWN:			return new Vector3(0f, -48f, 0f);
				case PopupSubPosType.CENTERLEFT:	return new Vector3(134f, 23f, 0f);
                case PopupSubPosType.MAIL: return new Vector3(38f, -78f, 0f);
                case PopupSubPosType.DEEPDOWN:      return new Vector3(0f, -90f, 0f);
            }

            // Reached by any type that has no case above.
            return Vector3.zero;
        }
    }
}
