/*
 * Runs the mini-game's lifecycle. A preload call builds the GameRound scene and keeps it in
 * _round. A later start or restore call then makes that scene current, turns background music on,
 * runs the round loop until the server closes the bonus, and turns the music off. Preload has to
 * finish before OnStart or OnRestore, because both of them read _round. Constants holds the scene
 * path plus the object ids and state names inside that scene. Names ending in _Pattern are format
 * strings whose {0} is filled with a number.
 */
using System.Threading.Tasks;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Slots.Games.Game355.MiniGame.Rounds;

namespace BRITEVEX.Machines.Slots.Games.Game355.MiniGame
{
    public class Constants
    {
        /// <summary>
        /// GameRound returns this as its ScenePath, so this is the scene that each preload call
        /// builds.
        /// </summary>
        public const string Round0Scene_Path = "bonus/round0/scene.object";

        public const string Round0Scene_SoundsAnimals_Id = "sounds_animals";
        public const string Round0Scene_SoundsAnimals_Default_State = "default";
        /// <summary>
        /// A format pattern: string.Format with the value 1 gives "sound_1".
        /// </summary>
        public const string Round0Scene_SoundsAnimals_Sound_State_Pattern = "sound_{0}";

        public const string Round0Scene_SoundsGoddes_Id = "sounds_goddes";
        public const string Round0Scene_SoundsGoddes_Default_State = "default";
        public const string Round0Scene_SoundsGoddes_Sound_State_Pattern = "sound_{0}";

        public const string Round0Scene_SoundBg_Id = "sound_bg";
        public const string Round0Scene_SoundBg_Default_State = "default";
        public const string Round0Scene_SoundBg_Play_State = "play";

        /// <summary>
        /// Timers and the win effect each have a default state and a play state, and the same two
        /// names are used for all of them.
        /// </summary>
        public const string Round0Scene_TimerWait_Id = "timer_wait";
        public const string Round0Scene_TimerWait_Default_State = "default";
        public const string Round0Scene_TimerWait_Play_State = "play";

        public const string Round0Scene_TimerDoor_Id = "timer_door";
        public const string Round0Scene_TimerDoor_Default_State = "default";
        public const string Round0Scene_TimerDoor_Play_State = "play";

        public const string Round0Scene_EffectWin_Id = "effect_win";
        public const string Round0Scene_EffectWin_Default_State = "default";
        public const string Round0Scene_EffectWin_Play_State = "play";

        public const string Round0Scene_Animal_Render_Id = "render";
        public const string Round0Scene_Animal_Render_Default_State = "default";
        public const string Round0Scene_Animal_Render_Show_State = "show";

        /// <summary>
        /// Each _Id_Pattern is paired with a _Count constant. Every count in this class is set to
        /// 3.
        /// </summary>
        public const string Round0Scene_Animals_Id_Pattern = "animal_{0}";
        public const int Round0Scene_Animals_Count = 3;

        public const string Round0Scene_Goddes_Render_Id = "render";
        public const string Round0Scene_Goddes_Render_Default_State = "default";
        public const string Round0Scene_Goddes_Render_Show_State = "show";

        public const string Round0Scene_Goddess_Id_Pattern = "goddes_{0}";
        public const int Round0Scene_Goddess_Count = 3;

        public const string Round0Scene_ChoiceUi_Id = "choice_ui";
        public const string Round0Scene_ChoiceUi_Default_State = "default";
        /// <summary>
        /// GameRound.GetStartRoundAnimation uses these states in pairs. It plays the animated state
        /// for the round first, then switches to its _static counterpart.
        /// </summary>
        public const string Round0Scene_ChoiceUi_Goddes_State = "goddes";
        public const string Round0Scene_ChoiceUi_Animals_State = "animals";
        public const string Round0Scene_ChoiceUi_GoddesStatic_State = "goddes_static";
        public const string Round0Scene_ChoiceUi_AnimalsStatic_State = "animals_static";

        /// <summary>
        /// The goddess and animal effect groups both use the holder id holder_effectWin. If one
        /// string is changed without the other, the two groups stop matching.
        /// </summary>
        public const string Round0Scene_EffectsGoddes_HolderEffectWin_Id = "holder_effectWin";

        public const string Round0Scene_EffectsGoddess_Id_Pattern = "effectsGoddes_{0}";
        public const int Round0Scene_EffectsGoddess_Count = 3;

        public const string Round0Scene_EffectsGoddes_Default_State = "default";
        public const string Round0Scene_EffectsGoddes_Win_State = "win";
        public const string Round0Scene_EffectsGoddes_Frame_State = "frame";
        public const string Round0Scene_EffectsGoddes_Glow_State = "glow";

        public const string Round0Scene_EffectsAnimals_HolderEffectWin_Id = "holder_effectWin";

        public const string Round0Scene_EffectsAnimalss_Id_Pattern = "effectsAnimals_{0}";
        public const int Round0Scene_EffectsAnimalss_Count = 3;

        public const string Round0Scene_EffectsAnimals_Default_State = "default";
        public const string Round0Scene_EffectsAnimals_Win_State = "win";
        public const string Round0Scene_EffectsAnimals_Frame_State = "frame";
        public const string Round0Scene_EffectsAnimals_Glow_State = "glow";

        /// <summary>
        /// Goddess doors and animal doors use identical state names, and only their id patterns
        /// differ.
        /// </summary>
        public const string Round0Scene_DoorGoddess_Id_Pattern = "doorGoddes_{0}";
        public const int Round0Scene_DoorGoddess_Count = 3;

        public const string Round0Scene_DoorGoddes_LightStatic_State = "light_static";
        public const string Round0Scene_DoorGoddes_DimStatic_State = "dim_static";
        public const string Round0Scene_DoorGoddes_Win_State = "win";
        public const string Round0Scene_DoorGoddes_Up_State = "up";
        public const string Round0Scene_DoorGoddes_DimAnim_State = "dim_anim";
        public const string Round0Scene_DoorGoddes_Start_State = "start";
        public const string Round0Scene_DoorGoddes_WinStatic_State = "win_static";
        public const string Round0Scene_DoorGoddes_DimLose_State = "dim_lose";

        public const string Round0Scene_DoorAnimalss_Id_Pattern = "doorAnimals_{0}";
        public const int Round0Scene_DoorAnimalss_Count = 3;

        public const string Round0Scene_DoorAnimals_LightStatic_State = "light_static";
        public const string Round0Scene_DoorAnimals_DimStatic_State = "dim_static";
        public const string Round0Scene_DoorAnimals_Win_State = "win";
        public const string Round0Scene_DoorAnimals_Up_State = "up";
        public const string Round0Scene_DoorAnimals_DimAnim_State = "dim_anim";
        public const string Round0Scene_DoorAnimals_Start_State = "start";
        public const string Round0Scene_DoorAnimals_WinStatic_State = "win_static";
        public const string Round0Scene_DoorAnimals_DimLose_State = "dim_lose";

        public const string Round0Scene_ItemAnimalss_Id_Pattern = "itemAnimals_{0}";
        public const int Round0Scene_ItemAnimalss_Count = 3;

        public const string Round0Scene_ItemAnimals_Default_State = "default";
        /// <summary>
        /// Item states are patterns as well. They repeat GameConstants.StartStatePattern,
        /// PlayStatePattern and EndStatePattern in GameRound.cs, so a rename has to be made in both
        /// places.
        /// </summary>
        public const string Round0Scene_ItemAnimals_Anim_State_Pattern = "anim_{0}";
        public const string Round0Scene_ItemAnimals_End_State_Pattern = "end_{0}";
        public const string Round0Scene_ItemAnimals_Start_State_Pattern = "start_{0}";

        public const string Round0Scene_ItemGoddess_Id_Pattern = "itemGoddes_{0}";
        public const int Round0Scene_ItemGoddess_Count = 3;

        public const string Round0Scene_ItemGoddes_Default_State = "default";
        public const string Round0Scene_ItemGoddes_Anim_State_Pattern = "anim_{0}";
        public const string Round0Scene_ItemGoddes_End_State_Pattern = "end_{0}";
        public const string Round0Scene_ItemGoddes_Start_State_Pattern = "start_{0}";
    }

    public class MiniGame : MiniGameBaseNewEngine
    {
        /// <summary>
        /// Assigned by whichever preload call runs, and null until then.
        /// </summary>
        private GameRound _round;

        public override async Task OnStart()
        {
            // Passing null as the restore data makes the round loop start at the animal round.
            await GameRound(null);
        }

        public override async Task OnRestore()
        {
            // Reads the saved pick and item states. If either key is missing, the converter
            // returns the DTO without filling it.
            var dto = Processor.ProcessRestore<LegendOfElementsRestoreDto>(new LegendOfElementsRestoreConverter());
            await GameRound(dto);
        }

        public override async Task OnStartPreload()
        {
            // Both preload paths build the same scene. The restore path differs only later, in the
            // data handed to the round.
            var round = await Engine.BuildSceneAsync(() => new GameRound());
            _round = round;
        }

        public override async Task OnRestorePreload()
        {
            var round = await Engine.BuildSceneAsync(() => new GameRound());
            _round = round;
        }

        /// <summary>
        /// Shared by start and restore; restoreDto is null on a fresh start.
        /// </summary>
        async Task GameRound(LegendOfElementsRestoreDto restoreDto)
        {
            Engine.SetAsCurrentScene(_round.Scene, true);
            _round.SetBackgroundMusic(true);
            // Music is turned off only after the loop returns, which happens once the server
            // reports the bonus as Closed.
            await _round.WaitForResult(Processor, restoreDto);
            _round.SetBackgroundMusic(false);
        }
    }
}
