// The program's own model: which of the two piggies a model is (125/PiggyBank). The first piggy is named Cash, Main,
// Piggy, Default or Small by its callers; the second LuckyCoin, Pinata or Big (PiggyBankModelBuilder: first is always
// Cash, second always LuckyCoin; the recovery and bonus breaks fill the main piggy and the pinata).
namespace BRITEVEX.PiggyBank.API.Model
{
    public enum PiggyType
    {
        Cash = 0,
        Main = Cash,
        Piggy = Cash,
        Default = Cash,
        Small = Cash,
        LuckyCoin = 1,
        Pinata = LuckyCoin,
        Big = LuckyCoin
    }
}
