/*
 * Sets up a popup's text input field to match the loaded scene. Awake caches the components and
 * loads two atlases, taking the lobby or in-game one by scene. Init then applies the keyboard type
 * and picks the atlas, sprite, size and background for the scene, so Awake must run first.
 * SetCallback routes the field's submit event to the caller's delegate.
 */
using UnityEngine;
using BlackSurvival.Model;

public class Popup_Input : MonoBehaviour
{
    UIInput input;
    UILabel input_label;
    UIAtlas titleAtlas;
    UIAtlas ingameAtlas;
    GameObject onlyImageObj;
    UISprite input_sprite;

    /// <summary>
    /// Sizes are in pixels: the smaller one serves the title and lobby scenes, the larger one every
    /// other scene.
    /// </summary>
    readonly Vector2 lobby_size = new Vector2(354f, 46f);
    readonly Vector2 ingame_size = new Vector2(440f, 80f);

    void Awake()
    {
        input = GetComponent<UIInput>();
        input_label = GetComponent<UILabel>();
        input_sprite = GameUtil.Bind<UISprite>(transform, "Bg_Sub");
        onlyImageObj = transform.Find("Bg").gameObject;
        titleAtlas = Resources.Load("Atlas/Title", typeof(UIAtlas)) as UIAtlas;

        if (GlobalData.IsLoadedScene(SceneName.Lobby))
        {
            ingameAtlas = Resources.Load("Atlas/LobbyUI", typeof(UIAtlas)) as UIAtlas;
        }
        else
        {
            ingameAtlas = Resources.Load("Atlas/IngameUI_1st", typeof(UIAtlas)) as UIAtlas;
        }
    }

    public void Init(PopupInputInfo input)
    {
        this.input.keyboardType = input.KeyboardType;

        // In the title scene Awake stored the in-game atlas in ingameAtlas, because that scene is
        // not the lobby, so this branch uses the title atlas instead.
        if (GlobalData.IsLoadedScene(SceneName.Title))
        {
            input_sprite.atlas = titleAtlas;
            input_sprite.spriteName = "Text_Box";
            input_sprite.SetDimensions((int)lobby_size.x, (int)lobby_size.y);
            input_label.SetDimensions((int)lobby_size.x, (int)lobby_size.y);
            gameObject.AddComponent<BoxCollider>();
        }
        else if (GlobalData.IsLoadedScene(SceneName.Lobby))
        {
            input_sprite.SetDimensions((int)lobby_size.x, (int)lobby_size.y);
            input_label.SetDimensions((int)lobby_size.x, (int)lobby_size.y);
            input_sprite.atlas = ingameAtlas;
            input_sprite.spriteName ="Text_Box";
            // The lobby hides the Bg object and the in-game branch shows it; the title branch
            // leaves it as it is.
            onlyImageObj.SetActive(false);
        }
        else
        {
            input_sprite.SetDimensions((int)ingame_size.x, (int)ingame_size.y);
            input_label.SetDimensions((int)ingame_size.x, (int)ingame_size.y);
            input_sprite.atlas = ingameAtlas;
            input_sprite.spriteName = "Ingame_Common_Frame";
            onlyImageObj.SetActive(true);
        }
    }

    public void SetCallback(EventDelegate callback)
    {
        // EventDelegate.Set replaces any submit handlers already in the list instead of adding
        // another one.
        EventDelegate.Set(input.onSubmit, callback);
    }
}
