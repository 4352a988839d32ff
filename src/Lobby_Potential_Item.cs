using UnityEngine;
using BlackSurvival.Model;

/// <summary>
/// One potential skill in the shop's potential list: locked until the user has it, and marked
/// while it is the one in use.
/// </summary>
public class Lobby_Potential_Item : MonoBehaviour
{
	public UISprite sprIcon;
	public UILabel lbName;
	public UILabel lbPrice;
	public GameObject objLock;
	public GameObject objSelected;

	ProductConfigPotentialSkill product;

	public void Init(ProductConfigPotentialSkill product)
	{
		this.product = product;
		SpecialtyData specialty = GameDB.specialty.Find((Specialty)product.skillId);
		sprIcon.spriteName = specialty.GetIconSprite();
		lbName.text = specialty.GetName();
		lbPrice.text = ((int)product.originalPrice).ToString();
		objLock.SetActive(true);
		objSelected.SetActive(false);
	}

	/// <summary>
	/// The user has this skill.
	/// </summary>
	public void Set(UserPotentialSkill skill)
	{
		objLock.SetActive(false);
	}

	public void Select()
	{
		objSelected.SetActive(true);
	}

	/// <summary>
	/// Puts this skill in use in place of the user's current one.
	/// </summary>
	public void RequestChance(int skillId)
	{
		Lobby_Request_Manager.inst.LoadingOn();
		RequestDelegate.request<UserApi.ModifyResult>(UserApi.activatePotentialSkill(LobbyResult.user.userNum, skillId), (err, res) =>
		{
			Lobby_Request_Manager.inst.LoadingOff();
			if (err != null)
			{
				ArchLogger.Error(err.message);
				return;
			}

			LobbyResult.user.activatedPotentialSkillId = skillId;
			Select();
		});
	}
}
