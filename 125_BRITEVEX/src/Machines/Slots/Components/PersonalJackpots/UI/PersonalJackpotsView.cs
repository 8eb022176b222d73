/*
 * Shows personal jackpot amounts in bitmap text nodes of a scene. InitializeResource collects the
 * panel's text nodes, and InitPersonalJackpots maps each model jackpot type to its node by
 * matching ids after prefix removal, then writes the values. SetPersonalJackpotsModel rewrites
 * values using that existing map, and UpdatePersonalJackpots animates each value from its previous
 * to its current amount on one animation channel. Extra panels registered by key also receive
 * values when the model is set.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.PersonalJackpots.API.Data;
using BRITEVEX.TextValueFormatter.Contracts;
using BRITEVEX.TextValueFormatter.Implementation;

namespace BRITEVEX.Machines.Slots.Components.PersonalJackpots.UI
{
    public class PersonalJackpotsView : IPersonalJackpotsView
    {
        /// <summary>
        /// Starts as a SimpleDigitRangeFormatter until SetFormatter replaces it; it is used both
        /// for plain text and for animated values.
        /// </summary>
        private IValueFormatter _formatter;
        private readonly IChannelControllable _animationPlayer;
        private List<BitmapTextNode> _personalJackpotsTexts;
        private Dictionary<string, BitmapTextNode> _items;
        /// <summary>
        /// Maps a jackpot type to extra text nodes that receive the same value as the main panel
        /// when the model is set.
        /// </summary>
        private readonly Dictionary<string, List<BitmapTextNode>> _additionalPanels;

        public PersonalJackpotsView(IChannelControllable animationPlayer)
        {
            _animationPlayer = animationPlayer;
            _formatter = new SimpleDigitRangeFormatter();
            _additionalPanels = new Dictionary<string, List<BitmapTextNode>>();
        }

        public void SetFormatter(IValueFormatter formatter)
        {
            _formatter = formatter;
        }

        /// <summary>
        /// Keeps the nodes that GetAllChildByPattern returns for the "txt_jackpot_" prefix plus
        /// resourcePattern, from startIndex, under personal_jackpots_panel; InitPersonalJackpots
        /// matches against this list.
        /// </summary>
        public void InitializeResource(ContainerNode rootNode, string resourcePattern, int startIndex = 0)
        {
            _personalJackpotsTexts = new List<BitmapTextNode>(
                rootNode
                    .FindById<ControlNode>("personal_jackpots_panel")
                    .GetAllChildByPattern<BitmapTextNode>($"txt_jackpot_{resourcePattern}", startIndex));
        }
        
        /// <summary>
        /// Every model type must already be in the map built by InitPersonalJackpots, since there
        /// is no ContainsKey check here. Only main panel nodes are animated; extra panels are left
        /// as they are.
        /// </summary>
        public void UpdatePersonalJackpots(PersonalJackpotItemDto[] model)
        {
            // Stopping the channel first drops any count-up still running before the new set is
            // queued.
            _animationPlayer.StopChannel("PersonalJackpotChannel");

            var builder = ParallelActionBuilder.CreateActionBuilder(model.Length);

            for (var i = 0; i < model.Length; i++)
            {
                builder.Add(new AnimateTextProgressAction(_items[model[i].type], (double)model[i].previousJackpotValue.Value, (double)model[i].currentJackpotValue.Value, 1800, _formatter));
            }

            _animationPlayer.AddInChannel("PersonalJackpotChannel", builder.Build());
            _animationPlayer.PlayChannel("PersonalJackpotChannel");
        }

        public void SetPersonalJackpotsModel(PersonalJackpotItemDto[] model)
        {
            // Stopped first so a running count-up does not keep writing over the values set here.
            _animationPlayer.StopChannel("PersonalJackpotChannel");

            SetModelToUi(model);
        }

        public void InitPersonalJackpots(PersonalJackpotItemDto[] model, string jackpotPrefix, string resourcePrefix)
        {
            SetModelToUi(model, jackpotPrefix, resourcePrefix);
        }

        /// <summary>
        /// Calling it again with the same key adds more nodes to that key's list instead of
        /// replacing it.
        /// </summary>
        public void AddAdditionalPanel(ContainerNode rootNode, Dictionary<string, string> keyPathItems)
        {
            foreach (var pathItem in keyPathItems)
            {
                var additionalPersonalJackpotsTexts = rootNode.FindAllById<BitmapTextNode>(pathItem.Value);
                if (!_additionalPanels.ContainsKey(pathItem.Key))
                {
                    _additionalPanels[pathItem.Key] = new List<BitmapTextNode>();
                }
                _additionalPanels[pathItem.Key].AddRange(additionalPersonalJackpotsTexts);
            }
        }

        public void RemoveAdditionalPanel(string[] resourceKeys)
        {
            foreach (var resourceKey in resourceKeys)
            {
                // Keys that are not registered are skipped, since Dictionary.Remove then just
                // returns false.
                _additionalPanels.Remove(resourceKey);
            }
        }

        private static BitmapTextNode FindByUniqueId(AbstractNode scene, string uniqueId)
        {
            var names = uniqueId.Split('/');

            AbstractNode current = scene;

            foreach (var name in names)
                current = current.FindById<AbstractNode>(name);

            var node = current as BitmapTextNode;

            if (node != null)
                return node;

            throw new ResourceMissingException("PersonalJackpotsView: resource id " + uniqueId + " is absent or has incorrect type in current scene");
        }

        /// <summary>
        /// Rebuilds the type-to-node map only when a prefix is given. SetPersonalJackpotsModel
        /// passes none, so InitPersonalJackpots with a prefix must run first or _items is null.
        /// </summary>
        private void SetModelToUi(PersonalJackpotItemDto[] model, string jackpotPrefix = "", string resourcePrefix = "")
        {
            if (!string.IsNullOrEmpty(jackpotPrefix) || !string.IsNullOrEmpty(resourcePrefix))
            {
                _items = new Dictionary<string, BitmapTextNode>(model.Length);
                for (var i = 0; i < _personalJackpotsTexts.Count; i++)
                {
                    // With resourcePrefix "pj_", node id "txt_jackpot_pj_grand" yields "grand". A
                    // model type "slot_grand" with jackpotPrefix "slot_" also yields "grand", so
                    // that node is stored under "slot_grand".
                    string jackpotTypeInScene = _personalJackpotsTexts[i].Id.Replace($"txt_jackpot_{resourcePrefix}", string.Empty);
                    for (var j = 0; j < model.Length; j++)
                    {
                        if (jackpotTypeInScene == (string.IsNullOrEmpty(jackpotPrefix) ? model[j].type : model[j].type.Replace(jackpotPrefix, string.Empty)))
                        {
                            // Each node takes the first matching model entry. Two nodes matching
                            // the same model type make Dictionary.Add throw ArgumentException.
                            _items.Add(model[j].type, _personalJackpotsTexts[i]);
                            break;
                        }
                    }
                }
            }

            for (var i = 0; i < model.Length; i++)
            {
                // Types without a matching node are skipped here, unlike in
                // UpdatePersonalJackpots.
                if (_items.ContainsKey(model[i].type))
                    global::Monosyne.Ext.Utils.TextHelpers.ChangeText(_items[model[i].type], _formatter.Format((double)model[i].currentJackpotValue.Value));
                if (_additionalPanels.ContainsKey(model[i].type))
                    global::Monosyne.Ext.Utils.TextHelpers.ChangeText(_additionalPanels[model[i].type], _formatter.Format((double)model[i].currentJackpotValue.Value));
            }
        }
    }
}
