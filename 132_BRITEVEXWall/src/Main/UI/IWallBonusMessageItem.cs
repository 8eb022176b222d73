/*
 * View contract for a bonus wall item: message, description or failed description, prize amount,
 * icon choice, background URL, and timer text with its plural resolver. The collect button can be
 * enabled or disabled and raises CollectButtonClicked. The item can also be reset, shown as
 * collected, or have its timer expired.
 */
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Components;

namespace BRITEVEX.Wall.Main.UI
{
    public interface IWallBonusMessageItem : IPresenterView
    {
        void SetBonusMessage(string bonusMessage);
        bool EnableCollectButton { set; }
        void SetTimerText(string timer);
        void ShowDefaultIcon();
        void ShowCoinsIcon();
        void SetDescription(string bonusDescription);
        void SetFailedDescription(string bonusDescription);
        void ExpireTimer();
        void SetPrizeAmount(double amount);
        void ResetItem();
        void SetCollectedState();
        void SetBackgroundUrl(string url);
        event Action CollectButtonClicked;
        Size ViewItemSize { get; }
        event Action<float> FramePulsate;
        IReadOnlyList<GameComponent> Views { get; }
        IPluralTextResolver TimerTextResolver { get; }
    }
}
