/*
 * Declares one call that stores asset streams keyed by name, along with the reel asset names.
 */
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.AceMachine.Common.Interactor
{
    internal interface IDynamicAssetsStorageMutator
    {
        void UpdateStorage(Dictionary<string, Stream> assetsSprites, IEnumerable<string> reelAssetNames);
    }
}
