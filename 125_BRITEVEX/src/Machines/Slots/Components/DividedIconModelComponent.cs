/*
 * An icon model component configured through a data dictionary passed to InitData, in one of two
 * ways. A SetIconModel entry picks the icon model type and its animation names, and
 * CreateIconModel then builds a free-fall icon model when that type is FreeFall. Any other
 * dictionary describes the scatter and symbol layout, from which InitData builds a composite icon
 * model factory and installs it with SetIconModelFactory. Icon and sound scenes are resolved in
 * deep path mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components
{
    public class DividedIconModelComponent : IconModelComponent, IFeatureCore
    {
        private enum IconModelType
        {
            None,
            FreeFall
        }

        /// <summary>
        /// While this is None, CreateIconModel defers to the base. Only a SetIconModel entry in
        /// InitData changes it.
        /// </summary>
        private IconModelType _configuredIconModelType;
        private string _animationName = string.Empty;
        private string _explodeAnimationName = string.Empty;

        public DividedIconModelComponent()
        {
            IconsPathMode = ScenePathMode.Deep;
            SoundsPathMode = ScenePathMode.Deep;
        }

        protected override IIconModel CreateIconModel(AbstractNode icons, AbstractNode sounds)
        {
            if (_configuredIconModelType == IconModelType.FreeFall)
            {
                // The animation names are passed explode-first.
                return new FreeFallIconModel(icons, sounds, CreateIconNameConvention(), new[] {_explodeAnimationName, _animationName});
            }
            
            return base.CreateIconModel(icons, sounds);
        }

        public void InitData(Dictionary<string, object> data)
        {
            // A null, empty or single-entry dictionary is ignored and leaves the configuration
            // unchanged.
            if (data == null || data.Count <= 1)
            {
                return;
            }
        
            // All three conditions must hold. A dictionary with initDataType SetIconModel but no
            // iconModelType falls through to the layout branch below.
            if (data.ContainsKey("initDataType") && data["initDataType"].ToString() == "SetIconModel" && data.ContainsKey("iconModelType"))
            {
                // Enum.Parse is case-sensitive here and throws for any name other than None or
                // FreeFall. AnimationName and ExplodeAnimationName must also be present, or the
                // indexer throws.
                _configuredIconModelType = (IconModelType)Enum.Parse(typeof(IconModelType), data["iconModelType"].ToString());
                _animationName = data["AnimationName"].ToString();
                _explodeAnimationName = data["ExplodeAnimationName"].ToString();
            }
            else
            {
                // Every key read in this branch is required; a missing one makes the dictionary
                // indexer throw.
                var regularScatterIconIndex = Convert.ToInt32(data["RegularScatterIconIndex"]);
                var freeSpinScatterIconIndex = Convert.ToInt32(data["FreeSpinScatterIconIndex"]);
                var startIconIndexExceptScatter = Convert.ToInt32(data["StartIconIndexExceptScatter"]);
                var maxIconCount = Convert.ToInt32(data["maxIconCount"]);
                var regularScatterIconGraphicsId = Convert.ToString(data["ScatterStaticIconIdPattern"]);
                // The value may be anything JArray.FromObject accepts, and each element is cast to
                // int.
                var fiveReelsArray = JArray.FromObject(data["FiveReelsArray"]).Select(jv => (int) jv).ToArray();

                // The mapping is parsed as JSON from the value's string form and passed as both
                // mapping arguments below.
                var scatterIconMapping = JsonConvert.DeserializeObject<KeyValuePair<int, int>[]>(data["ScatterIconMapping"].ToString());
                

                // Builds two factory entries. The first is the per-reel scatter factory wrapped by
                // the mapping, paired with the regular and free-spin scatter indices. The second
                // is a symbol factory built from maxIconCount and startIconIndexExceptScatter,
                // paired with an empty index list.
                SetIconModelFactory(new ComplexIconModelFactory(new[]
                {
                    new ComplexIconModelFactoryParam(
                        new MappedIconModelFactory(
                            new PerReelIconModelFactory(
                                new[]
                                {
                                    new PerReelIconParam(
                                        regularScatterIconIndex,
                                        regularScatterIconGraphicsId,
                                        string.Empty,
                                        fiveReelsArray
                                    )
                                }
                            ),
                            scatterIconMapping,
                            scatterIconMapping
                        ),
                        new[] { regularScatterIconIndex, freeSpinScatterIconIndex }
                    ),
                    new ComplexIconModelFactoryParam(
                        new SymbolIconModelFactory(
                            maxIconCount,
                            startIconIndexExceptScatter,
                            null
                        ),
                        Core.Utils.Array<int>.Empty
                    )
                }));
            }
        }
    }
}
