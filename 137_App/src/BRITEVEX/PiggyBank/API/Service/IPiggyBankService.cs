// Stand-in written from the program's callers: BRITEVEX.PiggyBank.API.Service.IPiggyBankService is used here but not held by this program.

namespace BRITEVEX.PiggyBank.API.Service
{
    public partial interface IPiggyBankService
    {
        dynamic Data { get; set; }
        dynamic RefreshPiggyBank();
    }
}
