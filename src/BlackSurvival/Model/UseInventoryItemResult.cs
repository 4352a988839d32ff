/*
 * ActionResult plus health and stamina increases and a hack cool time.
 */
namespace BlackSurvival.Model
{
    public class UseInventoryItemResult : ActionResult
    {
        public float increaseHealth;
        public float increaseStamina;
        public int hackCoolTime;
    }
}
