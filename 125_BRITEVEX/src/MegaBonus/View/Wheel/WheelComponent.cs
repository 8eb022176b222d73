/*
 * Assembles the wheel. For each of the 15 wedges it creates and initializes a sector view, a text
 * view and a stripes animation, and attaches them under scene nodes named by the wedge index. It
 * wraps the sector and text views in a WedgeComponent whose Id equals its list index. Stripes
 * start hidden until PlayStripes shows them all.
 */
using System;
using System.Collections.Generic;
using Monosyne.Scene.V3;
using SF.Common.View;
using BRITEVEX.MegaBonus.Tools;

namespace BRITEVEX.MegaBonus.View.Wheel
{
    public class WheelComponent
    {
        private readonly UIFactory _uiFactory;
        private readonly ContainerNode _mainContainer;

        public List<WedgeComponent> Wedges { get; private set; }
        private readonly List<StripesAnimationView> _stripes;


        public WheelComponent(UIFactory uiFactory, ContainerNode wedgeContainer, IMegaBonusValuesFormatter valuesFormatter)
        {
            _uiFactory = uiFactory;
            _mainContainer = wedgeContainer;  
            
            Wedges = new List<WedgeComponent>();
            _stripes = new List<StripesAnimationView>();

            // The scene must contain StripeBadgeCon and, for each i from 0 to 14, Wedge_i,
            // ValueWedge_i and stripeLine_i.
            var stripesCon = _mainContainer.FindById<ContainerNode>("StripeBadgeCon");

            for (var i = 0; i < Model.WheelWedgesConfigs.WedgesCount; i++)
            {
                var sectorView = uiFactory.CreateAndInitialize<WedgeSectorView>();
                wedgeContainer.FindById<ContainerNode>($"Wedge_{i}").AddChild(sectorView);

                var textView = uiFactory.CreateAndInitialize<WedgeTextView>();
                wedgeContainer.FindById<ContainerNode>($"ValueWedge_{i}").AddChild(textView);

                var wedgeComp = new WedgeComponent(i, sectorView, textView, valuesFormatter);
                Wedges.Add(wedgeComp);
                
                var stripes = _uiFactory.CreateAndInitialize<StripesAnimationView>();
                stripes.LightStripe_Anim_HideAnim();
                stripesCon.FindById<ContainerNode>($"stripeLine_{i}").AddChild(stripes);
                _stripes.Add(stripes);
            }
        }

        public void PlayStripes()
        {
            foreach (var stripe in _stripes )
            {
                stripe.LightStripe_Anim_ShowAnim();
            }
        }

        public void SetValues(double[] values)
        {
            // Uses only the shorter length: 10 values set wedges 0 to 9 and leave the rest
            // unchanged, while 20 values fill all 15 wedges and ignore the last 5.
            var count = Math.Min(values.Length, Wedges.Count);
            for (var i = 0; i < count; ++ i)
            {
                Wedges[i].SetValue(values[i]);
            }
        }
    }
}
