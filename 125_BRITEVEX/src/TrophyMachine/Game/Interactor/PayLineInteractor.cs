using System.Collections.Generic;
using System.Linq;
using BRITEVEX.FeatureMachineCommon.Common.Storage;

namespace BRITEVEX.TrophyMachine.Game.Interactor
{
    using Monosyne.Ext;

    /// <summary>
    /// Pay lines interactor.
    /// </summary>
    public class PayLineInteractor : IPayLineInteractor
    {
        readonly IGameStateStorage _storage;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PayLineInteractor"/> class.
        /// </summary>
        public PayLineInteractor(IGameStateStorage storage)
        {
            _storage = storage;
        }

        /// <summary>
        /// Gets the win lines.
        /// </summary>
        public List<int> GetWinLines()
        {
            // Line ids of 0 or less are dropped, so prizes without a pay line draw nothing.
            return _storage.Prizes.Select(p=>p.WinLineId).Where(p=>p > 0).ToList();
        }
    }
}
