// The program's own machine feature common code (BRITEVEX.FeatureMachineCommon), written from its callers (125/TrophyMachine, 125/AceMachine).
using System.Collections.Generic;
using System.Linq;
using Monosyne.Sprite;
using BRITEVEX.FeatureMachineCommon.Common.Interactor;
using BRITEVEX.FeatureMachineCommon.Common.Storage;

namespace BRITEVEX.FeatureMachineCommon.Reel.Interactor
{
    /// <summary>
    /// The reels' strips and stops. Each reel loops a few more items than the one before it; a reel whose earlier reels
    /// all show the same icon (or the wild) on the main row stops with anticipation, after a longer loop.
    /// </summary>
    public class MachineReelsInteractor : IMachineReelsInteractor, BRITEVEX.AceMachine.Reel.Interactor.IAceMachineReelsInteractor
    {
        private const int LoopItemsBeforeStop = 3;
        private const int LoopItemsPerReel = 2;
        private const int AnticipationLoopItems = 5;
        private const int MainRow = 1;

        private readonly IGameStateStorage _stateStorage;
        private readonly IDynamicAssetsStorage _assetsStorage;
        private readonly IMachineConfig _config;
        private readonly HashSet<int> _anticipatedReels = new HashSet<int>();

        public MachineReelsInteractor(IGameStateStorage stateStorage, IDynamicAssetsStorage assetsStorage, IMachineConfig config)
        {
            _stateStorage = stateStorage;
            _assetsStorage = assetsStorage;
            _config = config;
        }

        public int GetReelsCount() => _stateStorage.MachineState?.Reels.Count ?? 0;

        public string[] GetReelItems(int reelIndex) => _stateStorage.MachineState.Reels[reelIndex].Items.ToArray();

        public Dictionary<string, SpriteFrameSheet> GetReelIcons() => _assetsStorage.ReelIcons.ToDictionary(x => x.Key, x => x.Value);

        public bool ShouldAnticipate(int reelIndex) => _anticipatedReels.Contains(reelIndex);

        public int GetStopPosition(int reelIndex) =>
            _stateStorage.ReelResults.FirstOrDefault(r => r.ReelIndex == reelIndex)?.StopPosition ?? -1;

        public int GetLoopItemsCountBeforeStop(int reelIndex) =>
            LoopItemsBeforeStop + LoopItemsPerReel * reelIndex + (ShouldAnticipate(reelIndex) ? AnticipationLoopItems : 0);

        public void ConfigureStop()
        {
            _anticipatedReels.Clear();
            var shown = new List<string>();
            for (var reelIndex = 0; reelIndex < GetReelsCount(); reelIndex++)
            {
                var stop = GetStopPosition(reelIndex);
                if (stop < 0) return;
                if (reelIndex > 0 && SameOrWild(shown)) _anticipatedReels.Add(reelIndex);
                var items = _stateStorage.MachineState.Reels[reelIndex].Items;
                if (items.Count == 0) return;
                shown.Add(items[(stop + MainRow) % items.Count]);
            }
        }

        private bool SameOrWild(List<string> icons)
        {
            var first = icons.FirstOrDefault(icon => icon != _config.WildIconName);
            return first == null || icons.All(icon => icon == first || icon == _config.WildIconName);
        }
    }
}
