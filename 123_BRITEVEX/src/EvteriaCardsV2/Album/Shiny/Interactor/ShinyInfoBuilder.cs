/*
 * Converts the server's shiny mapping DTO into the model. Each album DTO becomes a ShinyAlbumInfo
 * holding a cards map and a sets map, and every map is indexed both by regular id and by shiny id.
 * State strings become enums by exact match against a single constant.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Shiny.Interactor
{
    internal class ShinyInfoBuilder : IShinyInfoBuilder
    {
        private const string ActiveState = "ACTIVE";
        private const string InactiveState = "INACTIVE";
        private const string LockedState = "LOCKED";
        private const string UnlockedState = "UNLOCKED";

        public ShinyInfo Build(ShinyInfoDto dto)
        {
            return new ShinyInfo(GenerateAlbumInfos(dto.Albums));
        }

        private static ShinyAlbumsMap GenerateAlbumInfos(IEnumerable<ShinyAlbumInfoDto> albumInfoDtos)
        {
            // ToList is needed because the map takes an ICollection, and it also makes the
            // projection run just once here. Duplicate regular or shiny album ids make the map's
            // dictionary build throw.
            return new ShinyAlbumsMap(albumInfoDtos.Select(a =>
                {
                    var cardsMap = GenerateShinyCardsMap(a.Cards);
                    var setsMap = GenerateShinySetsMap(a.Sets);
                    return new ShinyAlbumInfo(a.RegularAlbumId, a.ShinyAlbumId, cardsMap, setsMap);
                }).ToList(),
                s => s.RegularAlbumId, s => s.ShinyAlbumId);
        }

        private static ShinySetsMap GenerateShinySetsMap(IEnumerable<ShinySetInfoDto> setInfoDtos)
        {
            return new ShinySetsMap(setInfoDtos.Select(c =>
                    new ShinySetInfo(c.RegularSetId, c.ShinySetId, c.ChapterId, GetActivitySetsState(c.State)))
                .ToList(), s => s.RegularSetId, s => s.ShinySetId);
        }

        private static ShinyCardsMap GenerateShinyCardsMap(IEnumerable<ShinyCardInfoDto> cardInfoDtos)
        {
            return new ShinyCardsMap(cardInfoDtos.Select(c =>
                    new ShinyCardInfo(c.RegularCardId, c.ShinyCardId, GetActivityCardsState(c.LinkState)))
                .ToList(), s => s.RegularCardId, s => s.ShinyCardId);
        }

        private static ShinySetActivityState GetActivitySetsState(string state)
        {
            // Only the exact string LOCKED yields Locked; anything else, including null, other
            // casing or UNLOCKED, yields Unlocked.
            return state == LockedState ? ShinySetActivityState.Locked : ShinySetActivityState.Unlocked;
        }

        private static ShinyCardActivityState GetActivityCardsState(string state)
        {
            // Only the exact string ACTIVE yields Active; for example, INACTIVE, active or null
            // all yield Inactive.
            return state == ActiveState ? ShinyCardActivityState.Active : ShinyCardActivityState.Inactive;
        }
    }
}
