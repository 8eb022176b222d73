/*
 * Builds the start-game message, which holds one random welcome sound id drawn from the game's
 * shared Random.
 */
using System;
using System.Collections.Generic;
using SF.Common.Sfs.Responses.Data;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Monosyne;

namespace BRITEVEX.MAAS.Machines.DataBuilder.FarmInvaders
{
    public class MaasFarmInvadersStartGameDataBuilder : IArtBuilder
    {
        /// <summary>
        /// This is game.Random itself, so each draw here also advances the sequence seen by other
        /// users of that instance.
        /// </summary>
        private Random _random;
        private readonly int _welcomeSoundsCount = 2;

        public MaasFarmInvadersStartGameDataBuilder(Game game)
        {
            _random = game.Random;
        }

        public void OnInitialize(StartGameResponseEx startGameResponse)
        {

        }

        public IDataMessage Build(SpinResponseEx response, SpinResponseEx prevResponse, IDataMessage resp)
        {
            return CreateStartGameModelDto(response);
        }

        private IDataMessage CreateStartGameModelDto(SpinResponseEx response)
        {
            // Next excludes its upper bound, so Next(1, 3) gives 1 or 2, matching
            // _welcomeSoundsCount.
            int welcomeSoundId = _random.Next(1, _welcomeSoundsCount + 1);

            Dictionary<string, object> dictionary = new Dictionary<string, object>()
            {
                {"randomWelcomeSoundId",welcomeSoundId},
            };
            return new Message(dictionary);
        }
    }

}
