/*
 * Holds a fully built cut scene: its timings, background sound, lines, question with its choices,
 * the step and run identifiers, the skip flag and the flames amount. Characters are kept privately
 * in a map keyed by character id. They are reached through lookups that return null or an empty
 * array for unknown ids. GetFirstAvailableChoice picks a choice from the question for cases where
 * the player makes no pick.
 */
namespace BRITEVEX.Stories.Model.CutScene
{
    using System.Collections.Generic;
    using System.Linq;
    using BRITEVEX.Stories.Model.Service;

    public class StoryCutSceneModel
    {
        public readonly StoryCutSceneLineModel[] Lines;

        public readonly StoryCutSceneQuestionModel Question;

        public readonly string StepId;

        public readonly int ChapterIndex;

        public readonly int MachineId;

        public readonly int AutoSwitchTimeSec;

        public readonly int AutoCloseTimeSec;

        public readonly string BgSoundUrl;

        public readonly int RunId;

        public readonly bool IsCanBeSkipped;

        public readonly int FlamesAmount;

        /// <summary>
        /// Keyed by character id, which matches the characterId of each line.
        /// </summary>
        private readonly Dictionary<string, StoryCutSceneCharacterModel> _characters;

        public StoryCutSceneModel(int autoSwitchTimeSec, int autoCloseTimeSec, Dictionary<string, StoryCutSceneCharacterModel> characters, StoryCutSceneLineModel[] lines, StoryCutSceneQuestionModel question, string stepId, int chapterIndex, int machineId, string bgSoundUrl, int runId, bool isCanBeSkipped, int flamesAmount)
        {
            _characters = characters;
            Lines = lines;
            Question = question;
            AutoSwitchTimeSec = autoSwitchTimeSec;
            AutoCloseTimeSec = autoCloseTimeSec;
            StepId = stepId;
            ChapterIndex = chapterIndex;
            MachineId = machineId;
            BgSoundUrl = bgSoundUrl;
            RunId = runId;
            IsCanBeSkipped = isCanBeSkipped;
            FlamesAmount = flamesAmount;
        }

        /// <summary>
        /// Lines must not be null. The builder supplies an empty array when the asset has no lines.
        /// </summary>
        public bool HasLines()
        {
            return Lines.Length != 0;
        }

        /// <summary>
        /// Returns null for an unknown id, so callers must check the result before using it.
        /// </summary>
        public StoryCutSceneCharacterModel GetCharacter(string id)
        {
            if (!_characters.ContainsKey(id))
            {
                return null;
            }

            return _characters[id];
        }

        /// <summary>
        /// A default choice wins even if it is locked. Only when there is no default does the first
        /// unlocked choice count. For example, choices [locked A, unlocked B] give B, but [locked
        /// default A, B] give A. The result is null if there is no default and every choice is
        /// locked.
        /// </summary>
        public StoryChoiceModel GetFirstAvailableChoice()
        {
            var choice = Question.Choices.FirstOrDefault(c => c.IsDefault);
            if (choice == null)
            {
                choice = Question.Choices.FirstOrDefault(c => !c.Locked);
            }

            return choice;
        }

        /// <summary>
        /// Returns a new empty array for an unknown id, never null.
        /// </summary>
        public string[] GetCharacterCustomizations(string id)
        {
            StoryCutSceneCharacterModel characterModel;
            if (_characters.TryGetValue(id, out characterModel))
            {
                return characterModel.Customizations;
            }

            return new string[0];
        }
    }
}
