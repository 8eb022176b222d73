/*
 * Plays one randomly chosen voiceover when a box opens. SetStorePopup collects the children of the
 * popup's "sounds" node that match the voiceover pattern, replacing the list. OnBoxOpened picks
 * one uniformly and posts "play" to it. Without that node the list stays empty and nothing plays.
 */
using System;
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.InGameStore.View;
using BRITEVEX.InGameStore.View.PuzzleStore;

namespace BRITEVEX.InGameStore.Controller
{
    public class RandomSoundOnBoxOpenController : ControllerBase
    {
        IList<ControlNode> _sounds = new List<ControlNode>();
        Random _random;

        protected override void OnInitialize()
        {
            _random = new Random();
        }

        protected override void OnStart(){}
        protected override void OnStop(){}
        protected override void OnDispose(){}

        public void SetStorePopup(StorePopupBase storePopupBase)
        {
            var soundsParent = ((UIControlV3)storePopupBase).Scene.FindById<ControlNode>("sounds");
            if (soundsParent != null)
            {
                _sounds = soundsParent.GetAllChildByPattern<ControlNode>("voiceover_{0}");
            }
        }

        public void OnBoxOpened()
        {
            if (_sounds.Count > 0)
            {
                // Next(n) returns 0 to n-1, so the index is always within the list.
                int index = _random.Next(_sounds.Count);
                var wwFunc = _sounds[index];
                wwFunc.PostStateMachineEvent("play");
            }
        }
    }
}
