/*
 * Adds one BattleSearchResultType field to ActionResult and nothing else.
 */
namespace BlackSurvival.Model
{
    public class SearchResult : ActionResult
    {
        public BattleSearchResultType searchResultType;
    }
}
