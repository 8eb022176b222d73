/*
 * Creates the scene object that draws animated icons, places it at the position of the
 * "slot_start" node, adds it under "anim_icons_holder" and publishes it as
 * GameEnvironment.AnimIconRenderObject during initialization. Its draw-order comparer comes, in
 * order of priority, from an object prebuilt by InitData, then from a factory given through
 * SetIconComparerFactory, and otherwise from the scene object's default. Both setters are read
 * only in CreateIconSceneObject, called from OnInitialize, so they have to run before
 * initialization to have any effect.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconComparers.IconComparerFactory.Contracts;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.Components
{
    public class AnimIconRenderObjectComponent : SlotComponentBase, IFeatureCore
    {
        protected readonly Game Game;
        protected IIconComparerFactory IconComparerFactory;

        /// <summary>
        /// Set only by InitData; when present it takes priority over the comparer factory.
        /// </summary>
        private IconsSceneObject _initedIconSceneObject = null;

        public AnimIconRenderObjectComponent(Game game)
        {
            Game = game;
        }

        public void SetIconComparerFactory(IIconComparerFactory iconComparerFactory)
        {
            IconComparerFactory = iconComparerFactory;
        }

        protected override void OnInitialize()
        {
            var slotStart = GameEnvironment.RootScene.BfSearch("slot_start");
            var holder = GameEnvironment.RootScene.BfSearch<ContainerNode>("anim_icons_holder");
            var animRenderHolder = CreateIconSceneObject();
            animRenderHolder.TransformModel.Position = slotStart.TransformModel.Position;
            holder.AddChild(animRenderHolder);
            GameEnvironment.AnimIconRenderObject = animRenderHolder;
        }

        protected virtual IconsSceneObject CreateIconSceneObject()
        {
            if (_initedIconSceneObject != null)
            {
                return _initedIconSceneObject;
            }
            
            if (IconComparerFactory != null)
            {
                return new IconsSceneObject(Game)
                {
                    IconDrawOrderComparer = IconComparerFactory.Create(Params)
                };
            }
            
            return new IconsSceneObject(Game);
        }

        public void InitData(Dictionary<string, object> data)
        {
            // Null data or data with at most one entry is ignored entirely, so a dictionary
            // holding only "IconComparer" changes nothing.
            if (data == null || data.Count <= 1)
                return;

            if (data.ContainsKey("IconComparer"))
            {
                var iconComparerName = data["IconComparer"] as string;
                // Any other name, or a value that is not a string, clears the prebuilt object so
                // that the factory or default path is used.
                if (iconComparerName != null && iconComparerName == "IconByYComparer")
                {
                    _initedIconSceneObject = new IconsSceneObject(Game)
                    {
                        IconDrawOrderComparer = new IconByYComparer()
                    };
                }
                else
                {
                    _initedIconSceneObject = null;
                }
            }
        }
    }
}
