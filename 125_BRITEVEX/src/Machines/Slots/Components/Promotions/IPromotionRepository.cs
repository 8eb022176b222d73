/*
 * Promotion state with an enabled flag, set up from a start-game response and updated with spin
 * responses.
 */
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Promotions
{
    public interface IPromotionRepository
    {
        bool PromoEnabled { get; }

        void Initialize(StartGameResponseEx response);

        void SetResponse(SpinResponseEx response);
    }
}
