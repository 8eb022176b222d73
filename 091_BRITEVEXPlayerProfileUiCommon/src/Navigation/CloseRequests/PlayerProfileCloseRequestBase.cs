/*
 * Objects passed as the result when the profile is closed. The base has a shared Empty instance,
 * and one subclass adds nothing. The other two carry a payment page type with a transaction
 * source, or a game icon view model. Every payload field is readonly and set only in its
 * constructor.
 */
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Payments.API.Model;

namespace BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests
{
    public class PlayerProfileCloseRequestBase
    {
        /// <summary>
        /// One shared instance with no data, so every use of Empty refers to the same object.
        /// </summary>
        public static readonly PlayerProfileCloseRequestBase Empty = new PlayerProfileCloseRequestBase();
        public PlayerProfileCloseRequestBase()
        {
        }
    }

    public class PlayerProfileSimpleCloseRequest : PlayerProfileCloseRequestBase
    {
        public PlayerProfileSimpleCloseRequest() { }
    }

    public class PlayerProfileOpenPaymentPageRequest : PlayerProfileCloseRequestBase
    {
        public readonly PaymentPageType PageType;
        public readonly TransactionSourceType TransactionSourceType;

        public PlayerProfileOpenPaymentPageRequest(
            PaymentPageType pageType, 
            TransactionSourceType transactionSourceType)
        {
            PageType = pageType;
            TransactionSourceType = transactionSourceType;
        }
    }

    public class PlayerProfileOpenMachineRequest : PlayerProfileCloseRequestBase
    {
        public readonly GameIconViewModel IconViewModel;

        public PlayerProfileOpenMachineRequest(GameIconViewModel iconViewModel)
        {
            IconViewModel = iconViewModel;
        }
    }
}
