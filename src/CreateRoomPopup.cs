/*
 * Builds a room-creation popup on top of the shared PopupBuilder. The constructor sets the base
 * buttons and a null substance. Show runs the base Show first, then adds the create-room controls
 * under the content parent's parent.
 */
using UnityEngine;
using BlackSurvival.Model;

public class CreateRoomPopup : PopupBuilder
{
    public CreateRoomPopup(ButtonCountType buttonCount, string title, string confirm, string cancel)
    : base(buttonCount, title, confirm, cancel)
    {
        popup.SetButton(base.GetButtons(string.Empty, string.Empty));
        popup.SetSubstance(null);
    }

    public override void Show(Transform content_parent, Transform button_parent, Transform image_parent, bool isException = false)
    {
        base.Show(content_parent, button_parent, image_parent, isException);
        popup.AddCreateRoomSet(content_parent.parent);
    }
}
