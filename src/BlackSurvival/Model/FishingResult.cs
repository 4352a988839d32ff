/*
 * Data holder with one int field named item and no logic.
 */
using Newtonsoft.Json;

namespace BlackSurvival.Model
{
	public class FishingResult
	{
		public int item;
	}
}
