using SF.Common.UI;

namespace BRITEVEX.FtueReferralReward.API
{
    /// <summary>What a "BRITEVEX.FtueReferralReward"/ShareReferralInvitationLink request carries: the view the invite is shared from.</summary>
    public interface IFtueReferralRewardContext
    {
        IViewContext ViewContext { get; }
    }
}
