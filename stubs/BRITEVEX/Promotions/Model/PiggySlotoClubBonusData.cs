// Stand-in for the framework's data of the piggy's club bonus promotion (BRITEVEX.Promotions.Model.PiggySlotoClubBonusData):
// how many percent more the club's members get, and the label the piggy popup shows with it.
namespace BRITEVEX.Promotions.Model
{
    public class PiggySlotoClubBonusData
    {
        public double clubPercentage;

        public string label;
    }
}
