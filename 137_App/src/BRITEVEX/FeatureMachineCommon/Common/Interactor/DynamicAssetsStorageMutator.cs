// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SF.Common.View.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Storage;

namespace BRITEVEX.FeatureMachineCommon.Common.Interactor
{
    /// <summary>Makes sprites of the loaded assets: the reel icons apart, the others as extra assets.</summary>
    public class DynamicAssetsStorageMutator : IDynamicAssetsStorageMutator, BRITEVEX.AceMachine.Common.Interactor.IDynamicAssetsStorageMutator
    {
        private readonly IDynamicAssetsStorageMutable _storage;
        private readonly ISpriteFrameSheetFactory _spriteFactory;

        public DynamicAssetsStorageMutator(IDynamicAssetsStorageMutable storage, ISpriteFrameSheetFactory spriteFactory)
        {
            _storage = storage;
            _spriteFactory = spriteFactory;
        }

        public void UpdateStorage(Dictionary<string, Stream> assetsSprites, IEnumerable<string> reelAssetNames)
        {
            var reelNames = new HashSet<string>(reelAssetNames ?? Enumerable.Empty<string>());
            foreach (var asset in assetsSprites)
            {
                if (asset.Value == null) continue;
                var sprite = _spriteFactory.Create(asset.Value);
                if (reelNames.Contains(asset.Key))
                    _storage.ReelIconsMutable[asset.Key] = sprite;
                else
                    _storage.ExtraAssets[asset.Key] = sprite;
            }
        }
    }
}
