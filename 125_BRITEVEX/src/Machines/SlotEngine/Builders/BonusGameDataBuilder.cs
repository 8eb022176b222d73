/*
 * Builds a data message with one entry, "hasBonusGames", taken from the bonus-game storage passed
 * to the constructor.
 */
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;

namespace BRITEVEX.Machines.SlotEngine.Builders
{
    public class BonusGameDataBuilder : IArtBuilder
    {
        private readonly IBonusGameStorage _bonusGameStorage;

        public BonusGameDataBuilder(IBonusGameStorage bonusGameStorage)
        {
            _bonusGameStorage = bonusGameStorage;
        }

        /// <summary>
        /// HasBonusGames is read on every call, so the flag reflects the storage at build time.
        /// None of the three response arguments is used.
        /// </summary>
        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            return new Message(new System.Collections.Generic.Dictionary<string, object>
            {
                {"hasBonusGames", _bonusGameStorage.HasBonusGames}
            });
        }

        /// <summary>
        /// Nothing to prepare, because the builder keeps no per-game state.
        /// </summary>
        public void OnInitialize(StartGameResponseEx startGameResponse)
        {
            
        }
    }
}
