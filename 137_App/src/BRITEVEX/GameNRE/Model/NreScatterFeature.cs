namespace BRITEVEX.GameNRE.Model
{
    /// <summary>A scatter feature of a mini-game win reply: its id, the free spins and multipliers it gives, whether it
    /// starts a bonus, and its prizes.</summary>
    public partial class NreScatterFeature
    {
        public virtual int id { get; set; }
        public virtual int freeSpins { get; set; }
        public virtual int betMultiplier { get; set; }
        public virtual int freeSpinsMultiplier { get; set; }
        public virtual double progressiveMultiplier { get; set; }
        public virtual bool bonus { get; set; }
        public virtual NreScatterFeaturePrize[] prizes { get; set; }
    }
}
