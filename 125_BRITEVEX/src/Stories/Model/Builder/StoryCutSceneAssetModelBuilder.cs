/*
 * Combines a cut scene asset, its characters asset and the current story status into one
 * StoryCutSceneModel. Build checks the input in a set order. It first builds the question from the
 * status step's choices, where each question type has its own rules, then checks that every line's
 * speaker has a usable character. Any failure logs and returns null. Character models take their
 * resource tag, resource name and customization values from the per-character customization
 * states. The entry in the status's customization map selects which value is used, with the first
 * value as the fallback.
 */
namespace BRITEVEX.Stories.Model.Builder
{
    using System.Collections.Generic;
    using System.Linq;
    using Monosyne.Ext;
    using SF.Common.Utils;
    using BRITEVEX.Stories.Dto.Asset;
    using BRITEVEX.Stories.Model.CutScene;
    using BRITEVEX.Stories.Model.Service;
    using XLog;

    public static class StoryCutSceneAssetModelBuilder
    {
        /// <summary>
        /// The Question* constants and UpgradeBonus are the exact, case-sensitive type strings that
        /// BuildQuestion switches on. Any other string gives an Auto question.
        /// </summary>
        public const string QuestionToBeContinued = "toBeContinued";

        public const string QuestionRegular = "regular";

        public const string QuestionStyle = "styleSelection";

        public const string QuestionTitle = "title";

        public const string QuestionNewContentAvailable = "newContentAvailable";

        public const string UpgradeBonus = "updateBonus";

        /// <summary>
        /// Customization states with this type feed the resource tag and name. All other types go
        /// into the character's customization list.
        /// </summary>
        public const string CustomizationResource = "resource";

        /// <summary>
        /// Separator used when joining a prefix and resource customization values, for example
        /// "hero" and "blue" become "hero_blue".
        /// </summary>
        public const string CustomizationJoinCharacter = "_";

        private static readonly Logger Log = LogManager.Default.GetLogger("StoryCutSceneAssetModelBuilder");

        /// <summary>
        /// A NewContentAvailable question must have exactly this many choices.
        /// </summary>
        private const int NewContentAvailableChoicesAmount = 2;

        /// <summary>
        /// storyStatusModel must not be null, because its Step and Customization are read with no
        /// check. A null result means the cut scene was rejected.
        /// </summary>
        public static StoryCutSceneModel Build(CutSceneDto cutScene, CutSceneCharactersAssetDto characters,
            StoryStatusModel storyStatusModel, string stepId, int chapterIndex, int machineId, int runId)
        {
            if (cutScene == null)
            {
                Log.Error("Invalid cut scene asset");
                return null;
            }

            // The question is built before the characters are checked, so a bad question is logged
            // and rejected even when the characters are also invalid.
            var question = BuildQuestion(cutScene.question, storyStatusModel.Step.Choices);
            if (question == null || !CharactersValid(cutScene, characters))
            {
                return null;
            }

            return new StoryCutSceneModel(cutScene.autoSwitchTimeSec, cutScene.autoCloseTimeSec,
                BuildCharacters(characters, storyStatusModel.Customization), BuildLines(cutScene.lines), question,
                stepId, chapterIndex, machineId, cutScene.bgSound, runId,
                storyStatusModel.Step.IsCanBeSkipped, storyStatusModel.FlamesAmount);
        }

        /// <summary>
        /// A missing question dto and an unrecognised type both give an Auto question with the
        /// step's choices. Only the NewContentAvailable and StyleSelection paths can return null.
        /// </summary>
        private static StoryCutSceneQuestionModel BuildQuestion(CutSceneQuestionDto dto, StoryChoiceModel[] choices)
        {
            if (dto == null)
            {
                return new StoryCutSceneQuestionModel(StoryCutSceneQuestionType.Auto, choices);
            }

            var type = dto.type;
            switch (type)
            {
                case QuestionToBeContinued:
                    return new StoryCutSceneQuestionModel(StoryCutSceneQuestionType.ToBeContinued, choices);
                case QuestionStyle:
                    return BuildStyleQuestion(dto, choices);
                case QuestionRegular:
                    return BuildRegularQuestion(dto, choices);
                case QuestionTitle:
                    // Title and StyleSelection questions keep only the text. Regular questions
                    // also keep the background image.
                    return new StoryCutSceneQuestionModel(StoryCutSceneQuestionType.Title, choices, question: dto.text);
                case UpgradeBonus:
                    return new StoryCutSceneQuestionModel(StoryCutSceneQuestionType.UpgradeBonus, choices);
                case QuestionNewContentAvailable:
                    return BuildNewContentAvailableQuestion(choices);
            }

            return new StoryCutSceneQuestionModel(StoryCutSceneQuestionType.Auto, choices);
        }

        /// <summary>
        /// Checks every choice in order and stops at the first failure. Each choice needs a
        /// significant AverageBet and a type of keep_playing or unlock_now. Having one of each type
        /// is not required, so two keep_playing choices pass.
        /// </summary>
        private static StoryCutSceneQuestionModel BuildNewContentAvailableQuestion(StoryChoiceModel[] choices)
        {
            if (choices.Length != NewContentAvailableChoicesAmount)
            {
                Log.Error($"Choices amount for NewContentAvailable should be:{NewContentAvailableChoicesAmount}, but received:{choices.Length}");
                return null;
            }

            foreach (var choice in choices)
            {
                if (choice.AverageBet.IsInsignificant())
                {
                    Log.Error("No averageBet set for choice " + choice.Id);
                    return null;
                }

                if (choice.Type != StoryNewContentChoiceType.ChoiceTypeKeepPlaying
                    && choice.Type != StoryNewContentChoiceType.ChoiceTypeUnlockNow)
                {
                    Log.Error("Incorrect type for choice:" + choice.Type +". Should be " + StoryNewContentChoiceType.ChoiceTypeKeepPlaying
                    + " or " + StoryNewContentChoiceType.ChoiceTypeUnlockNow);
                    return null;
                }
            }

            return new StoryCutSceneQuestionModel(StoryCutSceneQuestionType.NewContentAvailable, choices);
        }

        /// <summary>
        /// Choices without assets and a missing text are only logged. This builder never returns
        /// null.
        /// </summary>
        private static StoryCutSceneQuestionModel BuildRegularQuestion(CutSceneQuestionDto dto,
            StoryChoiceModel[] choices)
        {
            foreach (var choice in choices)
            {
                if (string.IsNullOrEmpty(choice.AssetId))
                {
                    Log.Error("No asset set for choice " + choice.Id);
                }
            }

            if (string.IsNullOrEmpty(dto.text))
            {
                Log.Error("No text for regular type question");
            }

            return new StoryCutSceneQuestionModel(StoryCutSceneQuestionType.Regular, choices, dto.backgroundImage, dto.text);
        }

        /// <summary>
        /// Rejects the question if more than one choice is default, or if any non-default choice
        /// lacks an asset id. A default choice may have no asset. Zero defaults is allowed.
        /// </summary>
        private static StoryCutSceneQuestionModel BuildStyleQuestion(CutSceneQuestionDto dto, StoryChoiceModel[] choices)
        {
            if (choices.Count(c => c.IsDefault) > 1)
            {
                string choicesIds = string.Join(",", choices.Where(c => c.IsDefault).Select(c => c.Id));
                Log.Error("Number of default choices: " + choicesIds + ". Type styleSelection supports only one default choice");
                return null;
            }

            if (choices.Any(c => !c.IsDefault && string.IsNullOrEmpty(c.AssetId)))
            {
                string choicesIds = string.Join(",", choices.Where(c => !c.IsDefault && string.IsNullOrEmpty(c.AssetId)).Select(c => c.Id).ToArray());
                Log.Error("No asset set for choices " + choicesIds);
                return null;
            }

            return new StoryCutSceneQuestionModel(StoryCutSceneQuestionType.StyleSelection, choices, question: dto.text);
        }

        /// <summary>
        /// A cut scene with no lines is valid whatever its characters are. Otherwise every line's
        /// characterId must match a character id. After that, every character must pass the
        /// presentation check, including characters that no line uses.
        /// </summary>
        private static bool CharactersValid(CutSceneDto dto, CutSceneCharactersAssetDto charactersDto)
        {
            if (dto.lines.IsNullOrEmpty())
            {
                return true;
            }

            if (charactersDto == null || charactersDto.characters.IsNullOrEmpty())
            {
                Log.Info("Characters assets are empty");
                return false;
            }

            foreach (var line in dto.lines)
            {
                if (charactersDto.characters.All(c => c.id != line.characterId))
                {
                    Log.Error("Missing character with id " + line.characterId);
                    return false;
                }
            }

            return CharactersPresentationValid(charactersDto.characters);
        }

        private static bool CharactersPresentationValid(CutSceneCharacterDto[] characters)
        {
            foreach (var character in characters)
            {
                if (!CharacterPresentationValid(character))
                {
                    Log.Info("Invalid resource info for animated character with id " + character.id);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// A character passes if it is animated, meaning both resourceTag and resourceVersion are
        /// set, or if it has a static image.
        /// </summary>
        private static bool CharacterPresentationValid(CutSceneCharacterDto character)
        {
            if (IsCharacterAnimated(character))
            {
                return true;
            }

            return !string.IsNullOrEmpty(character.image);
        }

        /// <summary>
        /// Character ids must be unique, because Dictionary.Add throws on a duplicate key. A null
        /// or empty characters asset gives an empty map. Flippable is the inverse of the dto's
        /// nonFlippable flag.
        /// </summary>
        private static Dictionary<string, StoryCutSceneCharacterModel> BuildCharacters(CutSceneCharactersAssetDto charactersDto, Dictionary<string,int> customizationConfig)
        {
            var characters = new Dictionary<string, StoryCutSceneCharacterModel>();
            if (charactersDto == null || charactersDto.characters.IsNullOrEmpty())
            {
                return characters;
            }

            foreach (var characterDto in charactersDto.characters)
            {
                characters.Add(characterDto.id, new StoryCutSceneCharacterModel(characterDto.image, 
                    characterDto.namePlateImage,
                    GetResourceTag(characterDto, customizationConfig), GetResourceName(characterDto, customizationConfig),
                    IsCharacterAnimated(characterDto), BuildCustomization(characterDto, customizationConfig),
                    !characterDto.nonFlippable));
            }

            return characters;
        }

        /// <summary>
        /// No prefix is passed, so the list holds only the chosen values of the non-resource
        /// states, in the dto's order.
        /// </summary>
        private static string[] BuildCustomization(CutSceneCharacterDto characterDto,
            Dictionary<string, int> customizationConfig)
        {
            return GetCustomization(characterDto, s => s.type != CustomizationResource, customizationConfig).ToArray();
        }

        /// <summary>
        /// For example, resourceTag "hero" and one resource state whose chosen value is "b" give
        /// "hero_b". With no resource states the result is just "hero".
        /// </summary>
        private static string GetResourceTag(CutSceneCharacterDto characterDto, Dictionary<string, int> customizationData)
        {
            var resourceCustomization = GetCustomization(characterDto, s => s.type == CustomizationResource,
                customizationData, characterDto.resourceTag);
            return string.Join(CustomizationJoinCharacter, resourceCustomization);
        }

        /// <summary>
        /// Built the same way as the tag, but prefixed with resourceVersion, so tag and name share
        /// the same resource values after their prefixes.
        /// </summary>
        private static string GetResourceName(CutSceneCharacterDto characterDto, Dictionary<string, int> customizationData)
        {
            var resourceCustomization = GetCustomization(characterDto, c => c.type == CustomizationResource,
                customizationData, characterDto.resourceVersion);
            return string.Join(CustomizationJoinCharacter, resourceCustomization);
        }

        /// <summary>
        /// The list starts with the prefix if it is non-empty, then adds one value per filtered
        /// state. The value is the one at the index stored for the state id, if that index is below
        /// the values length, and values[0] otherwise. For example, a stored index of 2 with two
        /// values falls back to values[0]. This means every state needs at least one value.
        /// </summary>
        private static List<string> GetCustomization(CutSceneCharacterDto characterDto,
            System.Func<CutSceneCharacterCustomizationDto, bool> customizationTypeFilter,
            Dictionary<string,int> customizationData, string prefix = null)
        {
            var customization = new List<string>();

            if (!string.IsNullOrEmpty(prefix))
            {
                customization.Add(prefix);
            }

            if (characterDto.customizationStates == null)
            {
                return customization;
            }

            foreach (var customizationTypeData in characterDto.customizationStates.Where(customizationTypeFilter))
            {
                string value;
                int index;
                if (customizationData.TryGetValue(customizationTypeData.id, out index) && index < customizationTypeData.values.Length)
                {
                    value = customizationTypeData.values[index];
                }
                else
                {
                    value = customizationTypeData.values[0];
                }

                customization.Add(value);
            }

            return customization;
        }

        /// <summary>
        /// A null array gives an empty array, so StoryCutSceneModel.HasLines can read Length
        /// safely. Otherwise the lines map one to one, keeping their order.
        /// </summary>
        private static StoryCutSceneLineModel[] BuildLines(CutSceneLineDto[] lines)
        {
            if (lines == null)
            {
                return new StoryCutSceneLineModel[0];
            }

            var lineModels = new StoryCutSceneLineModel[lines.Length];
            for (var index = 0; index < lineModels.Length; index++)
            {
                var line = lines[index];
                lineModels[index] = new StoryCutSceneLineModel(line.characterId, line.speakerId, line.text,
                    line.backgroundImage, line.speechSound, line.emotionSound, line.animation);
            }

            return lineModels;
        }

        private static bool IsCharacterAnimated(CutSceneCharacterDto character)
        {
            return !string.IsNullOrEmpty(character.resourceTag) && !string.IsNullOrEmpty(character.resourceVersion);
        }
    }
}
