namespace BlackSurvival.Model
{
    /// <summary>
    /// What a player sees of a monster in battle.
    /// </summary>
    public class MonsterInfomation
    {
        public int monsterClass;
        public float health;
        public float maxHealth;
    }
}
