namespace BonusGame.Api.Model.Dto.V1
{
    /// <summary>
    /// A combination's reward: its type (coins, a value modifier, goods...), value and info.
    /// </summary>
    public class RewardDto
    {
        public string type;
        public double value;
        public object info;
    }
}
