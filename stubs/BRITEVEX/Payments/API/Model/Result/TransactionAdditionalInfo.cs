// Stand-in for the framework's purchase extras (BRITEVEX.Payments.API.Model.Result.TransactionAdditionalInfo): whether a mini game after the
// purchase is available (it then shows its own result).
namespace BRITEVEX.Payments.API.Model.Result
{
    public class TransactionAdditionalInfo
    {
        public bool mgapAvailable;
    }
}
