/*
 * Holds two background players from the sound scene, one for regular spins and one for free spins,
 * and returns the one that matches a spin. SetRootNode must be called once before GetPlayer; until
 * then the lookup finds nothing and returns null.
 */
using System;
using Monosyne.AudioPlayers;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Abstract;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core;
using System.Linq;
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound
{
    public class BackgroundSoundPresenter : ISoundPresenter
    {
        private readonly Dictionary<string, AbstractPlayer> _soundResources = new Dictionary<string, AbstractPlayer>();

        public void SetRootNode(ContainerNode rootScene)
        {
            if (rootScene == null)
            {
                throw new ArgumentNullException("RootScene can't be 'null'");
            }
            PrepareSoundResources(rootScene);
        }

        public AbstractPlayer GetPlayer(Identifier identifier, SpinResponseEx response)
        {
            // Any SpinType other than its default value selects the free-spin player. The response
            // is not consulted.
            var key = GetSpinMode(identifier, response);
            return _soundResources.FirstOrDefault(s => s.Key == key).Value;
        }

        private string GetSpinMode(Identifier identifier, SpinResponseEx response)
        {
            return identifier.SpinType != default(SpinType) ?
                BackgroundSoundConstants.FreeSpinMode : BackgroundSoundConstants.RegularSpinMode;
        }

        private void PrepareSoundResources(ContainerNode rootScene)
        {
            var node = (AbstractNode) rootScene;
            // Each mode uses the first SoundPlayerNode under its control node, and First throws if
            // that node has none. A second call to this method throws, because Dictionary.Add
            // rejects keys that already exist.
            var regularSpinMode = node.FindById<ControlNode>("reels_spin").FindByType<SoundPlayerNode>().First().Player;
            var freeSpinMode = node.FindById<ControlNode>("reels_free_spin").FindByType<SoundPlayerNode>().First().Player;

            if (regularSpinMode == null || freeSpinMode == null)
            {
                throw new ArgumentNullException("Sounds' resource not found");
            }
            _soundResources.Add(BackgroundSoundConstants.RegularSpinMode, regularSpinMode);
            _soundResources.Add(BackgroundSoundConstants.FreeSpinMode, freeSpinMode);
        }
    }
}
