/*
 * Builds ace progress view data from three inputs: the challenge DTO, a sequence of card states
 * and an integer completion count.
 */
using System.Collections.Generic;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Builder
{
    public interface IAceProgressViewDataBuilder
    {
        AceProgressViewData Build(AceChallengeDto dto, IEnumerable<CardState> cardStates, int completionCount);
    }
}
