/*
 * Plain data holder for a stormwind result, with no behavior of its own.
 */
namespace BlackSurvival.Model
{
    public class StormwindResult
    {
        public string enemyNickname;
        public float damage;
        public CharacterAbility characterAbility;
        public int enemySkinType;
    }
}
