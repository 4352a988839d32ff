/*
 * Extends ActionResult with an action ID, shift field type, search result, health and stamina
 * increases, hack cool time and item.
 */
using Newtonsoft.Json;

namespace BlackSurvival.Model
{
	public class ObserverActionResult : ActionResult
	{
		public string actionID;
		public int shiftFieldType;
		public BattleSearchResultType searchResultType;
		public float increaseHealth;
		public float increaseStamina;
		public int hackCoolTime;
		public int item;
	}
}
