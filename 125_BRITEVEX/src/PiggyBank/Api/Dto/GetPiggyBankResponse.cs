/*
 * Holds the state of one piggy bank as deserialised from the server, with its balance, goal, cap,
 * promotion and popup fields.
 */
namespace BRITEVEX.PiggyBank.Api.Dto
{
    public class GetPiggyBankResponse
    {
        public double balance;
        public bool isPiggyBankPopupShown;
        public double goal;
        public double piggyCap;
        public double promotionBalance;
        public double promocodeMultiplier;
    }
}
