using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// The user's mailbox: the list, whether new mail arrived, and reading, deleting or taking the
/// reward of one mail.
/// </summary>
public static partial class UserApi
{
	public static HttpRequest mails(long userNum)
	{
		return ApiRequestHandler.Get<MailListResult>($"/users/{userNum}/mails");
	}

	public static HttpRequest newPostArrived(long userNum)
	{
		return ApiRequestHandler.Get<NewPostArrivedResult>($"/users/{userNum}/mails/new");
	}

	public static HttpRequest readMail(long userNum, long mailNum)
	{
		return ApiRequestHandler.Post<MailResult>($"/users/{userNum}/mails/{mailNum}/read");
	}

	public static HttpRequest deleteMail(long userNum, long mailNum)
	{
		return ApiRequestHandler.Post<MailResult>($"/users/{userNum}/mails/{mailNum}/delete");
	}

	/// <summary>
	/// isRead: the mail is read by the same request.
	/// </summary>
	public static HttpRequest rewardMail(long userNum, long mailNum, bool isRead)
	{
		return ApiRequestHandler.Post<MailResult>($"/users/{userNum}/mails/{mailNum}/reward", new { read = isRead });
	}

	public class MailListResult
	{
		public List<Mail> mails;
	}

	public class NewPostArrivedResult
	{
		public bool newPostArrived;
	}

	public class MailResult
	{
	}
}
