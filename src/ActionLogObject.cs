/*
 * Shows one action log entry on a label, as either plain text or a name with a sprite. Init must
 * run before either setter, since both use the components it binds.
 */
using UnityEngine;

public class ActionLogObject : MonoBehaviour
{
    UILabel message;
    UILabel macro;
    UISprite emoji;

    public ActionLogObject()
    {
    }

    public void Init()
    {
        message = gameObject.GetComponent<UILabel>();
        macro = GameUtil.Bind<UILabel>(gameObject.transform, "Macro");
        emoji = GameUtil.Bind<UISprite>(gameObject.transform, "Macro/Sprite");
    }

    public void SetLog(string message)
    {
        macro.gameObject.SetActive(false);
        this.message.text = message; 
    }

    public void SetEmojiLog(string name, string spriteName)
    {
        macro.gameObject.SetActive(true);
        // Clears the plain text so an earlier message doesn't show beside the name and sprite.
        message.text = string.Empty;
        macro.text = name;
        emoji.spriteName = spriteName;
    }
}
