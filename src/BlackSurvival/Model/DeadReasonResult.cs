/*
 * Records a death as one Type value and a killer name, set together by the two-argument
 * constructor.
 */
namespace BlackSurvival.Model
{
    /// <summary>
    /// Why a character died, and by whose hand.
    /// </summary>
    public class DeadReasonResult
    {
        public enum Type
        {
            None,
            Damage,
            Trap,
            RestrictArea,
        }

        public Type type;
        public string killerName;

        /// <summary>
        /// Leaves type at None, the zero value, and killerName null.
        /// </summary>
        public DeadReasonResult()
        { }

        public DeadReasonResult(Type type, string killerName)
        {
            this.type = type;
            this.killerName = killerName;
        }
    }
}
