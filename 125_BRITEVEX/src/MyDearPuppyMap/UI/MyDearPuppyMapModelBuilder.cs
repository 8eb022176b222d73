/*
 * Turns a progress-map snapshot, chip data and UI configuration into one MyDearPuppyMapUIModel for
 * the puppy map screen. Build runs the private steps in a fixed order. The auto-select decision
 * comes first because both the active path and the selectable-locations map read it, and the
 * tickets, active path and selectable map then feed every location model. Map items are told apart
 * by string type and status values, and PATH items carry their endpoints as JSON in info, which is
 * parsed into a from/to DTO wherever a path is needed. Locations are the items whose type is a key
 * of the configuration's LocationArtNumbers.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Newtonsoft.Json;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.MyDearPuppyMap.UI.Configuration;
using BRITEVEX.MyDearPuppyMap.UI.Models;
using BRITEVEX.ProgressMap.Dto;
using BRITEVEX.ProgressMap.Model;

namespace BRITEVEX.MyDearPuppyMap.UI
{
    public static class MyDearPuppyMapModelBuilder
    {
        public static MyDearPuppyMapUIModel Build(
            MapModel model,
            ChipsDtoModel chipsDto,
            IMapUIConfiguration mapConfiguration)
        {
            bool isCollection = model.MapMode == MapMode.Collection;
            // Computed first because GetActivePath and GetSelectableModel both branch on it;
            // reordering these calls would leave them without the auto-select result.
            MyDearPuppyMapAutoSelectModel autoSelectModel = GetAutoSelectModel(model, mapConfiguration);
            MyDearPuppyMapTicketsModel ticketsModel = new MyDearPuppyMapTicketsModel(GetTicketsDto(model, mapConfiguration));
            MyDearPuppyMapPathModel activePath = GetActivePath(model, autoSelectModel, mapConfiguration);
            MyDearPuppyMapSelectableModel selectableModel = GetSelectableModel(model, autoSelectModel, mapConfiguration);
            // Needs the tickets, active path and selectable map built above, since each location's
            // colour and selectability is read from them.
            List<MyDearPuppyMapLocationModel> locationModels = GetLocationModels(model, ticketsModel, activePath, selectableModel, mapConfiguration);
            MyDearPuppyMapPathToLocationModel pathToLocation = PathToLocation(model, mapConfiguration);
            // The configuration decides which chip average is shown: the total-bet average when
            // UseTotalBet is set, otherwise the plain average bet.
            double averageBet = mapConfiguration.UseTotalBet ? chipsDto.AverageTotalBet : chipsDto.AverageBet;

            MyDearPuppyMapUIModel uiModel = new MyDearPuppyMapUIModel(
                isCollection,
                ticketsModel,
                activePath,
                locationModels,
                selectableModel,
                autoSelectModel,
                pathToLocation,
                chipsDto.Jackpot,
                averageBet);
            return uiModel;
        }

        private static MyDearPuppyMapPathToLocationModel PathToLocation(
            MapModel model,
            IMapUIConfiguration mapUIConfiguration)
        {
            // Only the first PATH among items whose level went down is used. With none, the method
            // returns null, so the UI model can carry a null path-to-location.
            MapItemDto pathToLocation = model.WithDecreasedLevel.FirstOrDefault(el => el.type == "PATH");
            if (pathToLocation != null)
            {
                MyDearPuppyMapFromToDto fromToDto = JsonConvert.DeserializeObject<MyDearPuppyMapFromToDto>(pathToLocation.info.ToString());

                return new MyDearPuppyMapPathToLocationModel(fromToDto.from, fromToDto.to, pathToLocation.maxLevel, mapUIConfiguration);
            }

            return null;
        }

        /// <summary>
        /// Auto-selection happens only when exactly one item in the whole map is READY. For
        /// example, two READY paths give Count 2, so both flags stay false and both items stay
        /// null.
        /// </summary>
        private static MyDearPuppyMapAutoSelectModel GetAutoSelectModel(
            MapModel model,
            IMapUIConfiguration mapUIConfiguration)
        {
            bool autoSelectPath = false;
            MapItemDto readyPath = null;
            bool autoSelectLocation = false;
            MapItemDto readyLocation = null;

            List<MapItemDto> readyItems = model.All.Where(el => el.status == "READY").ToList();

            if (readyItems.Count == 1)
            {
                // With a single ready item, each filtered list holds at most one element, so
                // FirstOrDefault just takes it.
                List<MapItemDto> readyWithTypePath = readyItems.Where(el => el.type == "PATH").ToList();
                if (!readyWithTypePath.IsNullOrEmpty())
                {
                    autoSelectPath = true;
                    readyPath = readyWithTypePath.FirstOrDefault();
                }

                // A ready item counts as a location when its type is listed in the configuration's
                // Locations, a separate list from LocationArtNumbers.
                List<MapItemDto> readyLocations = readyItems.Where(el => mapUIConfiguration.Locations.Contains(el.type)).ToList();
                if (!readyLocations.IsNullOrEmpty())
                {
                    autoSelectLocation = true;
                    readyLocation = readyLocations.FirstOrDefault();
                }
            }

            MyDearPuppyMapAutoSelectModel autoSelectModel = new MyDearPuppyMapAutoSelectModel(autoSelectLocation, readyLocation, autoSelectPath, readyPath);

            return autoSelectModel;
        }

        private static MyDearPuppyMapPathModel GetActivePath(
            MapModel model,
            MyDearPuppyMapAutoSelectModel autoSelectModel,
            IMapUIConfiguration mapUIConfiguration)
        {
            // Three sources are checked in turn and each later match overwrites the earlier one.
            // If none matches, the result is null, which IsLocationColor accepts.
            MyDearPuppyMapPathModel activePath = null;

            MapItemDto pathInProgress = model.All.FirstOrDefault(el => el.type == "PATH" && el.status == "PROGRESS");
            if (pathInProgress != null)
            {
                MyDearPuppyMapFromToDto pathInProgressFromToDto = JsonConvert.DeserializeObject<MyDearPuppyMapFromToDto>(pathInProgress.info.ToString());
                // Marks the path as having just risen in level when an item with the same id and
                // groupId is in WithIncreasedLevel.
                bool increasedPrevValue = !model.WithIncreasedLevel.IsNullOrEmpty() &&
                                      model.WithIncreasedLevel.Any(p => p.id == pathInProgress.id && p.groupId == pathInProgress.groupId);
                activePath = new MyDearPuppyMapPathModel(pathInProgress.level,
                                                         pathInProgress.maxLevel == pathInProgress.level,
                                                         pathInProgressFromToDto.from,
                                                         pathInProgressFromToDto.to,
                                                         increasedPrevValue,
                                                         mapUIConfiguration); 
            }

            // An auto-selected ready path replaces the in-progress one. For example, if path A is
            // PROGRESS and path B is the map's only READY item, B becomes the active path.
            if (autoSelectModel.AutoSelectPath)
            {
                MyDearPuppyMapFromToDto fromToDto = JsonConvert.DeserializeObject<MyDearPuppyMapFromToDto>(autoSelectModel.ReadyPath.info.ToString());
                bool increasedPrevValue = !model.WithIncreasedLevel.IsNullOrEmpty() &&
                                          model.WithIncreasedLevel.Any(p => p.id == autoSelectModel.ReadyPath.id &&
                                                                            p.groupId == autoSelectModel.ReadyPath.groupId);
                activePath = new MyDearPuppyMapPathModel(autoSelectModel.ReadyPath.level,
                                                         autoSelectModel.ReadyPath.maxLevel == autoSelectModel.ReadyPath.level,
                                                         fromToDto.from,
                                                         fromToDto.to,
                                                         increasedPrevValue,
                                                         mapUIConfiguration);
            }

            // When a location is auto-selected, the active path becomes the first PATH whose level
            // equals its maxLevel, overriding both earlier choices. If no path is at max level,
            // the earlier result is kept.
            if (autoSelectModel.AutoSelectLocation)
            {
                MapItemDto pathWithMaxLevel = model.All.FirstOrDefault(el => el.type == "PATH" &&
                                                                             el.level == el.maxLevel);
                if (pathWithMaxLevel != null)
                {
                    MyDearPuppyMapFromToDto pathInProgressFromToDto = JsonConvert.DeserializeObject<MyDearPuppyMapFromToDto>(pathWithMaxLevel.info.ToString());

                    bool increasedPrevValue = !model.WithIncreasedLevel.IsNullOrEmpty() &&
                                              model.WithIncreasedLevel.Any(p => p.id == pathWithMaxLevel.id &&
                                                                                p.groupId == pathWithMaxLevel.groupId);
                    activePath = new MyDearPuppyMapPathModel(pathWithMaxLevel.level,
                                                             pathWithMaxLevel.maxLevel == pathWithMaxLevel.level,
                                                             pathInProgressFromToDto.from,
                                                             pathInProgressFromToDto.to,
                                                             increasedPrevValue,
                                                             mapUIConfiguration);
                }
            }
            
            return activePath;
        }

        /// <summary>
        /// Maps each destination location item to the READY path leading to it, so
        /// GetLocationModels can tell which locations can be picked.
        /// </summary>
        private static MyDearPuppyMapSelectableModel GetSelectableModel(
            MapModel model,
            MyDearPuppyMapAutoSelectModel autoSelectModel,
            IMapUIConfiguration mapUIConfiguration)
        {
            Dictionary<MapItemDto, MapItemDto> locationsForSelectPaths = new Dictionary<MapItemDto, MapItemDto>();
            bool isCollection = model.MapMode == MapMode.Collection;
            // No selection is offered while a mini game exists, in collection mode, or when
            // anything was auto-selected; an empty map is returned in those cases.
            if (model.MiniGame != null || isCollection || autoSelectModel.AutoSelectLocation || autoSelectModel.AutoSelectPath)
            {
                return new MyDearPuppyMapSelectableModel(locationsForSelectPaths);
            }
            
            foreach (MapItemDto readyPath in model.All.Where(el => el.type == "PATH" && el.status == "READY"))
            {
                List<MapItemDto> locationsItems = GetLocationsItems(model.All, mapUIConfiguration);
                MyDearPuppyMapFromToDto fromToDto = JsonConvert.DeserializeObject<MyDearPuppyMapFromToDto>(readyPath.info.ToString());
                // First expects a location item whose type equals the path's "to" endpoint and
                // throws if none exists. If two ready paths lead to the same location, the later
                // one overwrites the entry.
                MapItemDto locationToSelect = locationsItems.First(el => el.type == fromToDto.to);
                // The keys are the same MapItemDto instances that GetLocationModels later
                // enumerates from model.All, so its ContainsKey lookup finds them.
                locationsForSelectPaths[locationToSelect] = readyPath;
            }

            return new MyDearPuppyMapSelectableModel(locationsForSelectPaths);
        }

        private static List<MyDearPuppyMapLocationModel> GetLocationModels(
            MapModel model,
            MyDearPuppyMapTicketsModel ticketsModel,
            MyDearPuppyMapPathModel activePath,
            MyDearPuppyMapSelectableModel selectableModel,
            IMapUIConfiguration mapUIConfiguration)
        {
            bool isSelectMode = model.MapMode == MapMode.Selection;
            List<MyDearPuppyMapLocationModel> locations = new List<MyDearPuppyMapLocationModel>();
            foreach (MapItemDto item in GetLocationsItems(model.All, mapUIConfiguration))
            {
                // A location can be collected as soon as its level is above zero.
                bool collectAvailable = item.level > 0;
                // Selection also requires Selection map mode and no mini game, on top of the
                // location being a key in the selectable map.
                bool selectAvailable = model.MiniGame == null && isSelectMode && selectableModel.LocationsForSelectPaths.ContainsKey(item);
                bool isColor = IsLocationColor(activePath, item, ticketsModel, mapUIConfiguration);
                // Unlike the ticket check, this match uses id and groupId, and a null or empty
                // WithIncreasedLevel counts as no increase.
                bool increasedPrevValue = !model.WithIncreasedLevel.IsNullOrEmpty() && model.WithIncreasedLevel.Any(p => p.id == item.id && p.groupId == item.groupId);
                
                MyDearPuppyMapLocationModel locationModel = new MyDearPuppyMapLocationModel(item.type, selectAvailable, isColor, collectAvailable, increasedPrevValue);
                locations.Add(locationModel);
            }

            return locations;
        }

        private static bool IsLocationColor(
            MyDearPuppyMapPathModel activePath,
            MapItemDto item,
            MyDearPuppyMapTicketsModel ticketsModel,
            IMapUIConfiguration mapUIConfiguration)
        {
            // The active path's destination is always coloured, even for the two locations
            // excluded just below.
            if (activePath != null && activePath.To == item.type)
            {
                return true;
            }
            // These two location types are never coloured through tickets, so they need no entry
            // in TicketsNameOfLocations.
            if (item.type == "LOUVRE" || item.type == "LAS_VEGAS")
            {
                return false;
            }
            // The indexer expects every other location type to have a ticket name mapping. The
            // location is then coloured only if the matching ticket exists and its level is above
            // zero.
            string ticketType = mapUIConfiguration.TicketsNameOfLocations[item.type];
            MyDearPuppyTicketDto ticket = ticketsModel.TicketsDto.FirstOrDefault(p => p.Type == ticketType);

            return ticket != null && ticket.Level > 0;
        }

        /// <summary>
        /// Builds one ticket entry per location that has a ticket mapping, in location order.
        /// Locations that share a ticket name produce repeated entries.
        /// </summary>
        private static List<MyDearPuppyTicketDto> GetTicketsDto(MapModel model, IMapUIConfiguration mapConfiguration)
        {
            List<MyDearPuppyTicketDto> ticketsDto = new List<MyDearPuppyTicketDto>();
            foreach (MapItemDto locationItem in GetLocationsItems(model.All, mapConfiguration))
            {
                if (mapConfiguration.TicketsNameOfLocations.ContainsKey(locationItem.type))
                {
                    string ticketType = mapConfiguration.TicketsNameOfLocations[locationItem.type];
                    // Expects a map item with the ticket's type to exist, since its id and level
                    // are read right after.
                    MapItemDto ticketItem = model.All.FirstOrDefault(el => el.type == ticketType);
                    // This previous-value check matches on id and type, whereas the location and
                    // path checks match on id and groupId.
                    bool collectedPrevValue = model.WithIncreasedLevel.Any(p => p.id == ticketItem.id && p.type == ticketItem.type);
                    ticketsDto.Add(new MyDearPuppyTicketDto(ticketItem.level, ticketType, collectedPrevValue));
                }
            }

            return ticketsDto;
        }

        /// <summary>
        /// Keeps the order of allItems, so location models and tickets follow the map's item order.
        /// </summary>
        private static List<MapItemDto> GetLocationsItems(MapItemDto[] allItems, IMapUIConfiguration mapConfiguration)
        {
            return allItems.Where(el => mapConfiguration.LocationArtNumbers.ContainsKey(el.type)).ToList();
        }
    }
}
