// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine).
using System.Collections.Generic;
using System.IO;

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    public interface IDynamicAssetsStorageMutator
    {
        void UpdateStorage(Dictionary<string, Stream> assetsSprites, IEnumerable<string> reelAssetNames);
    }
}
