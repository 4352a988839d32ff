namespace BlackSurvival.Model
{
    /// <summary>
    /// One line of the league ranking.
    /// </summary>
    public class Ranking
    {
        public int rank;
        public string nickname;
        public int rankPoint;
    }
}
