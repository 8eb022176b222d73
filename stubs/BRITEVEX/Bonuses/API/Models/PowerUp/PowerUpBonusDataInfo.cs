// Stand-in for the framework's power-up bonus info (BRITEVEX.Bonuses.API.Models.PowerUp.PowerUpBonusDataInfo): what a
// power-up bonus carries in its bonus info: the name of the power-up it is for and the spins it gives (as the server writes
// them; 502 shows them).
namespace BRITEVEX.Bonuses.API.Models.PowerUp
{
    public class PowerUpBonusDataInfo
    {
        public string name;
        public string spins;
    }
}
