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
using SM.EventBusExtensions.Commands;
using SM.EventBusExtensions.Params;
using Sm.SlotSingleV2.GameModes.Mode;
using SM.Trs.API.Model.Loyalty;
using SM.Trs.API.Settings;
using Sm.UISounds.Behaviours.Common;
using SM.AutofacExtensions.Controllers;
using SM.AutofacExtensions.Factories;
using SM.Bonuses.API.Contracts;
using SM.Bonuses.API.Models;
using SM.Bonuses.API.Models.MegaBonus;
using BRITEVEX.CoinsFlyAnimation.Api;
using BRITEVEX.CoinsFlyAnimation.Api.CommandProxies;
using SM.Analytics;
using SM.BonusShared.Enums;
using BRITEVEX.Collections.Rewards.Api.Model;
using BRITEVEX.Collections.Rewards.API.Model.Jackpot;
using BRITEVEX.Collections.Rewards.Communication.Attributes;
using BRITEVEX.Collections.Rewards.Communication.Model;
using SM.CommonViews.Overlays;
using SM.Contracts.Balance;
using SM.Contracts.Currency;
using SM.Contracts.Settings;
using SM.Contracts.SocialNetwork;
using SM.Contracts.Views;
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
using SM.Payments.API.Model;
using SM.Promotions;
using SM.Promotions.Model;
using SM.RegistrationReminders.API.Model;
using SM.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Segmentation.API.Segmentation;
using SM.Service.Currency;
using BRITEVEX.Sharing.API;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Sharing.API.Model;
using SM.Shared.Animations;
using SM.Shared.Casino.Common.Jackpot;
using SM.Shared.Common.Extensions;
using SM.Shared.Common.Model;
using SM.Shared.Common.Services;
using SM.Shared.Common.Services.Logout;
using SM.Shared.Common.Unity.Scripts.UI;
using SM.Shared.Common.Unity.Scripts.UI.Components.Extensions;
using SM.Shared.Gifts.View;
using SM.Shared.Payments.CrossPurchase;
using SM.Shared.Payments.Popup;
using SM.Shared.MegaBonus;
using SM.Shared.SlotoClub.Model;
using SM.Shared.Common.Events.CommandProxies;
using SM.Shared.Beta.Events;
using SM.Shared.Payments.Events;
using SM.Shared.Balance.Events;
using SM.Shared.Feature.Data;
using SM.Shared.Feature.Data.Interface;
using SM.Shared.FeatureSettings.Achievements;
using SM.Shared.FeatureSettings.AdventuresJackpot;
using SM.Shared.FeatureSettings.Calendar;
using SM.Shared.FeatureSettings.ContributiveBonus;
using SM.Shared.FeatureSettings.ElevatorMinigame;
using SM.Shared.FeatureSettings.EliteClub;
using SM.Shared.FeatureSettings.Guilds;
using SM.Shared.FeatureSettings.JackpotBonuses;
using SM.Shared.FeatureSettings.InApp;
using SM.Shared.FeatureSettings.FlyingChip;
using SM.Shared.FeatureSettings.Missions;
using SM.Shared.FeatureSettings.PachinkoMiniGame;
using SM.Shared.FeatureSettings.Promo;
using SM.Shared.FeatureSettings.TimeResource;
using SM.Shared.FeatureSettings.Upgradability;
using SM.Shared.FeatureSettings.VipClub;
using SM.Shared.Payments.Controller;
using SM.Shared.Payments.CrossPurchase.Events;
using SM.Shared.Payments.EventStamps;
using SM.Shared.Payments.SmsMessage;
using SM.Shared.PetBook.API;
using SM.Shared.Preload.LoginToMainScene;
using SM.Shared.Preview.Popup;
using SM.Shared.Preview.StaticSessionData;
using SM.Shared.Registration.EventTypes;
using SM.Shared.RegistrationReminders;
using SM.Shared.Stash.Popup.Animation;
using SM.Shared.Stash.ProfessionsData;
using SM.Shared.SlotoClub;
using SM.Shared.Social;
using SM.Shared.Social.Facebook;
using SM.Shared.StatusBar;
using SM.Shared.Config.Statuses;
using SM.Shared.Unity.Scripts.UI.CoinFly;
using SM.Shared.Unity.Scripts.UI.Coins;
using SM.Shared.VipClub;
using SM.Shared.VipClub.Controller;
using SM.Shared.VipClub.Events;
using SM.Shared.VipClub.Model;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.TextValueFormatter;
using SM.TimeBonuses.API;
using SM.TimeBonuses.API.Model;
using SM.TimeBonuses.API.Model.MegaBonus.Settings;
using SM.TimeBonuses.API.Model.MegaBonus.Spin;
using BRITEVEX.TimeMachine.API;
using BRITEVEX.Tutorial.Controllers;
using BRITEVEX.Tutorial.SequenceModel;
using SM.UISounds;
using SM.UISounds.Behaviours.Screens;
using SM.UISounds.CrossPlatformFx.CasinoModelAnimationInvoke;
using SM.UISounds.Time;
using SM.UserBonuses.API;
using SM.UserBonuses.API.Events;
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
        /// One static logger is shared by every part of this partial class and by all of its
        /// instances. Entries go under the "MegaBonus" category, so every spin, collect and
        /// purchase message from this controller can be filtered by that name.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger("MegaBonus");

        #endregion Private Fields
    }
}
