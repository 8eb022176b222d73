/*
 * Builds per-reel anticipation events for one anticipator config. For each geometry whose index
 * equals config.GameFieldId, every low-level DTO in the nested lowData grid is turned into an
 * AnticipatorState by the injected convertor. CreateAnticipationEvents then wraps each reel's
 * state list into an AnticipationEvent that carries the config's anticipator id and priority.
 * Geometries on other fields produce nothing.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic
{
    public class AnticipationDataBuilderAlgoritm
    {
        private readonly IAnticipationDtoConvertor _convertor;
        private readonly List<GameFieldGeometryModel> _gameFieldsGeometryList;

        public AnticipationDataBuilderAlgoritm(List<GameFieldGeometryModel> gameFieldsGeometryList, IAnticipationDtoConvertor convertor)
        {
            _gameFieldsGeometryList = gameFieldsGeometryList;
            _convertor = convertor;
        }

        /// <summary>
        /// The outer list of lowData is treated as reels, so entry i becomes the state list of the
        /// event for reel i. It must have at least ReelsAmount entries, otherwise
        /// CreateAnticipationEvents throws; entries past that are converted but not emitted. With
        /// no matching geometry the result is empty, and a field index listed twice yields its
        /// events twice.
        /// </summary>
        public List<AnticipationEvent> GenerateAnticipationReelModel(SpinResponseEx spinContext, List<List<LowLevelDto>> lowData, AnticipationBaseTypeConfig config)
        {
            var anticipationReelEventsList = new List<AnticipationEvent>();
            foreach (var gameFieldGeometryModel in _gameFieldsGeometryList)
            {
                var gameFieldId = gameFieldGeometryModel.GameFieldIndex;
                if (gameFieldId == config.GameFieldId)
                {
                    var reelsAmount = gameFieldGeometryModel.ReelsAmount;
                    var reelsStates = new List<List<AnticipatorState>>();
                    for (var i = 0; i < lowData.Count; i++)
                    {
                        reelsStates.Add(new List<AnticipatorState>());
                        for (var j = 0; j < lowData[i].Count; j++)
                        {
                            // Each DTO gets its own context built from the same config and spin
                            // response, so every state of this call carries the config's
                            // anticipator id.
                            reelsStates[i].Add(_convertor.Convert(new AnticipationDtoConvertorContext(lowData[i][j], config, spinContext)));
                        }
                    }
                    anticipationReelEventsList.AddRange(CreateAnticipationEvents(gameFieldId, reelsStates, reelsAmount, config));
                }
            }
            return anticipationReelEventsList;
        }

        protected List<AnticipationEvent> CreateAnticipationEvents(int gameFieldIndex,
                                                                   List<List<AnticipatorState>> reelsStates,
                                                                   int reelsAmount,
                                                                   AnticipationBaseTypeConfig config)
        {
            var anticipationReelEventsList = new List<AnticipationEvent>();
            // One event per reel from 0 to reelsAmount - 1, so events come out in reel order; the
            // sound presenter treats the list's last event as the last reel.
            for (var reelIndex = 0; reelIndex < reelsAmount; reelIndex++)
            {
                var anticipationReelModel = new AnticipationEvent
                {
                    GameFieldIndex = gameFieldIndex,
                    ReelIndex = reelIndex,
                    AnticipatorId = config.AnticipatorId,
                    Priority = config.Priority,
                    States = reelsStates[reelIndex]
                };
                anticipationReelEventsList.Add(anticipationReelModel);
            }

            return anticipationReelEventsList;
        }
    }
}
