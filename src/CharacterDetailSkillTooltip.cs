using UnityEngine;

/// <summary>
/// Skill tooltip of the character detail: the name and description of the first or second skill.
/// </summary>
public class CharacterDetailSkillTooltip : MonoBehaviour
{
	public UILabel theme;
	public UILabel contents;

	/// <summary>
	/// Any press closes the tooltip, as it does the skin tooltip.
	/// </summary>
	void Update()
	{
		if (gameObject.activeSelf && Input.GetMouseButtonDown(0))
		{
			SetActive(false);
		}
	}

	public void Show(SkillDataBase skill, int skillNumber)
	{
		theme.text = skill.GetName();
		contents.text = skill.GetDesc();
		SetActive(true);
	}

	public void SetActive(bool value)
	{
		gameObject.SetActive(value);
	}
}
