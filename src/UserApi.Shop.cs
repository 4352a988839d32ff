using System.Collections.Generic;
using BlackSurvival.Model;
using Neptune.Http;

/// <summary>
/// The user's side of the shop: what they bought before, and which potential skill they use.
/// </summary>
public static partial class UserApi
{
	public static HttpRequest purchaseHistories(long userNum)
	{
		return ApiRequestHandler.Get<PurchaseHistoriesResult>($"/users/{userNum}/purchases");
	}

	public static HttpRequest activatePotentialSkill(long userNum, int skillId)
	{
		return ApiRequestHandler.Post<ModifyResult>($"/users/{userNum}/potentialSkills/{skillId}");
	}

	public class PurchaseHistoriesResult
	{
		public List<PurchaseHistoryEntry> purchaseHistories;
	}

	/// <summary>
	/// A purchase history as the server sends it: the product bought.
	/// </summary>
	public class PurchaseHistoryEntry : PurchaseHistory
	{
		public string productId;
	}
}
