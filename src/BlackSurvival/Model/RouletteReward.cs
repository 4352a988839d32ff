namespace BlackSurvival.Model
{
    /// <summary>
    /// One prize of a roulette purchase.
    /// </summary>
    public class RouletteReward
    {
        public RouletteRewardType rouletteRewardType;
        public int amount;
    }
}
