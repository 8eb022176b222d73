// The program's fake-reels config data (BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig.ConfigDataSource),
// written from its callers: the game's config, its start response, its params and the random source, which the fake-reel
// reel and icon enumerator providers read their sources from (FakeReelsConfig makes it on Initialize).
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Info;
using ReelsEngine.BaseGame.Config;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig
{
    public class ConfigDataSource
    {
        public IGameConfig GameConfig { get; set; }

        public StartGameResponseEx StartGameResponse { get; set; }

        public SlotParams SlotParams { get; set; }

        public Random Random { get; set; }
    }
}
