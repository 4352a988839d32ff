/*
 * Renders one mail row and handles its clicks. Init clears the previous click handler and cached
 * product data, then fills the new-mail icon, type icon, relative create and expire times and
 * title, and binds the button by mail type. Notice mails register themselves as the selected mail
 * and open a notice popup. Reward mails open a reward popup and, on confirm, call ReadAndReward
 * and then PopupReceivedReward. For product attachments, PopupReceivedReward depends on the
 * product metadata fields that ProductMailPopup stored earlier for this same item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BlackSurvival.Model;
using DG.Tweening;
public class Lobby_Mail_Item : MonoBehaviour
{
	const string LETTER_IDENTIFIER = "BP001";

	public GameObject				newIcon;
	public GameObject				button;
	public UILabel					button_label;
	public UILabel					mailType_label;
	public UISprite					mailType_sprite;
	public UILabel					createTimeType_label;
	public UILabel					mailTitle_label;
	public UILabel					expiredTime_label;

	
	Mail							mail;
	ProductConfigCharacter			characterMeta;
	ProductConfigCharacterSkin		skinMeta;
	ProductConfigPotentialSkill		potentialMeta;
	ProductConfigData				productMeta;

	string 							mailTitle = string.Empty;
	string 							mailContent = string.Empty;
	// Init : mail의 데이터에 따라서 초기화
	public void Init(Mail mail)
	{
		gameObject.SetActive(true);

		// Rows are reused as the list scrolls, and SetButton adds its handler with +=, so without
		// this reset each Init would stack another handler.
		UIEventListener.Get(button).onClick = null;

		this.mail = mail;

		// Cleared so a previous mail's product cannot reach PopupReceivedReward; productMeta stays
		// null unless ProductMailPopup sets it.
		characterMeta = null;
		skinMeta = null;
		potentialMeta = null;
		productMeta = null;

		SetStatus();
		SetType();
		SetCreateTimeText();
		SetExpiredTimeText();
		SetContents();
		SetButton();
	}

	public long GetItemNum()
	{
		return mail.mailNum;
	}

	void SetStatus()
	{
		if (mail.status == BlackSurvival.Model.MailStatus.READ)
		{
			newIcon.SetActive(false);
		}
		else
		{
			newIcon.SetActive(true);
		}
	}
	void SetType()
	{
		if (mail.type == MailType.NONE)
		{
			ArchLogger.Log("[Lobby_Mail_Item] type is none");
			return;
		}

		mail.SetMailNoticeType();
		mailType_label.text = mail.type.GetMailTypeLabel();

		if (mail.attachment == null)
		{
			ArchLogger.Log("[Lobby_Mail_Item] attachment is null");
			mailType_sprite.atlas = Resources.Load("Atlas/LobbyUI_2nd", typeof(UIAtlas)) as UIAtlas;
			mailType_sprite.spriteName = "Common_Mail_Icon_01";
			
			
			return;
		}

		// GEM and BEARPOINT use the Common atlas, GOLD uses LobbyUI_2nd, and every other goods
		// type falls back to Common.
		if (mail.attachment.goodsType == GoodsType.GEM || (mail.attachment.goodsType == BlackSurvival.Model.GoodsType.BEARPOINT))
		{
			mailType_sprite.atlas = Resources.Load("Atlas/Common", typeof(UIAtlas)) as UIAtlas;
			
		}
		else if (mail.attachment.goodsType == GoodsType.GOLD)
		{
			mailType_sprite.atlas = Resources.Load("Atlas/LobbyUI_2nd", typeof(UIAtlas)) as UIAtlas;
		}
		else
		{
			mailType_sprite.atlas = Resources.Load("Atlas/Common", typeof(UIAtlas)) as UIAtlas;
		}

		mailType_sprite.spriteName = mail.attachment.goodsType.GetMailSpriteName();

		// Non-reward mails keep the atlas picked above but always show the generic mail icon.
		if (mail.type != MailType.REWARD)
		{
			mailType_sprite.spriteName = "Common_Mail_Icon_01";
		}


	}
	void SetCreateTimeText()
	{
		DateTime createTime = mail.createDtm;

		// A createDtm in the future gives a negative span, which falls through to the Soon branch.
		TimeSpan createAfterTime = DateTime.Now - createTime;

		string mailTypeDesc = string.Empty;
		if (mail.attachment != null)
		{
			mailTypeDesc = mail.attachment.goodsType.GetMailTypeDesc();
		}
		else
		{
			mailTypeDesc = BlackSurvival.Model.GoodsType.NONE.GetMailTypeDesc();
		}




		// Only the largest whole unit is shown. For example, 26 hours passes the one-day test and
		// shows Days = 1, while 90 minutes shows Hours = 1. The bracketed hex codes and [-] are
		// NGUI color tags around the time part and the goods description.
		if (createAfterTime > TimeSpan.FromDays(1))
		{
			createTimeType_label.text = string.Format("[565C65]{0}{1}|[-] [415627]{2}[-]", createAfterTime.Days, LocalizationDB.MailCreateTime("Day"), mailTypeDesc);
		}
		else if (createAfterTime > TimeSpan.FromHours(1))
		{
			createTimeType_label.text = string.Format("[565C65]{0}{1}|[-] [415627]{2}[-]", createAfterTime.Hours, LocalizationDB.MailCreateTime("Hour"), mailTypeDesc);
		}
		else if (createAfterTime > TimeSpan.FromMinutes(1))
		{
			createTimeType_label.text = string.Format("[565C65]{0}{1}|[-] [415627]{2}[-]", createAfterTime.Minutes, LocalizationDB.MailCreateTime("Min"), mailTypeDesc);
		}
		else
		{
			createTimeType_label.text = string.Format("[565C65]{0}|[-] [415627]{1}[-]", LocalizationDB.MailCreateTime("Soon"), mailTypeDesc);
		}

	}

	void SetExpiredTimeText()
	{
		DateTime expiredTime = mail.expireDtm;
		TimeSpan leftExpiredTime = expiredTime - DateTime.Now;

		// Uses the same bucketing on the time left; 3 days 5 hours shows 3 in the day format. A
		// mail already past expireDtm gets the Soon text, and the localized formats supply the {0}
		// slot.
		if (leftExpiredTime > TimeSpan.FromDays(1))
		{
			expiredTime_label.text = string.Format(LocalizationDB.MailExpireTime("Day"), leftExpiredTime.Days);
		}
		else if (leftExpiredTime > TimeSpan.FromHours(1))
		{
			expiredTime_label.text = string.Format(LocalizationDB.MailExpireTime("Hour"), leftExpiredTime.Hours);
		}
		else if (leftExpiredTime > TimeSpan.FromMinutes(1))
		{
			expiredTime_label.text = string.Format(LocalizationDB.MailExpireTime("Min"), leftExpiredTime.Minutes);
		}
		else
		{
			expiredTime_label.text = string.Format("{0}", LocalizationDB.MailExpireTime("Soon"));
		}

	}
	void SetContents()
	{
		// Letter mails carry an index in their content after the first four characters, so the
		// content must be at least four characters followed by digits. For example, content ending
		// in 12 after four leading characters yields 12 and the key 012 (zero-padded to three
		// digits).
		if (mail.title.Equals(LETTER_IDENTIFIER))
		{
			int letterIndex = Convert.ToInt32(mail.content.Substring(4, mail.content.Length - 4));
			// The text found for the key is split on '_': part 0 is the key used to look up the
			// title, and part 1 becomes the content.
			string senderTextPath = LocalizationControl.GetTextData(eTextPath_01.Mail, eTextPath_02.Mail_Sender_Letter, letterIndex.ToString(string.Format("D{0}", 3))).Split('_')[0];
			mailTitle = LocalizationControl.GetTextData(eTextPath_01.Mail, eTextPath_02.Mail_Title, senderTextPath);
			mailContent = LocalizationControl.GetTextData(eTextPath_01.Mail, eTextPath_02.Mail_Sender_Letter, letterIndex.ToString(string.Format("D{0}", 3))).Split('_') [1];
		}
		else
		{
			mailTitle = mail.title;
			mailContent = mail.content;
		}
		mailTitle_label.text = mailTitle;
	}

	void SetButton()
	{
		// NONE mails get no handler, so the cleared button does nothing.
		if (mail.type == MailType.NONE)
		{
			return;
		}
		
		if (mail.type == MailType.PATCH_NOTICE || mail.type == MailType.ETC_NOTICE)
		{
			UIEventListener.Get(button).onClick += OnNoticeMailClick;
		}
		else
		{
			UIEventListener.Get(button).onClick += OnClickMailReward;
		}

	}
	
	void OnNoticeMailClick(GameObject go)
	{
		// The mail is stored as selected in both managers first, because the read request and
		// OnclickHelpshift act on that stored selection rather than on this item.
		MonoBehaviourInstance<Lobby_Request_Manager>.Instance.SetMail(mail);
		MonoBehaviourInstance<Lobby_Data_Checker>.Instance.SetSelectMail(mail);
		
		if (mail.status == MailStatus.UNREAD)
		{
			OnClickReadNotice();
		}

		// Patch notices get two buttons: the first marks the notice read and opens the FAQ for
		// publishId, and the second removes the notice. Other notices get a single button whose
		// callbacks both delete the mail.
		if (mail.type == MailType.PATCH_NOTICE)
		{
			 PopUpControl.inst.NoticeMailPopup(ButtonCountType.TWO, mailTitle, mailContent, mail.subTitle, "Common_Icon_Document", PopupImageFormat.SPRITE, "Common_Nadja_Pic", () => OnclickHelpshift(), () => OnClickRemoveNotice());
		}
		else
		{
		    PopUpControl.inst.MailPopup(ButtonCountType.ONE,mailTitle, mailContent, mail.subTitle, "Common_Icon_Document", PopupImageFormat.SPRITE, "Common_Nadja_Pic", () => OnClickRemoveMail(), () => OnClickRemoveMail());
 		}
	}
	
	void OnClickMailReward(GameObject go)
	{
		MonoBehaviourInstance<Lobby_Request_Manager>.Instance.SetMail(mail);

		if (mail.attachment == null)
		{
			PopUpControl.inst.MailPopup(	ButtonCountType.ONE, mailTitle, mailContent, 
				mail.subTitle, 
				string.Empty, 
				PopupImageFormat.MAIL, "Common_Nadja_Pic", () => OnClickRemoveMail(), () => OnClickRemoveMail());
			return;
		}

		string receivedText = string.Empty;	
		// Bear points use point wording and all other goods use count wording; ReplaceJosa then
		// adjusts the Korean particle marked after the underscore.
		if (mail.attachment.goodsType == GoodsType.BEARPOINT)
		{
			receivedText = Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}점_을 얻었습니다.", mail.attachment.amount));
		}
		else
		{
			receivedText = Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}개_를 얻었습니다.", mail.attachment.amount));
		}

		// Letter mails show the letter icon, attachments without a productId show the goods alone,
		// and product attachments go through ProductMailPopup to resolve their metadata.
		if (mail.title.Equals(LETTER_IDENTIFIER))
		{
			PopUpControl.inst.MailPopup(ButtonCountType.ONE,
				mailTitle,
				mailContent,
				receivedText,
				mail.attachment.goodsType.GetSpriteName(), 
				PopupImageFormat.MAIL, "Common_Mail_Icon_Letter",
				() => OnClickGetRewardAndRemoveMail(),
				() => OnClickGetRewardAndRemoveMail());

		}
		else if (mail.attachment.productId == null)
		{
			PopUpControl.inst.MailPopup(	ButtonCountType.ONE, mailTitle, mailContent, 
				receivedText, 
				mail.attachment.goodsType.GetSpriteName(), 
				PopupImageFormat.MONSTER, MonsterClass.MAGE, () => OnClickGetRewardAndRemoveMail(), () => OnClickGetRewardAndRemoveMail());
		}
		else
		{
			StartCoroutine(ProductMailPopup(mail));
		}
	}

	/// <summary>
	/// Every path ends in yield break without any prior yield, so the whole body runs during the
	/// StartCoroutine call. The typed metadata stored in the fields here is what
	/// PopupReceivedReward reads after the reward request succeeds.
	/// </summary>
	IEnumerator ProductMailPopup(Mail mail)
	{
		productMeta = GameDB.product.Find(mail.attachment.productId);

		// An unknown productId shows an alert, and the mail is left untouched.
		if(productMeta == null)
		{
			PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("접근 실패"));
			yield break;
		}
		
		switch (productMeta.productType)
		{
		case ProductType.CHARACTER:
			characterMeta = (ProductConfigCharacter)productMeta;
			
			PopUpControl.inst.MailPopup(ButtonCountType.ONE, mailTitle, mailContent, 
				Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}_(을)를 받았습니다.", GameDB.character.GetCharacterName(characterMeta.characterClass))), 
				mail.attachment.goodsType.GetSpriteName(),
				PopupImageFormat.SKIN, GameDB.character.GetDefaultSkinType(characterMeta.characterClass), () => 
			                        {
				OnClickGetRewardAndRemoveMail();
				}	
				, () => 
			                        {
				OnClickGetRewardAndRemoveMail();
				});
			yield break;
		case ProductType.CHARACTER_SKIN:
			skinMeta = (ProductConfigCharacterSkin)productMeta;
			
			PopUpControl.inst.MailPopup(ButtonCountType.ONE, mailTitle, mailContent, 
				Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}_(을)를 받았습니다.", GameDB.character.GetSkinName(skinMeta.characterSkinType))),
    			mail.attachment.goodsType.GetSpriteName(),
				PopupImageFormat.SKIN, skinMeta.characterSkinType, () => 
			                        {
				OnClickGetRewardAndRemoveMail();
				}	
				, () => 
			                        {
				OnClickGetRewardAndRemoveMail();
				});
			yield break;
		case ProductType.POTENTIAL_SKILL:
			potentialMeta = (ProductConfigPotentialSkill)productMeta;
			// skillId is cast to the Specialty enum to find the specialty name and icon, which is
			// drawn from the StatusIcons atlas.
			SpecialtyData specialtyData = GameDB.specialty.Find((Specialty)potentialMeta.skillId);

			PopUpControl.inst.MailCustomSpritePopup(ButtonCountType.ONE, mailTitle, mailContent, 
				Korean.ReplaceJosa(LocalizationDB.StringFormat("{0}_(을)를 받았습니다.", specialtyData.GetName())), 
				mail.attachment.goodsType.GetSpriteName(), 
				PopupImageFormat.SPRITE, specialtyData.GetIconSprite(), "StatusIcons", 
				() =>
			{
				OnClickGetRewardAndRemoveMail();
			}	
			, () => 
			{
				OnClickGetRewardAndRemoveMail();
			});
			yield break;
		default:
			PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("접근 실패"));
			yield break;
		}
	}

	void OnClickReadNotice()
	{
		MonoBehaviourInstance<Lobby_Request_Manager>.Instance.ReadSelectedMail();
	}

	void OnClickRemoveNotice()
	{
		MonoBehaviourInstance<Lobby_Request_Manager>.Instance.ReceivedNoticeMail();
	}
	
	void OnclickHelpshift()
	{
		// The notice is marked read before the platform and null checks, so it is marked read even
		// when the FAQ cannot open.
		OnClickReadNotice();
		
		// This reads the selection stored by OnNoticeMailClick, not this item's own field.
		Mail mail = MonoBehaviourInstance<Lobby_Data_Checker>.Instance.GetSelectMail();
		
		if(!Application.isMobilePlatform)
		{
			PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("모바일 기기에서만 클릭하세요"));
			return;
		}
		if(mail == null)
		{
			PopUpControl.inst.AlertNoCallback(LocalizationDB.Dynamic("해당 공지가 없습니다."));
			return;
		}
		
		Singleton<HelpShiftObject>.inst.OnShowSingleFAQ(mail.publishId);
	}

	void OnClickRemoveMail()
	{
		MonoBehaviourInstance<Lobby_Request_Manager>.Instance.DeleteSelectedMail();
	}
	

	public void OnClickGetRewardAndRemoveMail()
	{
		// The flag passed to ReadAndReward is true only for unread mail. The reward popup appears
		// only when the callback reports success; on failure nothing is shown here.
		if (mail.status == MailStatus.UNREAD)
		{
			MonoBehaviourInstance<Lobby_Request_Manager>.Instance.ReadAndReward(true, (isSucceed) =>
			{
				if (isSucceed)
				{
					PopupReceivedReward();
				}
			});
		}
		else
		{
			MonoBehaviourInstance<Lobby_Request_Manager>.Instance.ReadAndReward(false, (isSucceed) =>
			{
				if (isSucceed)
				{
					PopupReceivedReward();
				}
			});
		}
	}
	void PopupReceivedReward()
	{
		// A null productMeta means the mail was a plain goods or letter reward; those popups open
		// only when the attachment is set. The amount is formatted into the goods type's GetPoint
		// format string.
		if(productMeta == null)
		{
		    PopUpControl.inst.RewardPopup(LocalizationDB.Dynamic("알림"),
                                          Korean.ReplaceJosa(LocalizationDB.StringFormat("상품을받았습니다", mail.attachment.goodsType.GetName() + " " + String.Format(mail.attachment.goodsType.GetPoint(), mail.attachment.amount))), 
			                             PopupImageFormat.SPRITE,
										mail.attachment.goodsType.GetLobby4thSprite(), 
			                             "LobbyUI_4th", true);
		}
		else
		{
			// Each case reads the typed field that ProductMailPopup set for the same product type,
			// so both methods must handle the same set of types.
			switch(productMeta.productType)
			{
			case ProductType.CHARACTER:
				PopUpControl.inst.RewardPopup(LocalizationDB.Dynamic("알림"), Korean.ReplaceJosa(LocalizationDB.StringFormat("상품을받았습니다", GameDB.character.Find(characterMeta.characterClass).Name)),
				                             PopupImageFormat.CHARACTER,
				                             characterMeta.characterClass, string.Empty, true);
				break;
			case ProductType.CHARACTER_SKIN:
				PopUpControl.inst.RewardPopup(LocalizationDB.Dynamic("알림"), Korean.ReplaceJosa(LocalizationDB.StringFormat("상품을받았습니다", GameDB.character.GetSkinName(skinMeta.characterSkinType))), 
			                             PopupImageFormat.SKIN,
			                             skinMeta.characterSkinType, string.Empty, true);
				break;
			case ProductType.POTENTIAL_SKILL:
				SpecialtyData specialtyData = GameDB.specialty.Find((Specialty)potentialMeta.skillId);
				PopUpControl.inst.RewardPopup(LocalizationDB.Dynamic("알림"), Korean.ReplaceJosa(LocalizationDB.StringFormat("상품을받았습니다", specialtyData.GetName())), 
									PopupImageFormat.SPRITE, specialtyData.GetIconSprite(), "StatusIcons", false);
				break;
			}
		}
	}

}
