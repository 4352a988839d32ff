/// <summary>
/// Second part of a text table path (LocalizationControl).
/// </summary>
public enum eTextPath_02
{
	Bearpoint,
	Char_Guide,
	Character,
	Common,
	Mail_Sender_Letter,
	Mail_Title,
	Nick_Point,
	Recovery_PopUp,
	Setting,
	Shop_Item_Desc,
	Shop_Item_Name,
	Shop_Item_PopUp_Desc,
	Shop_Jewel,
	Skill_Desc,
}
