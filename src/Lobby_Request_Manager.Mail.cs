using System;
using System.Collections.Generic;
using BlackSurvival.Model;

/// <summary>
/// The mailbox's requests. The mail a popup shows is the selected one (SetMail); reading,
/// deleting and taking its reward act on it and redraw the mailbox.
/// </summary>
public partial class Lobby_Request_Manager
{
	private Mail selectedMail;

	/// <summary>
	/// Asks whether new mail arrived; the main screen's mailbox badge follows.
	/// </summary>
	public void GetNewPostArrived()
	{
		RequestDelegate.request<UserApi.NewPostArrivedResult>(UserApi.newPostArrived(LobbyResult.user.userNum), (err, res) =>
		{
			if (err != null)
			{
				ArchLogger.Error(err.message);
				return;
			}

			LobbyResult.user.newPostArrived = res.newPostArrived;
			Lobby_Main.Instance.RefeshMailBoxNewIcon();
		});
	}

	public void GetMailListAndShowPanel()
	{
		LoadingOn();
		RequestDelegate.request<UserApi.MailListResult>(UserApi.mails(LobbyResult.user.userNum), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), err.message, null);
				return;
			}

			LobbyResult.mailList = res.mails ?? new List<Mail>();
			LayerControl.Instance.ShowPanel(Lobby_Mail.Instance.gameObject);
			Lobby_Mail.Instance.RefeshTotalUIDataInThisPanel();
		});
	}

	public void SetMail(Mail mail)
	{
		selectedMail = mail;
	}

	public void ReadSelectedMail()
	{
		Mail mail = selectedMail;
		RequestDelegate.request<UserApi.MailResult>(UserApi.readMail(LobbyResult.user.userNum, mail.mailNum), (err, res) =>
		{
			if (err != null)
			{
				ArchLogger.Error(err.message);
				return;
			}

			mail.status = MailStatus.READ;
			Lobby_Mail.Instance.RefeshTotalUIDataInThisPanel();
		});
	}

	/// <summary>
	/// A notice the user has seen leaves the mailbox.
	/// </summary>
	public void ReceivedNoticeMail()
	{
		DeleteSelectedMail();
	}

	public void DeleteSelectedMail()
	{
		Mail mail = selectedMail;
		LoadingOn();
		RequestDelegate.request<UserApi.MailResult>(UserApi.deleteMail(LobbyResult.user.userNum, mail.mailNum), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				ArchLogger.Error(err.message);
				return;
			}

			RemoveMail(mail);
		});
	}

	/// <summary>
	/// Takes the selected mail's reward (reading it too when isUnread); gold and gems are added to
	/// the user at once. The callback tells whether the server gave it.
	/// </summary>
	public void ReadAndReward(bool isUnread, Action<bool> callback)
	{
		Mail mail = selectedMail;
		LoadingOn();
		RequestDelegate.request<UserApi.MailResult>(UserApi.rewardMail(LobbyResult.user.userNum, mail.mailNum, isUnread), (err, res) =>
		{
			LoadingOff();
			if (err != null)
			{
				PopUpControl.inst.Alert(LocalizationDB.Dynamic("알림"), err.message, null);
				callback(false);
				return;
			}

			if (mail.attachment != null)
			{
				switch (mail.attachment.goodsType)
				{
				case GoodsType.GOLD: LobbyResult.user.gold += mail.attachment.amount; break;
				case GoodsType.GEM: LobbyResult.user.gem += mail.attachment.amount; break;
				}
			}
			Lobby_UIData_Refresher.Instance.RefreshUIDataInMainCurrency();
			// The mail's row tells of the reward before the mailbox is redrawn without it.
			callback(true);
			RemoveMail(mail);
		});
	}

	private void RemoveMail(Mail mail)
	{
		LobbyResult.mailList.Remove(mail);
		Lobby_Mail.Instance.RefeshTotalUIDataInThisPanel();
	}
}
