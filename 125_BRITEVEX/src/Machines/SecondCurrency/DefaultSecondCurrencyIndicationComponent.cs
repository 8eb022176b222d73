/*
 * Keeps a text node showing the player's balance in one second currency. OnInitialize turns the
 * numeric SecondCurrencyId into a CurrencyId and finds the text node by TextNodeId in the root
 * scene. It subscribes to balance changes only when that node is found. OnStart writes the current
 * balance, change events for the same currency rewrite it, and OnDispose unsubscribes under the
 * same condition.
 */
using System;
using Monosyne.Scene.V3;
using SF.TextValueFormatter.API;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.TextValueFormatter.API;
using Monosyne.Ext;


namespace BRITEVEX.Machines.SecondCurrency
{
    public class DefaultSecondCurrencyIndicationComponent : SlotComponentBase
    {
        private AbstractTextRendererNode _textNode;
        private CurrencyId _currencyId;

        private readonly ISecondCurrencyBalanceService _balanceService;
        /// <summary>
        /// SecondCurrencyId and TextNodeId must be set before OnInitialize, which reads them.
        /// </summary>
        public int SecondCurrencyId;

        public string TextNodeId = "txt_second_currency";


        public DefaultSecondCurrencyIndicationComponent(ISecondCurrencyBalanceService balanceService)
        {
            _balanceService = balanceService;
        }

        protected override void OnInitialize()
        {
            // Enum.TryParse on a numeric string succeeds for any int, whether or not it is a
            // defined member.
            if (Enum.TryParse(SecondCurrencyId.ToString(), out _currencyId))
            {
                _textNode = GameEnvironment.RootScene.FindById<AbstractTextRendererNode>(TextNodeId);
                if (_textNode != null)
                {
                    _balanceService.OnBalanceChanged += OnBalanceChanged;
                }
            }
        }

        protected override void OnStart()
        {
            if (_textNode != null)
            {
                _textNode.TextRenderer.Text = _balanceService.GetCurrencyBalance(_currencyId).ToCommaSeparatedString();
            }
        }

        protected override void OnDispose()
        {
            if (_textNode != null)
            {
                // The unsubscribe uses the same text-node test as the subscribe, so the two stay
                // paired.
                _balanceService.OnBalanceChanged -= OnBalanceChanged;
            }
        }

        private void OnBalanceChanged(double value, CurrencyId currencyId, BalanceUpdateType updateType)
        {
            // Events for other currencies are ignored.
            if (_currencyId == currencyId)
            {
                _textNode.TextRenderer.Text = value.ToCommaSeparatedString();
            }
        }
    }
}
