// The program's own MolezillaItemProvider, held by no file: each reel gets one, over the action builder's Random, and
// draws from it the filler items it shows while it spins (the result item comes from the server's step).
using System;
using BRITEVEX.MolezillaSocialBonusGame.GameContainer.Models;

namespace BRITEVEX.MolezillaSocialBonusGame.GameContainer.Reels
{
    public class MolezillaItemProvider
    {
        private static readonly ItemType[] Items = (ItemType[])Enum.GetValues(typeof(ItemType));

        private readonly Random _random;

        public MolezillaItemProvider(Random random)
        {
            _random = random;
        }

        public ItemType GetNextItem() => Items[_random.Next(Items.Length)];
    }
}
