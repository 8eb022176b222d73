/*
 * Creates the scene object that draws the reel icons, places it at the slot_start node's position
 * under the icons_holder container, and publishes it as GameEnvironment.IconRenderObject during
 * initialization. The draw order comparer comes from the first source that applies: an object
 * prepared in InitData when one of its comparer settings matched, then a comparer from the icon
 * comparer factory, and otherwise DrawIconsTogetherComparer. InitData therefore has to run before
 * OnInitialize for its settings to take effect.
 */
using System;
using System.Collections.Generic;
using ArtEngine.Core;
using ArtEngine.Core.ArtEngine;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconModels;
using BRITEVEX.Machines.Slots.PickBonus;
using BRITEVEX.Machines.Slots.Promotions.BetPromotions;
using BRITEVEX.Machines.Slots.TreasureHuntMiniGame;
using BRITEVEX.Machines.Slots.Tournament;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    public class IconRenderObjectComponent : SlotComponentBase, IFeatureCore
    {
        protected readonly Monosyne.Game Game;
        protected IIconComparerFactory IconComparerFactory;

        public IconRenderObjectComponent(Monosyne.Game game)
        {
            Game = game;
        }

        /// <summary>
        /// Consulted only when InitData configured no comparer, because the prepared object takes
        /// priority in CreateIconSceneObject.
        /// </summary>
        public void SetIconComparerFactory(IIconComparerFactory iconComparerFactory)
        {
            IconComparerFactory = iconComparerFactory;
        }

        protected override void OnInitialize()
        {
            var startPoint = GameEnvironment.RootScene.BfSearch("slot_start");
            var iconHolder = GameEnvironment.RootScene.BfSearch<Monosyne.Scene.V3.ContainerNode>("icons_holder");
            
            var iconObject = CreateIconSceneObject();
            iconObject.TransformModel.Position = startPoint.TransformModel.Position;
            iconHolder.AddChild(iconObject);
            
            GameEnvironment.IconRenderObject = iconObject;
        }

        /// <summary>
        /// A subclass that overrides this bypasses both the InitData choice and the factory unless
        /// it calls the base method.
        /// </summary>
        protected virtual IconsSceneObject CreateIconSceneObject()
        {
            if (_isConfigInit)
            {
                return _iconsSceneObject;
            }

            if (IconComparerFactory != null)
            {
                return new IconsSceneObject(Game)
                {
                    IconDrawOrderComparer = IconComparerFactory.Create(Params)
                };
            }
            
            return new IconsSceneObject(Game)
            {
                IconDrawOrderComparer = new DrawIconsTogetherComparer()
            };
        }

        /// <summary>
        /// Set by InitData only when one of its comparer options matched; while false, the prepared
        /// _iconsSceneObject is ignored.
        /// </summary>
        private bool _isConfigInit = false;
        private IconsSceneObject _iconsSceneObject;
        
        public void InitData(Dictionary<string, object> data)
        {
            // Ignores a dictionary with fewer than two entries. CustomIcons wins over the other
            // options, which are tried in the order GroupedByBatchIconComparer, IconComparer,
            // RegularScatterIconIndex.
            if (data != null && data.Count > 1)
            {
                if (data.ContainsKey("CustomIcons") && Convert.ToBoolean(data["CustomIcons"]))
                {
                    //prepare yExtractor function
                    Func<IconsInfo, bool> iExtractorFunction =
                        (i => i.Id == Convert.ToInt32(data["BonusIndex"]) && i.Position.Y >= 0);

                    //first is function to extract icons to sort (compare) func - compare icons by x (for example) - default - compare by y, ext..
                    //second arg is custom configured comparer. If your custom comparer return custom value (for example -3) then custom comparer will be called, else default comparer will be called.
    
                    //so you need to define 2 funcs => extraction condition (your custom condition - it means with which icons default sorting conditions ust be changed to your:))) and custom comparer.
                    CustomizeableIconComparer c = new CustomizeableIconComparer(iExtractorFunction,
                        CustomizeableIconComparer.CompareIconsX);

                    // The composite tries the customizable comparer first and falls back to
                    // DrawIconsTogetherComparer. The extractor lambda reads and converts
                    // BonusIndex from data each time it runs, not here, so that key is used only
                    // when icons are compared.
                    _iconsSceneObject = new IconsSceneObject(Game)
                    {
                        IconDrawOrderComparer =
                            new CompositeComparer<IconsInfo>(c, new DrawIconsTogetherComparer()) /*override order comparer*/
                    };

                    _isConfigInit = true;
                }
                else
                {
                    // This object is kept but used only when _isConfigInit is set. When no
                    // comparer setting matches, the flag stays false, so OnInitialize builds a
                    // fresh object.
                    _iconsSceneObject = new IconsSceneObject(Game);
                    if (data.ContainsKey("GroupedByBatchIconComparer"))
                    {
                        // The value is read as a nested int array and passed unchanged to the
                        // comparer.
                        _iconsSceneObject.IconDrawOrderComparer = new GroupedByBatchIconComparer(data["GroupedByBatchIconComparer"].GetDoubleIntArr());
                        _isConfigInit = true;
                    }
                    else if (data.ContainsKey("IconComparer") && data["IconComparer"].ToString() == "IconByYComparer")
                    {
                        // Selected only when IconComparer is exactly the string IconByYComparer;
                        // other values fall through to the scatter check.
                        _iconsSceneObject.IconDrawOrderComparer = new IconByYComparer();
                        _isConfigInit = true;
                    }
                    else if (data.ContainsKey("RegularScatterIconIndex"))
                    {
                        // Once RegularScatterIconIndex is present, FlyIconIndex,
                        // FreeSpinScatterIconIndex and HighIcons are read as well.
                        int scatterIndex = Convert.ToInt32(data["RegularScatterIconIndex"]);
                        int flySCatterIndex = Convert.ToInt32(data["FlyIconIndex"]);
                        int freeSpinsScatterIndex = Convert.ToInt32(data["FreeSpinScatterIconIndex"]);
                        int[] highIcons = data["HighIcons"].GetIntArr();
                        Func<IconsInfo, IconsInfo, int> iconComparer = SimpleIconComparer.CompareIconsYandX;
                        // Three groups are listed in order: the regular and fly scatters together,
                        // the free spins scatter alone, then the high icons; each group and the
                        // fallback compare with CompareIconsYandX.
                        _iconsSceneObject.IconDrawOrderComparer = new GroupsIconComparer(
                            new[]
                            {
                                new GroupsIconComparerInfo(new[] {scatterIndex, flySCatterIndex}, iconComparer),
                                 new GroupsIconComparerInfo(new[] {freeSpinsScatterIndex}, iconComparer),
                                 new GroupsIconComparerInfo(highIcons, iconComparer)
                            }, iconComparer);
                        _isConfigInit = true;
                    }
                }
            }
        }
    }
}
