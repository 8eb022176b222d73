/*
 * Builds, for a numeric game id, the tables that copy game-specific parts of a JSON response into
 * an NRE start-game or spin response, and picks a single route converter. Each table key is a
 * dotted JSON path, and `MapResponses` in `MaasResponseAdapterBase` resolves it with
 * `SelectToken`, skipping any key missing from the response. Each value is a lambda that closes
 * over converter instances created during that call. Every call therefore builds fresh converters,
 * and tables share no state across calls. Unknown ids get an empty table, or null for the route
 * converter.
 */
using System;
using System.Collections.Generic;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.CustomConverters.FarmInvaders;
using BRITEVEX.MAAS.Machines.Adapter.CustomConverters.LucyCruise;
using BRITEVEX.MAAS.Machines.Adapter.CustomConverters.Mariachi;
using BRITEVEX.MAAS.Machines.Adapter.CustomConverters.SilverLionCG;
using BRITEVEX.MAAS.Machines.Adapter.CustomConverters.SuperBucks;
using BRITEVEX.MAAS.Machines.Adapter.CustomConverters.SocialSnakeAndLadders;

namespace BRITEVEX.MAAS.Machines.Adapter
{
    using MaasStartGameResponseConverter = Action<IJsonToken, NreStartGameResponse>;
    using MaasSpinResponseConverter = Action<IJsonToken, NreSpinResponse>;
    using MaasRouteResponseConverter = Action<IJsonToken, global::BRITEVEX.Machines.Networking.Model.SpinResponseEx>;

    /// <summary>
    /// Holds no fields, so one instance can serve any number of games; all selection is done by
    /// plain id comparisons inside each method.
    /// </summary>
    public class MaasCustomResponseConverters
    {
        /// <summary>
        /// Returns the path-to-converter table applied to start-game (restore) responses for the
        /// given game id. Because a `Dictionary` does not specify its enumeration order, converters
        /// in one table should not rely on running before or after each other.
        /// </summary>
        public Dictionary<string, MaasStartGameResponseConverter> GetStartGameConvertersByGameId(int gameId)
        {
            // For id 483 the start table uses the restore route converter, while
            // `GetSpinConvertersByGameId` maps the same `route.next` key to
            // `MaasMariachiRouteConverter`.
            if (gameId == 483)
            {
                var routeConverter = new MaasMariachiRestoreRouteConverter();
                return new Dictionary<string, MaasStartGameResponseConverter>
                {
                    {"route.next", (responseToken, nreResponse) => routeConverter.Convert(responseToken, nreResponse)},
                };
            }

            // Ids 512 and 11512 share one table. The coin-grab and jackpot-position data are read
            // two levels down under `previousResponse`, while `watermarkTable` is read at the top
            // level.
            if (gameId == 512 || gameId == 11512)
            {
                var maasRestoreCoinGrabConverter = new MaasCoinGrabRestoreConverter();
                var maasWatermarkTableConverter = new MaasWatermarkTableConverter();
                var maasRestoringJackpotPositionConverter = new MaasRestoringJackpotPositionConverter();
                return new Dictionary<string, MaasStartGameResponseConverter>
                {
                    {"watermarkTable", (responseToken, nreResponse) => maasWatermarkTableConverter.Convert(responseToken, nreResponse)},
                    {"previousResponse.previousResponse.reSpin", (responseToken, nreResponse) => maasRestoreCoinGrabConverter.Convert(responseToken, nreResponse)},
                    {"previousResponse.previousResponse.jackpotsPositions", (responseToken, nreResponse) => maasRestoringJackpotPositionConverter.Convert(responseToken, nreResponse)},

                };
            }

            // This block has the same content as the 512/11512 block but is written out
            // separately, so an edit to one does not carry over to the other.
            if (gameId == 530 || gameId == 11530)
            {
                var maasRestoreCoinGrabConverter = new MaasCoinGrabRestoreConverter();
                var maasWatermarkTableConverter = new MaasWatermarkTableConverter();
                var maasRestoringJackpotPositionConverter = new MaasRestoringJackpotPositionConverter();
                return new Dictionary<string, MaasStartGameResponseConverter>
                {
                    {"watermarkTable", (responseToken, nreResponse) => maasWatermarkTableConverter.Convert(responseToken, nreResponse)},
                    {"previousResponse.previousResponse.reSpin", (responseToken, nreResponse) => maasRestoreCoinGrabConverter.Convert(responseToken, nreResponse)},
                    {"previousResponse.previousResponse.jackpotsPositions", (responseToken, nreResponse) => maasRestoringJackpotPositionConverter.Convert(responseToken, nreResponse)},
                };
            }

            // The three FarmInvaders keys here match the spin table for the same ids, but the
            // free-spin key uses the restore converter rather than
            // `MaasFarmInvadersSpinConverter`.
            if (gameId == 524 || gameId == 11524)
            {
                var maasRestoreFreeSpinsConverter = new MaasFarmInvadersFreeSpinRestoreConverter();
                var maasDelayedWinConverter = new MaasFarmInvadersDelayedWinConverter();
                var maasPayLinesConverter = new MaasFarmInvadersPayLinesConverter();
                return new Dictionary<string, MaasStartGameResponseConverter>
                {
                    {"farminvadersfreespins", (responseToken, nreResponse) => maasRestoreFreeSpinsConverter.Convert(responseToken, nreResponse)},
                    {"iconReplaced.winAmount", (responseToken, nreResponse) => maasDelayedWinConverter.Convert(responseToken, nreResponse)},
                    {"paylines", (responseToken, nreResponse) => maasPayLinesConverter.Convert(responseToken, nreResponse)},
                };
            }

            // Id 526 maps the same five keys to the same converter types as its spin table, so
            // start-game and spin responses are filled alike.
            if (gameId == 526)
            {
                var maasFsTitleConverter = new LucyCruiseFreeSpinsTitleByModeIdConverter();
                var maasFsIdConverter = new LucyCruiseFreeSpinModeConverter();
                var maasFsMultiplierReplacement = new LucyCruiseIconReplacementConverter();
                var maasWatermarkConverter = new MaasWatermarkConverter();
                var maasWatermarkTableConverter = new MaasWatermarkTableConverter();
                return new Dictionary<string, MaasStartGameResponseConverter>
                {
                    {"freeSpinModeName", (responseToken, nreResponse) => maasFsTitleConverter.Convert(responseToken, nreResponse)},
                    {"freeSpinMode", (responseToken, nreResponse) => maasFsIdConverter.Convert(responseToken, nreResponse)},
                    {"multiplyingWilds.positions", (responseToken, nreResponse) => maasFsMultiplierReplacement.Convert(responseToken, nreResponse)},
                    {"watermark", (responseToken, nreResponse) => maasWatermarkConverter.Convert(responseToken, nreResponse)},
                    {"watermarkTable", (responseToken, nreResponse) => maasWatermarkTableConverter.Convert(responseToken, nreResponse)},
                };
            }
            // An empty table makes `MapResponses` do nothing; id 531 also lands here, because it
            // only has a spin table.
            return new Dictionary<string, MaasStartGameResponseConverter>();
        }

        /// <summary>
        /// Returns the path-to-converter table applied to spin responses for the given game id,
        /// with the same key rules as the start-game table.
        /// </summary>
        public Dictionary<string, Action<IJsonToken, NreSpinResponse>> GetSpinConvertersByGameId(int gameId)
        {
            if (gameId == 483)
            {
                MaasMariachiRouteConverter routeConverter = new MaasMariachiRouteConverter();
                return new Dictionary<string, Action<IJsonToken, NreSpinResponse>>
                {
                    {"route.next", (responseToken, nreResponse) => routeConverter.Convert(responseToken, nreResponse)},
                };
            }

            // For spin responses, ids 512 and 11512 read `reSpin` and `jackpotsPositions` at the
            // top level, not under `previousResponse` as the start table does, and they add the
            // `superStacks` and `watermark` converters.
            if (gameId == 512 || gameId == 11512)
            {
                var maasSuperStacksConvertor = new MaasSuperStacksConverter();
                var maasWatermarkConverter = new MaasWatermarkConverter();
                var maasCoinGrabConverter = new MaasCoinGrabConverter();
                var maasJackpotPositionConverter = new MaasJackpotPositionConverter();
                return new Dictionary<string, Action<IJsonToken, NreSpinResponse>>
                {
                    {"superStacks", (responseToken, nreResponse) => maasSuperStacksConvertor.Convert(responseToken, nreResponse)},
                    {"watermark", (responseToken, nreResponse) => maasWatermarkConverter.Convert(responseToken, nreResponse)},
                    {"reSpin", (responseToken, nreResponse) => maasCoinGrabConverter.Convert(responseToken, nreResponse)},
                    {"jackpotsPositions", (responseToken, nreResponse) => maasJackpotPositionConverter.Convert(responseToken, nreResponse)},
                };
            }

            // Same content as the 512/11512 spin block, kept as a separate copy.
            if (gameId == 530 || gameId == 11530)
            {
                var maasSuperStacksConvertor = new MaasSuperStacksConverter();
                var maasWatermarkConverter = new MaasWatermarkConverter();
                var maasCoinGrabConverter = new MaasCoinGrabConverter();
                var maasJackpotPositionConverter = new MaasJackpotPositionConverter();
                return new Dictionary<string, Action<IJsonToken, NreSpinResponse>>
                {
                    {"superStacks", (responseToken, nreResponse) => maasSuperStacksConvertor.Convert(responseToken, nreResponse)},
                    {"watermark", (responseToken, nreResponse) => maasWatermarkConverter.Convert(responseToken, nreResponse)},
                    {"reSpin", (responseToken, nreResponse) => maasCoinGrabConverter.Convert(responseToken, nreResponse)},
                    {"jackpotsPositions", (responseToken, nreResponse) => maasJackpotPositionConverter.Convert(responseToken, nreResponse)},
                };
            }

            // Ids 524 and 11524 map the free-spin key to the spin converter, and the delayed-win
            // and paylines keys to the same converter types used on start.
            if (gameId == 524 || gameId == 11524)
            {
                var maasSpinConvertor = new MaasFarmInvadersSpinConverter();
                var maasDelayedWinConverter = new MaasFarmInvadersDelayedWinConverter();
                var maasPayLinesConverter = new MaasFarmInvadersPayLinesConverter();
                return new Dictionary<string, Action<IJsonToken, NreSpinResponse>>
                {
                    {"farminvadersfreespins", (responseToken, nreResponse) => maasSpinConvertor.Convert(responseToken, nreResponse)},
                    {"iconReplaced.winAmount", (responseToken, nreResponse) => maasDelayedWinConverter.Convert(responseToken, nreResponse)},
                    {"paylines", (responseToken, nreResponse) => maasPayLinesConverter.Convert(responseToken, nreResponse)},
                };
            }

            if (gameId == 526)
            {
                var maasFsTitleConverter = new LucyCruiseFreeSpinsTitleByModeIdConverter();
                var maasFsIdConverter = new LucyCruiseFreeSpinModeConverter();
                var maasFsMultiplierReplacement = new LucyCruiseIconReplacementConverter();
                var maasWatermarkConverter = new MaasWatermarkConverter();
                var maasWatermarkTableConverter = new MaasWatermarkTableConverter();
                return new Dictionary<string, Action<IJsonToken, NreSpinResponse>>
                {
                    {"freeSpinModeName", (responseToken, nreResponse) => maasFsTitleConverter.Convert(responseToken, nreResponse)},
                    {"freeSpinMode", (responseToken, nreResponse) => maasFsIdConverter.Convert(responseToken, nreResponse)},
                    {"multiplyingWilds.positions", (responseToken, nreResponse) => maasFsMultiplierReplacement.Convert(responseToken, nreResponse)},
                    {"watermark", (responseToken, nreResponse) => maasWatermarkConverter.Convert(responseToken, nreResponse)},
                    {"watermarkTable", (responseToken, nreResponse) => maasWatermarkTableConverter.Convert(responseToken, nreResponse)},
                };
            }

            // Id 531 has only this single spin entry for the extra free-spin positions path.
            if (gameId == 531)
            {
                var maasExtraFsConverter = new SuperBucksFreeSpinModeConverter();
                return new Dictionary<string, Action<IJsonToken, NreSpinResponse>>
                {
                    {"extraFreeSpinAmounts.positions", (responseToken, nreResponse) => maasExtraFsConverter.Convert(responseToken, nreResponse)}
                };
            }

            // Any other id gets an empty table, so spin responses pass through without custom
            // mapping.
            return new Dictionary<string, Action<IJsonToken, NreSpinResponse>>();
        }

        /// <summary>
        /// Returns one delegate rather than a table. It is the `Convert` method group bound to a
        /// new converter instance, and it applies to the whole route response instead of a selected
        /// token.
        /// </summary>
        public MaasRouteResponseConverter GetRouteConvertersByGameId(int gameId)
        {
            if (gameId == 522)
            {
                var maasRouteConverter = new SocialSlotAndSnakesRouteResponseConverter();
                return maasRouteConverter.Convert;
            }
            
            if (gameId == 526)
            {
                var maasRouteConverter = new LucyCruiseRouteResponseConverter();
                return maasRouteConverter.Convert;
            }
            // A null result is accepted by `RouteResponseAdapter`, whose `Update` then returns
            // without doing anything.
            return null;
        }
    }
}
