/*
 * Per-machine trophies summary: group, status, minimum bet, trophy counts and purple promo.
 */
namespace BRITEVEX.Trophies.Services.Dto {
    public class TrophiesMachineInfoDto {
        public string group;
        public string status; //"active",
        public double minBetAmount; //2000,
        public int total; //40,
        public int earned; //0,
        public TrophiesPurpleInfoDto purplePromo; //{},
    }
    
}
