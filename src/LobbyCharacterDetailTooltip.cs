/*
 * Tooltip with a title and body whose background height follows the body text; any left click not
 * on the background hides it.
 */
using UnityEngine;

public class LobbyCharacterDetailTooltip : MonoBehaviour {
    public UISprite bg;
    public UILabel theme;
    public UILabel contents;
	private const int DEFAULT_SIZE = 50;
    void Update() {
        if (gameObject.activeSelf && UICamera.selectedObject != bg.gameObject && Input.GetMouseButtonDown(0)) {
            gameObject.SetActive(false);
        }
    }

    public void SetTooltip(string theme, string contents) {
        this.theme.text = theme;
        this.contents.text = contents;
    }

    public void SetActive(bool value) {
        gameObject.SetActive(value);
        // Resizing runs even when hiding.
        if (string.IsNullOrEmpty (contents.text)) 
		{
			bg.SetDimensions (bg.width, DEFAULT_SIZE);
		} 
		else 
		{
			// Base 50 plus body height plus 24 padding; 40 pixels of text gives 114.
			bg.SetDimensions (bg.width, DEFAULT_SIZE + (int)contents.localSize.y + 24);
		}
    }

    public bool ActiveSelf() {
        return gameObject.activeSelf;
    }
}
