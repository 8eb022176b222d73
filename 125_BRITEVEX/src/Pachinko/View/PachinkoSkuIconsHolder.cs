/*
 * Places one or two icon views into fixed slots of a holder scene. It maps the icon count to both
 * the slot containers and the holder state that lays them out. AddIcons accepts only counts that
 * have an entry in both maps. It posts the layout state first, then parents each icon into its
 * slot in list order.
 */
namespace BRITEVEX.Pachinko.View
{
    using System;
    using System.Collections.Generic;
    using ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using SF.Common.UI;
    
    [SceneResource("Pachinko/SKUsIcons/sceneSKUsHolder.object", 
        ScreenConstructor.SceneRoot, SceneVersion.Default)]
    
    public class PachinkoSkuIconsHolder : UIControlV3
    {
        #region Constructors

        public PachinkoSkuIconsHolder(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The arrays copy the slot node references held right now, so they use whatever the
            // fields contain when the constructor runs. Assigning the fields again later would not
            // change them.
            _iconHolders = new Dictionary<int, ContainerNode[]>
            {
                {1, new [] {_regularPlaceSKUs}},
                {2, new [] {_topPlaceSKUs, _bottomPlaceSKUs}}
            };

            _holderStates = new Dictionary<int, Action>
            {
                {1, HolderSKUs_Holder1},
                {2, HolderSKUs_Holder2}
            };
        }

        #endregion

        /// <summary>
        /// Example: with two icons it posts "holder_2", then puts icons[0] under topPlaceSKUs and
        /// icons[1] under bottomPlaceSKUs. With zero or three icons it returns without adding
        /// anything.
        /// </summary>
        public void AddIcons(List<PachinkoSkuIconView> icons)
        {
            int iconsCount = icons.Count;

            // The length check keeps the slot loop from indexing past the icon list or the slot
            // array when a map entry does not match its count.
            if (!_iconHolders.ContainsKey(iconsCount) ||
                _iconHolders[iconsCount].Length != iconsCount ||
                !_holderStates.ContainsKey(iconsCount))
            {
                return;
            }

            // The layout state is set before the icons are attached to their slots.
            _holderStates[iconsCount]();

            var holders = _iconHolders[iconsCount];
            
            for (int i = 0; i < holders.Length; i++)
            {
                holders[i].AddChild(icons[i]);
            }
        }

        #region State Machine interface

        public void HolderSKUs_Holder1() =>
            _holderSKUs.PostStateMachineEvent("holder_1");

        public void HolderSKUs_Holder2() =>
            _holderSKUs.PostStateMachineEvent("holder_2");

        #endregion

        #region Auto Generated Init Mehtods and Fields

        protected override void InitializeComponents()
        {
            _holderSKUs = _sceneObject.FindById<ControlNode>("holderSKUs");
            // The slot containers are found beneath _holderSKUs, so _holderSKUs must be resolved
            // first.
            _regularPlaceSKUs = _holderSKUs.FindById<ContainerNode>("regularPlaceSKUs");
            _topPlaceSKUs = _holderSKUs.FindById<ContainerNode>("topPlaceSKUs");
            _bottomPlaceSKUs = _holderSKUs.FindById<ContainerNode>("bottomPlaceSKUs");

            base.InitializeComponents();
        }

        #endregion

        #region Private Scene Nodes

        public ControlNode _holderSKUs;
        public ContainerNode _regularPlaceSKUs;
        public ContainerNode _topPlaceSKUs;
        public ContainerNode _bottomPlaceSKUs;

        private readonly Dictionary<int, ContainerNode[]> _iconHolders;
        private readonly Dictionary<int, Action> _holderStates;

        #endregion
    }
}
