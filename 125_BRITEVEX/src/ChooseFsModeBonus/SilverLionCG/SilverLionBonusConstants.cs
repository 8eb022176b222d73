/*
 * Names of the scene objects, states and sound that the SilverLion bonus drives, plus the mapping
 * from those names to object paths within a scene resource. The action builder builds its object
 * and state names from these constants. The configuration feeds the mapping to the resource
 * parser.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.ChooseFsModeBonus.SilverLionCG
{
    /// <summary>
    /// Names such as WinPattern, DimmedPattern, TitleForWin and StartButtonUp are state values
    /// given to ChangeState. They are not objects, so they have no entry in the mapping.
    /// </summary>
    public class SilverLionBonusConstants
    {
        public const string SoundBgId = "sound_bg";
        public const string GameId = "game";
        public const string ItemPattern = "item_";
        public const string FreespinsText = "freespins_text";
        public const string IconInTitle = "win_icon";
        public const string FsCountInTitle = "txt_freeSpins";
        public const string Title = "txt";
        public const string TitleForWin = "txt_1";
        public const string WinPattern = "win_";
        public const string DimmedPattern = "dimmed_";
        public const string StartButton = "btn_start";
        public const string StartButtonUp = "up";
        
        /// <summary>
        /// Every key maps to a path with the same name under the given resource. Renaming a
        /// constant therefore changes both the name the builder animates and the scene path it
        /// resolves to.
        /// </summary>
        public static Dictionary<string, ObjectPath> PickBonusIdMapping(string resourcePath)
        {
            // Item entries use the "[0..4]" pattern in both key and path, covering the item_0,
            // item_1 names the action builder generates and their freespins_text children.
            return new Dictionary<string, ObjectPath>
            {
                { SoundBgId, new ObjectPath(resourcePath, SoundBgId) },

                { GameId, new ObjectPath(resourcePath, GameId) },

                { $"{ItemPattern}[0..4]", new ObjectPath(resourcePath, $"{ItemPattern}[0..4]") },
                { $"{ItemPattern}[0..4]/{FreespinsText}", new ObjectPath(resourcePath, $"{ItemPattern}[0..4]/{FreespinsText}") },

                { IconInTitle, new ObjectPath(resourcePath, IconInTitle) },
                { FsCountInTitle, new ObjectPath(resourcePath, FsCountInTitle) },
                { Title, new ObjectPath(resourcePath, Title) },

                { StartButton, new ObjectPath(resourcePath, StartButton) }
            };
        }
    }
}
