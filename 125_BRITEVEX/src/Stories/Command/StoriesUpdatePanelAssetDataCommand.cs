/*
 * Publishes a ShowMissionPanel event on the StoriesMissions channel that carries panel state
 * derived from a story status. That state covers whether the mission is active, its id, progress
 * and goal, the watermark asset, flames amount, chapter index and customization entries. The
 * caller supplies the holder id, the panel and character asset ids and whether the panel is
 * postponed.
 */
using System.Linq;
using EventBus;
using EventBus.Serializable;
using BRITEVEX.Stories.Contracts;
using BRITEVEX.Stories.Model.Service;

namespace BRITEVEX.Stories.Command
{
    public class StoriesUpdatePanelAssetDataCommand
    {
        private readonly IEventBusService _eventBusService;
        
        public StoriesUpdatePanelAssetDataCommand(IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
        }
        
        public void Execute(StoryStatusModel storyStatus, string progressPanelHolderId,
            string panelAsset, string panelCharacterAsset, bool isPostponed)
        {
            _eventBusService.SerializeAndPublish(
                "BRITEVEX.StoriesMissions",
                
                "ShowMissionPanel",
                
                new PanelInfoDto
                {
                    IsPostponed = isPostponed,
                    IsActive = storyStatus.IsMissionActive(),
                    Id = storyStatus.GetMissionId(),
                    HolderId = progressPanelHolderId,
                    Progress = storyStatus.GetMissionProgress(),
                    Goal = storyStatus.GetMissionGoal(),
                    AssetId = panelAsset,
                    CharactersAssetId = panelCharacterAsset,
                    WatermarkAssetId = storyStatus.GetWatermarkAsset(),
                    CustomizationActions = GetCustomizations(storyStatus.Customization),
                    FlamesAmount = storyStatus.FlamesAmount,
                    ChapterIndex = storyStatus.Step.ChapterIndex
                });
        }
        
        /// <summary>
        /// Turns each customization entry into an action DTO, with the key as the action and the
        /// integer as text, so {"color": 3} becomes Action "color" and ActionData "3". An empty
        /// dictionary gives an empty array, and entries keep the dictionary's enumeration order.
        /// </summary>
        private static CustomizationActionDto[] GetCustomizations(System.Collections.Generic.Dictionary<string, int> customization)
        {
            return customization
                .Select(c => new CustomizationActionDto()
                    { Action = c.Key, ActionData = c.Value.ToString() })
                .ToArray();
        }
    }
}
