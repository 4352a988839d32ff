/*
 * Extends the inventory item use result with an integer item field for observer use.
 */
namespace BlackSurvival.Model
{
    public class ObserverUseItemResult : UseInventoryItemResult
    {
        public int item;
    }
}
