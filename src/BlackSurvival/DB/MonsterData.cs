namespace BlackSurvival.DB
{
    /// <summary>
    /// A monster of the game table.
    /// </summary>
    public class MonsterData
    {
        public int monsterClass;

        public string GetName()
        {
            return LocalizationDB.IgnoreDynamic(string.Format("Monster/Name/{0}", monsterClass));
        }
    }
}
