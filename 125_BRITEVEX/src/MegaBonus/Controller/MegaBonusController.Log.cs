/*
 * Gives the partial MegaBonusController class a logger that the class's other parts can write to
 * through the Log field.
 */
#region Using Directives

using Autofac;
using Core;
using EventBus;
using EventBus.Extensions.RemoteApi;
using GameModeManager.Unity.Controllers;
using Monosyne;
using Monosyne.Audio;
using Monosyne.Components;
using Monosyne.Components.Base;
using Monosyne.Ext;
using Monosyne.Graphics;
using Monosyne.Graphics.Primitives;
using Monosyne.Ext.UnityProxies;
using Monosyne.Tools;
using PaymentPageTemplate.API;
using SF.Common.Controllers.Infra;
using SF.Common.Controllers.MVVM;
using SF.Common.Logging;
using SF.Common.Time;
using SF.Common.UI.Events;
using SF.Common.UI.Events.Components;
using SF.Common.UI.PopupStateEvents;
using SF.Common.UI.Presentation.Containers;
using SF.Common.UI.ReactiveExtensions;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.FullScreen;
using SF.Common.View.FullScreen.Events;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using Sm.SlotSingleV2.GameModes.Mode;
using BRITEVEX.Trs.API.Model.Loyalty;
using BRITEVEX.Trs.API.Settings;
using Sm.UISounds.Behaviours.Common;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Contracts;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.MegaBonus;
using BRITEVEX.CoinsFlyAnimation.Api;
using BRITEVEX.CoinsFlyAnimation.Api.CommandProxies;
using BRITEVEX.Analytics;
using SM.BonusShared.Enums;
using BRITEVEX.Collections.Rewards.Api.Model;
using BRITEVEX.Collections.Rewards.API.Model.Jackpot;
using BRITEVEX.Collections.Rewards.Communication.Attributes;
using BRITEVEX.Collections.Rewards.Communication.Model;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Currency;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.Contracts.Views;
using SM.Currency.API.Settings;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.MegaBonus.Controller.Answer;
using BRITEVEX.MegaBonus.Model;
using BRITEVEX.MegaBonus.Model.Sharing;
using BRITEVEX.MegaBonus.Protocol.DrarevelModel;
using BRITEVEX.MegaBonus.View;
using SM.MultiplierBonus;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Promotions;
using BRITEVEX.Promotions.Model;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Segmentation;
using SM.Service.Currency;
using BRITEVEX.Sharing.API;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Shared.Animations;
using BRITEVEX.Shared.Casino.Common.Jackpot;
using BRITEVEX.Shared.Common.Extensions;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Shared.Common.Services;
using BRITEVEX.Shared.Common.Services.Logout;
using BRITEVEX.Shared.Common.Unity.Scripts.UI;
using BRITEVEX.Shared.Common.Unity.Scripts.UI.Components.Extensions;
using BRITEVEX.Shared.Gifts.View;
using BRITEVEX.Shared.Payments.CrossPurchase;
using BRITEVEX.Shared.Payments.Popup;
using BRITEVEX.Shared.MegaBonus;
using BRITEVEX.Shared.SlotoClub.Model;
using BRITEVEX.Shared.Common.Events.CommandProxies;
using BRITEVEX.Shared.Beta.Events;
using BRITEVEX.Shared.Payments.Events;
using BRITEVEX.Shared.Balance.Events;
using BRITEVEX.Shared.Feature.Data;
using BRITEVEX.Shared.Feature.Data.Interface;
using BRITEVEX.Shared.FeatureSettings.Achievements;
using BRITEVEX.Shared.FeatureSettings.AdventuresJackpot;
using BRITEVEX.Shared.FeatureSettings.Calendar;
using BRITEVEX.Shared.FeatureSettings.ContributiveBonus;
using BRITEVEX.Shared.FeatureSettings.ElevatorMinigame;
using BRITEVEX.Shared.FeatureSettings.EliteClub;
using BRITEVEX.Shared.FeatureSettings.Guilds;
using BRITEVEX.Shared.FeatureSettings.JackpotBonuses;
using BRITEVEX.Shared.FeatureSettings.InApp;
using BRITEVEX.Shared.FeatureSettings.FlyingChip;
using BRITEVEX.Shared.FeatureSettings.Missions;
using BRITEVEX.Shared.FeatureSettings.PachinkoMiniGame;
using BRITEVEX.Shared.FeatureSettings.Promo;
using BRITEVEX.Shared.FeatureSettings.TimeResource;
using BRITEVEX.Shared.FeatureSettings.Upgradability;
using BRITEVEX.Shared.FeatureSettings.VipClub;
using BRITEVEX.Shared.Payments.Controller;
using BRITEVEX.Shared.Payments.CrossPurchase.Events;
using BRITEVEX.Shared.Payments.EventStamps;
using BRITEVEX.Shared.Payments.SmsMessage;
using BRITEVEX.Shared.PetBook.API;
using BRITEVEX.Shared.Preload.LoginToMainScene;
using BRITEVEX.Shared.Preview.Popup;
using BRITEVEX.Shared.Preview.StaticSessionData;
using BRITEVEX.Shared.Registration.EventTypes;
using BRITEVEX.Shared.RegistrationReminders;
using BRITEVEX.Shared.Stash.Popup.Animation;
using BRITEVEX.Shared.Stash.ProfessionsData;
using BRITEVEX.Shared.SlotoClub;
using BRITEVEX.Shared.Social;
using BRITEVEX.Shared.Social.Facebook;
using BRITEVEX.Shared.StatusBar;
using BRITEVEX.Shared.Config.Statuses;
using BRITEVEX.Shared.Unity.Scripts.UI.CoinFly;
using BRITEVEX.Shared.Unity.Scripts.UI.Coins;
using BRITEVEX.Shared.VipClub;
using BRITEVEX.Shared.VipClub.Controller;
using BRITEVEX.Shared.VipClub.Events;
using BRITEVEX.Shared.VipClub.Model;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TimeBonuses.API;
using BRITEVEX.TimeBonuses.API.Model;
using BRITEVEX.TimeBonuses.API.Model.MegaBonus.Settings;
using BRITEVEX.TimeBonuses.API.Model.MegaBonus.Spin;
using BRITEVEX.TimeMachine.API;
using BRITEVEX.Tutorial.Controllers;
using BRITEVEX.Tutorial.SequenceModel;
using SM.UISounds;
using SM.UISounds.Behaviours.Screens;
using SM.UISounds.CrossPlatformFx.CasinoModelAnimationInvoke;
using SM.UISounds.Time;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Events;
using SocialNetwork.Permissions;
using Transitions;
using VersionComparison;
using XLog;
#endregion Using Directives

namespace BRITEVEX.MegaBonus.Controller
{
    public partial class MegaBonusController
    {
        #region Private Fields

        /// <summary>
        /// Static and readonly: one logger, requested from LogManager.Default under the name
        /// "MegaBonus", is made once when the type is initialized and is shared by every controller
        /// instance.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger("MegaBonus");

        #endregion Private Fields
    }
}
