/*
 * Turns a component's data dictionary into a sound-action table and a resource path for
 * BackgroundSoundComponent. ModifyDefault starts from SoundActionConfig's default table, writes
 * one entry per item in "soundActionConfig" keyed by that item's name, and then pushes the table
 * and path to the component. DefaultConfigInit pushes only the defaults.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Configure;
using BRITEVEX.Machines.SlotEngine.Builders;

namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound
{
    public class BackgroundSoundConfigBuilder : BaseConfigBuilder<BackgroundSoundComponent>
    {
        public BackgroundSoundConfigBuilder()
        {
            // Registers ModifyDefault in the inherited Builder map under the key "ModifyDefault".
            Builder[nameof(ModifyDefault)] = ModifyDefault;
        }

        static void ModifyDefault(Dictionary<string, object> data, BackgroundSoundComponent target)
        {
            var soundConfig = SoundActionConfig.CreateDefaultConfig();

            // Entries are merged into the defaults: an item whose name matches an existing action
            // replaces it, and any other name adds a new action. Without "soundActionConfig" the
            // default table is used unchanged.
            if (data.ContainsKey("soundActionConfig"))
            {
                var actions = (List<Dictionary<string, object>>)ArtEngine.Core.ArtEngine.SlotEngineExt.ParseJArray(data["soundActionConfig"]);
                foreach (var item in actions)
                {
                    soundConfig[ArtEngine.Core.ArtEngine.SlotEngineExt.Str(item["name"])] = SoundActionConfigParser(item);
                }
            }

            // This default differs from the "slot/sounds.object" fallback in SetResourcePath,
            // which applies only when the path it receives is blank.
            var resourcePath = "slot/sounds/background/scene.object";
            
            if (data.ContainsKey("resourcePath"))
            {
                resourcePath = ArtEngine.Core.ArtEngine.SlotEngineExt.Str(data["resourcePath"]);
            }

            target.SetConfiguration(soundConfig);
            target.SetResourcePath(resourcePath);
        }

        private static SoundActionConfig SoundActionConfigParser(Dictionary<string, object> itemValue)
        {
            // Every key read here must be present in the item. A missing key makes the dictionary
            // indexer throw KeyNotFoundException.
            var soundActionType = GetSoundActionType(ArtEngine.Core.ArtEngine.SlotEngineExt.Str(itemValue["soundActionType"]));
            var duration = ArtEngine.Core.ArtEngine.SlotEngineExt.Int(itemValue["duration"]);
            
            var isSoundLooping = ArtEngine.Core.ArtEngine.SlotEngineExt.Bool(itemValue["isSoundLooping"]);
            var playSoundDuration = ArtEngine.Core.ArtEngine.SlotEngineExt.Int(itemValue["playSoundDuration"]);
            var shouldPlayForStart = ArtEngine.Core.ArtEngine.SlotEngineExt.Bool(itemValue["shouldPlayForStart"]);
            var playSoundData = new PlaySoundData(isSoundLooping, playSoundDuration, shouldPlayForStart);

            var changeVolumeDuration = ArtEngine.Core.ArtEngine.SlotEngineExt.Int(itemValue["changeVolumeDuration"]);
            // The volume value is read as a string, parsed to a double and then narrowed to a
            // float.
            var changeVolumeValue = (float)ArtEngine.Core.ArtEngine.SlotEngineExt.Double(ArtEngine.Core.ArtEngine.SlotEngineExt.Str(itemValue["value"]));
            var changeVolumeData = new ChangeVolumeData(changeVolumeDuration, changeVolumeValue);

            return new SoundActionConfig(soundActionType, new SoundActionData(duration, playSoundData, changeVolumeData));
        }

        private static SoundActionType GetSoundActionType(string soundActionType)
        {
            // Matches the exact enum member names. Anything else, including different casing such
            // as "play", yields Empty.
            switch (soundActionType)
            {
                case nameof(SoundActionType.Empty): return SoundActionType.Empty;
                case nameof(SoundActionType.Play): return SoundActionType.Play;
                case nameof(SoundActionType.Stop): return SoundActionType.Stop;
                case nameof(SoundActionType.Pause): return SoundActionType.Pause;
                case nameof(SoundActionType.ChangeVolume): return SoundActionType.ChangeVolume;
            }
            return SoundActionType.Empty;
        }

        protected override void DefaultConfigInit(Dictionary<string, object> data, BackgroundSoundComponent target)
        {
            target.SetConfiguration(SoundActionConfig.CreateDefaultConfig());
            target.SetResourcePath("slot/sounds/background/scene.object");
        }
    }
}
