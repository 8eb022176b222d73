/*
 * Builds the icon and sound scenes for a slot and the icon model that reads them. InitData turns
 * configuration into flags, paths and an optional icon model factory. OnLoad registers builders
 * for the icons and sounds resources under their paths. OnInitialize fetches both, attaches the
 * sounds to the root scene and stores the model from CreateIconModel in GameEnvironment. The path
 * properties are evaluated again at each step, so the path modes and sound path must stay the same
 * between OnLoad and OnInitialize. OnDispose detaches and disposes the sounds node added at
 * initialization.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArtEngine.Core;
using ArtEngine.Core.ArtEngine;
using Autofac;
using JsonParser.Contract;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ReelsEngine;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys;
using BRITEVEX.Machines.Slots.Components.Promotions.FastCash;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using BRITEVEX.Machines.Slots.PickBonus;
using BRITEVEX.Machines.Slots.Promotions.BetPromotions;
using BRITEVEX.Machines.Slots.TreasureHuntMiniGame;
using BRITEVEX.Machines.Slots.Tournament;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Slots.FreeFallSlot;
using Game = BRITEVEX.Machines.Slots.Common.BaseGame.Game;

namespace BRITEVEX.Machines.Slots.Components
{
    public class IconModelComponent : SlotComponentBase, IFeatureCore
    {
        #region constants

        /// <summary>
        /// Key in the InitData dictionary whose string value picks one of the four factory types
        /// below; any other string, or a value that is not a string, leaves the factory as it was.
        /// </summary>
        private const string FACTORY_TYPE_KEY = "IconModelFactoryType";
        private const string PER_REEL_FACTORY_TYPE = "PerReelIconModelFactory";
        private const string ANTICIPATION_FACTORY_TYPE = "AnticipationIconModelFactory";
        private const string MAPPED_FACTORY_TYPE = "MappedIconModelFactory";
        private const string EXPANDING_WILDS_FACTORY_TYPE = "ExpandingWildsIconModelFactory";

        #endregion
        /// <summary>
        /// These keep their default enum value unless InitData parses a mode name from the
        /// IconsPathMode or SoundsPathMode keys; a value outside Deep, Flat and Custom makes the
        /// matching path property throw NotSupportedException.
        /// </summary>
        public ScenePathMode SoundsPathMode;
        public ScenePathMode IconsPathMode;

        /// <summary>
        /// Returned only when SoundsPathMode is Custom and GetSoundsPath is not overridden, so a
        /// SoundsPath entry in InitData has no effect in Deep or Flat mode; the default equals the
        /// Deep path.
        /// </summary>
        private string _soundPath = "slot/sounds/sounds.object";
        protected IIconModelFactory IconModelFactory;

        private bool _isFastCash;
        /// <summary>
        /// Stays null when the parameterless constructor is used, which keeps the fast cash wrapper
        /// from ever being applied.
        /// </summary>
        private readonly FastCashPromotionRepository _repository;

        private bool _freeFallIconModel;
        private bool _customModel;
        /// <summary>
        /// Icon ids whose sound mapping is shifted down in the custom model; read from DoubleIds
        /// and required whenever CustomModel is true, because CreateIconModel enumerates it on that
        /// path.
        /// </summary>
        private int[] _doubledIds;

        public IconModelComponent() { }
        public IconModelComponent(Promotions.PromotionsRepositoryComponent repositoryComponent)
        {
            _repository = repositoryComponent.GetRepository<FastCashPromotionRepository>();
        }

        /// <summary>
        /// Custom mode defers to GetIconsPath, which by default returns the same path as Deep.
        /// </summary>
        public string IconsPath
        {
            get
            {
                switch (IconsPathMode)
                {
                    case ScenePathMode.Deep:
                        return "slot/icons/icons.object";
                    case ScenePathMode.Flat:
                        return "slot/icons.object";
                    case ScenePathMode.Custom:
                        return GetIconsPath();
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        public string SoundsPath
        {
            get
            {
                switch (SoundsPathMode)
                {
                    case ScenePathMode.Deep:
                        return "slot/sounds/sounds.object";
                    case ScenePathMode.Flat:
                        return "slot/sounds.object";
                    case ScenePathMode.Custom:
                        return GetSoundsPath();
                    default:
                        throw new NotSupportedException();
                }
            }
        }
        
        /// <summary>
        /// Icon count limit for the default model path only; the custom model path passes 33
        /// directly and factories carry their own limits.
        /// </summary>
        public int MaxIconCount = 33;

        /// <summary>
        /// Replaces any factory set earlier, including one set by InitData, so the last call wins;
        /// it takes effect only if made before CreateIconModel runs.
        /// </summary>
        public void SetIconModelFactory(IIconModelFactory iconModelFactory)
        {
            IconModelFactory = iconModelFactory;
        }

        protected virtual string GetIconsPath() => "slot/icons/icons.object";

        protected virtual string GetSoundsPath() => _soundPath;

        protected override void OnLoad()
        {
            // Only registers builders keyed by path; the scenes are created through SceneFactory
            // when a resource is built, and OnInitialize reads them back under the same keys.
            Resources.Build(IconsPath, () => ResourceUtils.CreateAndInitializeExt(SceneFactory, IconsPath));
            Resources.Build(SoundsPath, () => ResourceUtils.CreateAndInitializeExt(SceneFactory, SoundsPath));
        }

        protected override void OnInitialize()
        {
            GameEnvironment.Icons = (ContainerNode)Resources.Get(IconsPath);
            GameEnvironment.Sounds = (ContainerNode)Resources.Get(SoundsPath);

            // Sounds are attached to the root scene so OnDispose can detach them through their
            // parent; icons are not added to the scene here.
            GameEnvironment.RootScene.AddChild(GameEnvironment.Sounds);
            GameEnvironment.IconModel = CreateIconModel(GameEnvironment.Icons, GameEnvironment.Sounds);
        }

        /// <summary>
        /// Refreshes the GameEnvironment icon and sound references from the resources without
        /// attaching the sounds or creating a new model.
        /// </summary>
        public void SetIconsAndSoundsHack()
        {
            GameEnvironment.Icons = (ContainerNode)Resources.Get(IconsPath);
            GameEnvironment.Sounds = (ContainerNode)Resources.Get(SoundsPath);
        }

        /// <summary>
        /// Choice order: the free-fall model wins over everything, then the custom model, then the
        /// configured factory, then DefaultIconModel with MaxIconCount. Only the last two can be
        /// wrapped in the fast cash model, which happens when isFastCash was present, a repository
        /// exists and its promotion is enabled. The wrapper reads GameEnvironment.Icons, which
        /// matches the icons argument when called from OnInitialize.
        /// </summary>
        protected virtual IIconModel CreateIconModel(AbstractNode icons, AbstractNode sounds)
        {
            if (_freeFallIconModel)
            {
                return new FreeFallIconModel(icons, sounds, CreateIconNameConvention(),
                    new [] {"anim1", "anim0"}); //!!! Order is important
            }
            IIconModel iconModel;
            if (_customModel)
            {
                // The spread of the wild ids becomes the shift for the doubled icons' sounds, and
                // Max and Min throw on an empty WildIcons. Example: wilds 10 to 12 give 2, so
                // doubled icon 20 plays the sounds of icon 18.
                int wild = Params.WildIcons.Max() - Params.WildIcons.Min();
                DefaultIconModel icObject = new DefaultIconModel(icons, sounds,
                    CreateIconNameConvention(),maxIconsCount: 33);
                foreach (int id in _doubledIds) // doubled icons id (wide symbols or longIcons)
                {
                    icObject.SoundsMapping[id] = id - wild;
                }
                return icObject;
            }
            
            if (IconModelFactory != null)
            {
                // The factory receives the symbol and long icon tables from Params along with both
                // scenes; no icon name convention is passed to it.
                iconModel = IconModelFactory.Create(Params.Symbols, Params.LongIcons, icons, sounds);
            }
            else
            {
                iconModel = new DefaultIconModel(icons, sounds, CreateIconNameConvention(), maxIconsCount: MaxIconCount);
            }
            if (_isFastCash && _repository != null && _repository.PromoEnabled)
            {
                iconModel = new FastCashPromotionIconModel(iconModel, GameEnvironment.Icons, Params, _repository);
            }
            
            return iconModel;
        }

        protected virtual IIconNameConvention CreateIconNameConvention()
        {
            return IconModelFactoryUtils.CreateDefaultIconNameConvention();
        }
        protected override void OnDispose()
        {
            GameEnvironment.Sounds.Parent.RemoveChild(GameEnvironment.Sounds);
            GameEnvironment.Sounds.Dispose();
            base.OnDispose();
        }

        /// <summary>
        /// Does nothing unless the dictionary holds at least two entries, so a single-entry
        /// configuration is ignored entirely. Keys are read independently: the free-fall and custom
        /// flags become false when absent, while paths, modes and the factory keep their current
        /// values.
        /// </summary>
        public void InitData(Dictionary<string, object> data)
        {
            if (data != null && data.Count > 1)
            {
                _freeFallIconModel = data.ContainsKey("FreeFallIconModel") && Convert.ToBoolean(data["FreeFallIconModel"]);
                _customModel = data.ContainsKey("CustomModel") && Convert.ToBoolean(data["CustomModel"]);
                if (data.ContainsKey("DoubleIds"))
                {
                    _doubledIds = data["DoubleIds"].GetIntArr();
                }
                if (data.ContainsKey(FACTORY_TYPE_KEY))
                {
                    object factoryType = data.GetWithDefault(FACTORY_TYPE_KEY, null);
                    var factoryTypeString = factoryType as string;
                    if (factoryTypeString != null)
                    {
                        switch (factoryTypeString)
                        {
                            case PER_REEL_FACTORY_TYPE:
                                // Each array element is read for iconIndex, iconStaticPattern,
                                // iconAnimPattern and an int array reels, giving one
                                // PerReelIconParam per element in array order.
                                IJsonArray iconsParamArray = data["PerReelIconParam"].GetJArray();
                                PerReelIconParam[] iconsParams = new PerReelIconParam[iconsParamArray.Count()];
                                for (int i = 0; i < iconsParamArray.Count(); i++)
                                {
                                    var iconParamToken = iconsParamArray[i];
                                    iconsParams[i] = new PerReelIconParam(iconParamToken["iconIndex"].Int(), iconParamToken["iconStaticPattern"].ToString(),
                                        iconParamToken["iconAnimPattern"].ToString(), iconParamToken["reels"].GetIntArr());
                                }
                                SetIconModelFactory(new PerReelIconModelFactory(iconsParams));
                                break;
                            case ANTICIPATION_FACTORY_TYPE:
                                // This icon index sits at the top level of the dictionary, not
                                // under a params object.
                                var iconIndex = data["iconIndex"].ToString().Int();
                                SetIconModelFactory(new AnticipationIconModelFactory(iconIndex));
                                break;
                            case MAPPED_FACTORY_TYPE:
                                object factoryParams;
                                // Without factoryParams this case sets no factory, and any earlier
                                // one stays.
                                if(data.TryGetValue("factoryParams", out factoryParams))
                                {
                                    JObject paramsJObj = JObject.FromObject(factoryParams);
                                    JToken iconModelFactoryJsonParams = paramsJObj.GetValue("iconModelFactory");
                                    string iconModelFactoryType = iconModelFactoryJsonParams["type"].ToString();
                                    IIconModelFactory iconModelFactory;
                                    // Only DefaultIconModelFactory is recognised and reads
                                    // args.maxIconCount; any other type name still yields a
                                    // DefaultIconModelFactory limited to 33 icons.
                                    switch (iconModelFactoryType)
                                    {
                                        case "DefaultIconModelFactory":
                                            iconModelFactory = new DefaultIconModelFactory(iconModelFactoryJsonParams["args"]["maxIconCount"].Int());
                                            break;
                                        default:
                                            iconModelFactory = new DefaultIconModelFactory(33);
                                            break;
                                    }
                                    // Both mappings are arrays of objects with integer key and
                                    // value fields, kept in array order; for example
                                    // [{key:3,value:7}] becomes the single pair 3 to 7.
                                    KeyValuePair<int, int>[] iconMapping = JArray.FromObject(paramsJObj.GetValue("iconMapping")).Select(item => new KeyValuePair<int, int>(item["key"].Int(), item["value"].Int())).ToArray();
                                    KeyValuePair<int, int>[] soundMapping = JArray.FromObject(paramsJObj.GetValue("soundMapping")).Select(item => new KeyValuePair<int, int>(item["key"].Int(), item["value"].Int())).ToArray();
                                    SetIconModelFactory(new MappedIconModelFactory(iconModelFactory, iconMapping, soundMapping));
                                }
                                break;
                            case EXPANDING_WILDS_FACTORY_TYPE:
                                if (data.ContainsKey("IconModelFactoryParam"))
                                {
                                    // IconModelFactoryParam is parsed as a JSON object holding an
                                    // int array wilds and a slotRows value converted from its
                                    // string form; without this key no factory is set.
                                    var parameters = data["IconModelFactoryParam"].ParseJObject();
                                    var wilds = parameters["wilds"].GetIntArr();
                                    var slotRows = Convert.ToInt32(parameters["slotRows"].ToString());
                                    SetIconModelFactory(new ExpandingWildsIconModelFactory(wilds, slotRows));
                                }
                                break;
                        }
                    }
                }
                if (data.ContainsKey("SoundsPath"))
                {
                    _soundPath = data["SoundsPath"].ToString();
                }

                // Only the key's presence counts: any value, even false, turns the fast cash flag
                // on.
                if (data.ContainsKey("isFastCash"))
                {
                    _isFastCash = true;
                }

                if (data.ContainsKey("IconsPathMode"))
                {
                    IconsPathMode = ParseScenePathMode(data["IconsPathMode"].ToString());
                }

                if (data.ContainsKey("SoundsPathMode"))
                {
                    SoundsPathMode = ParseScenePathMode(data["SoundsPathMode"].ToString());
                }
            }
        }

        /// <summary>
        /// Enum.Parse matches names case-sensitively and throws ArgumentException for an unknown
        /// name, so a bad mode string fails InitData.
        /// </summary>
        private ScenePathMode ParseScenePathMode(string value)
        {
            return (ScenePathMode)Enum.Parse(typeof(ScenePathMode), value);
        }
    }
}
