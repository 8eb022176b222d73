/*
 * Creates mega-win popups from slot-specific resources at fixed paths and falls back to the
 * default factory when a resource cannot be created. Every custom popup receives the configured
 * amount formatter, which can be null. The default factory is created lazily, only when the first
 * fallback occurs, and is then reused by all three create methods.
 */
using Monosyne.Scene.V3.Storage;
using SF.Common.View;
using BRITEVEX.Machines.Controllers.Popups.MegaWin;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.CustomWinPopup.Popups;
using BRITEVEX.Machines.UI.Popups.MegaWin;
using BRITEVEX.TextValueFormatter.Contracts;
using System;

namespace BRITEVEX.Machines.Slots.Components.CustomWinPopup
{
    internal class CustomWinPopupFactory : IMegaWinPopupFactory
    {
        private const string BigWinPopupPath = "slot/popups/win/big.object";
        private const string MegaWinPopupPath = "slot/popups/win/mega.object";
        private const string SuperWinPopupPath = "slot/popups/win/super.object";

        private readonly MachinesUIFactory _resourceFactory;
        /// <summary>
        /// Lazy, so DefaultMegaWinPopupFactory is built only if some custom resource fails to load.
        /// </summary>
        private readonly Lazy<IMegaWinPopupFactory> _default;
        private readonly IValueFormatter _winAmountFormatter;

        public CustomWinPopupFactory(MachinesUIFactory resourceFactory, UIFactory uiFactory, IValueFormatter winAmountFormatter)
        {
            _resourceFactory = resourceFactory;
            _default = new Lazy<IMegaWinPopupFactory>(() => new DefaultMegaWinPopupFactory(uiFactory));
            _winAmountFormatter = winAmountFormatter;
        }

        public MegaWinPopupBase CreateBigWinPopup()
        {
            CustomMegaWinPopupBase popup;
            // On success the custom popup gets the formatter; on failure the default factory's
            // big-win popup is returned.
            if (_resourceFactory.TryCreateAndInitializeWithPath(BigWinPopupPath, out popup))
            {
                return popup.WithWinAmountFormatter(_winAmountFormatter);
            }

            return _default.Value.CreateBigWinPopup();
        }

        public MegaWinPopupBase CreateBigWinWithDustPopup()
        {
            CustomMegaWinPopupBase popup;
            // The big-win-with-dust popup is loaded from the mega asset path.
            if (_resourceFactory.TryCreateAndInitializeWithPath(MegaWinPopupPath, out popup))
            {
                return popup.WithWinAmountFormatter(_winAmountFormatter);
            }

            return _default.Value.CreateBigWinWithDustPopup();
        }

        public MegaWinPopupBase CreateMegaWinPopup()
        {
            CustomMegaWinPopupBase popup;
            // The mega-win popup is loaded from the super asset path.
            if (_resourceFactory.TryCreateAndInitializeWithPath(SuperWinPopupPath, out popup))
            {
                return popup.WithWinAmountFormatter(_winAmountFormatter);
            }

            return _default.Value.CreateMegaWinPopup();
        }
    }
}
