/*
 * Turns server DTOs into the panel's immutable models. BuildAssetModel validates the watermark and
 * lines and maps each line's fractional progress to an integer step via ProgressCalculator, and
 * formats its text against the goal. It also resolves the character image from the player's
 * customization actions. The resulting PanelAssetModel is passed into BuildPanelConfig, whose
 * config derives its step list from the asset keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using BRITEVEX.StoriesMissions.Contracts;
using BRITEVEX.StoriesMissions.Dto.Assets;
using BRITEVEX.StoriesMissions.Model.Panel;
using BRITEVEX.StoriesMissions.Utils;
using BRITEVEX.StoriesMissions.Model.Assets;
using XLog;

namespace BRITEVEX.StoriesMissions.Model.Builder {
    public static class StoriesMissionsModelsBuilder {
        private const string CustomizationJoinCharacter = "_";
        
        public static PanelAssetModel BuildAssetModel(bool missionActive, string watermarkUrl, int progressGoal, PanelAssetDto panelAssetsDto,
            PanelCustomizationDto panelCustomizationDto, CustomizationActionDto[] customizationActionsDto) {
            // The watermark is checked only for an active mission; an inactive mission keeps
            // whatever URL it got and still builds its lines.
            if (missionActive && !StoriesMissionAssetsValidator.IsWatermarkUrlValid(watermarkUrl)) {
                return PanelAssetModel.Empty;
            }
            return new PanelAssetModel(
                watermarkUrl,
                BuildLineModels(panelAssetsDto, progressGoal, panelCustomizationDto, customizationActionsDto));
        }

        public static StoriesMissionPanelConfig BuildMissionConfig(PanelInfoDto panelInfoDto) {
            return new StoriesMissionPanelConfig(panelInfoDto.HolderId, panelInfoDto.WatermarkAssetId);
        }

        public static StoriesMissionPanelUiConfig BuildPanelConfig(PanelInfoDto panelInfoDto, PanelAssetModel assets) {
            // A panel counts as active only when its Id is non-empty.
            return new StoriesMissionPanelUiConfig(!String.IsNullOrEmpty(panelInfoDto.Id), panelInfoDto.IsPostponed, panelInfoDto.Progress,
                panelInfoDto.Goal, assets, panelInfoDto.FlamesAmount, panelInfoDto.ChapterIndex);
        }

        public static StoriesMissionSlotState BuildMissionSlotState(SlotActivitiesDto slotActivitiesDto) {
            return new StoriesMissionSlotState(slotActivitiesDto.IsFreeSpins);
        }

        private static Dictionary<int, PanelLineAssetModel> BuildLineModels(PanelAssetDto panelAssetsDto, int progressGoal,
            PanelCustomizationDto panelCustomizationDto, CustomizationActionDto[] customizationActionsDto) {
            // Built before line validation, so the actions array is turned into a dictionary even
            // when the lines are later rejected.
            var customizationActions = GetCustomizationActions(customizationActionsDto);
            Dictionary<int, PanelLineAssetModel> lineModels;
            // Invalid or missing lines yield an empty dictionary rather than a partial one, so the
            // panel then has no steps.
            if (StoriesMissionAssetsValidator.IsPanelLinesValid(panelAssetsDto)) {
                lineModels = new Dictionary<int, PanelLineAssetModel>(panelAssetsDto.lines.Length);
                foreach (var line in panelAssetsDto.lines) {
                    // Several lines can round to the same integer step for a given goal; the first
                    // one in array order wins and later ones are skipped.
                    int step = ProgressCalculator.GetStepFromPercentage(line.progress, progressGoal);
                    if (lineModels.ContainsKey(step)) {
                        continue;
                    }
                    lineModels.Add(step, new PanelLineAssetModel(
                        StoriesMissionDynamicTextFormatter.FormatGoalString(line.text, progressGoal),
                        line.backgroundImage, 
                        GetCharacterImage(line.characterImage, line.characterId, panelCustomizationDto, customizationActions)));
                }
            }
            else {
                lineModels = new Dictionary<int, PanelLineAssetModel>();
            }
            return lineModels;
        }

        private static string GetCharacterImage(string defaultImage, string characterId, PanelCustomizationDto panelCustomizationDto,
            Dictionary<string, string> customizationActions) {
            // Without a character id or any customization characters the line's own image is used
            // unchanged.
            if (String.IsNullOrEmpty(characterId) || panelCustomizationDto == null || panelCustomizationDto.characters.IsNullOrEmpty()) {
                return defaultImage;
            }
            var character = panelCustomizationDto.characters.FirstOrDefault(c => c.characterId == characterId);
            if (character == null) {
                return defaultImage;
            }
            // Builds one token per entry in the character's customizationData, taking the player's
            // ActionData for that action or "0" when the player has none.
            var customizationImageActions = new List<string>();
            foreach (var action in character.customizationData) {
                if(customizationActions.Keys.Contains(action)) {
                    customizationImageActions.Add(customizationActions[action]);
                } else {
                    customizationImageActions.Add("0");
                }
            }
            // For customizationData ["hat", "coat"] and actions {hat: "2"} the key is "2_0", which
            // must match an image key exactly or the default image is returned.
            var customizationKey = String.Join(CustomizationJoinCharacter, customizationImageActions);
            var characterImage = character.images.FirstOrDefault(i => i.key == customizationKey);
            if(characterImage == null) {
                return defaultImage;
            }
            return characterImage.image;
        }

        private static Dictionary<string, string> GetCustomizationActions(CustomizationActionDto[] customizationActions) {
            // Duplicate Action values make ToDictionary throw, so each action name must appear
            // once.
            return customizationActions.ToDictionary(a => a.Action, a => a.ActionData);
        }
    }
}
