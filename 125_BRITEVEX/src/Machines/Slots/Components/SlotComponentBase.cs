/*
 * Common base of slot components. SetData copies identifiers, view contexts, scenes, the game
 * environment and the lifetime scope from a SlotComponentContent. SetModel copies the resource,
 * scene and UI factories from a SlotModel, and InitData can set further fields by name.
 * CurrentResponse, PreviousResponse and StateMachine read through GameEnvironment, so they work
 * only after SetData. The lifecycle hooks are empty for subclasses to override, resource calls
 * forward to a per-component ComponentResourceManager, and disposing the component disposes its
 * lifetime scope.
 */
using System;
using System.Collections.Generic;
using Autofac;
using SF.Common.Controllers.Infra;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Shared.GameMode;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Machines.Controllers;
using BRITEVEX.Machines.Slots.Resources;
using XLog;
using ReelsEngine.BaseGame.StateMachine;
// using BRITEVEX.Machines.Slots.UI; (a namespace the program does not hold; nothing of it is used here)
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.CustomState;
using Monosyne.Controllers;
using EventBus;
using EventBus.Extensions;
using Messaging;
using Monosyne.Scene.Common;
using SF.Common;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Events;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.Slots.Games.Common.GameViewController;
using BRITEVEX.Messaging;

namespace BRITEVEX.Machines.Slots.Components
{
    public abstract class SlotComponentBase : ControllerBase, ISlotComponent, IResourceLoader, IFeatureCore
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SlotComponentBase));
        
        public BRITEVEX.Machines.Resources.MachinesResourceFactory ResourceFactory;
        public BRITEVEX.Machines.Resources.MachinesSceneFactory SceneFactory;
        public BRITEVEX.Machines.Resources.MachinesUIFactory MachinesUIFactory;
        public SlotParams Params;
        
        public GameEnvironment GameEnvironment;
        
        public bool StandMode;
        public OfflineModeOptions OfflineModeOptions;
        
        public int GameNumber;
        public bool IsW4;
        public StartGameResponseEx StartGameResponse;

        public int GameId;
        public int ResourceId;
        public long ContestId;
        public IViewContext GameViewContext;
        public IViewContext GlobalViewContext;
        public SlotScenes Scenes;
        public ILifetimeScope Scope;
        
        public SpinResponseEx PreviousResponse => GameEnvironment.ResponseHolder.PreviousResponse;

        /// <summary>
        /// context must be a SlotComponentContent, or the cast throws InvalidCastException. SetData
        /// overwrites Scope, so whichever of SetData and WithScope runs last decides which scope
        /// OnDispose disposes.
        /// </summary>
        public void SetData(object context)
        {
            SlotComponentContent content = (SlotComponentContent) context;

            Parent = (IControllerBase) content.Parent;

            GameId = content.GameId;
            ResourceId = content.ResourceId;
            ContestId = content.ContestId;
            GameViewContext = content.GameViewContext;
            GlobalViewContext = content.GlobalViewContext;
            SetViewContext(content.GlobalViewContext);
            Scenes = content.Scenes;
            SetCanvas(content.GameView);
            StartGameResponse = content.StartGameResponse;
            GameEnvironment = content.GameEnvironment;
            OfflineModeOptions = content.OfflineModeOptions;
            GameNumber = content.GameNumber;
            IsW4 = content.IsW4;
            Scope = content.Scope;
        }

        /// <summary>
        /// model must be a SlotModel; only its three factories are kept.
        /// </summary>
        public void SetModel(object model)
        {
            var slotModel = (SlotModel) model;
            ResourceFactory = slotModel.ResourceFactory;
            SceneFactory = slotModel.SceneFactory;
            MachinesUIFactory = slotModel.MachinesUIFactory;
        }

        public SpinResponseEx CurrentResponse => GameEnvironment.ResponseHolder.CurrentResponse;
        public GameStateMachine<SpinResponseEx> StateMachine => GameEnvironment.GameStateMachine;

        /// <summary>
        /// Each component owns its resources. The Resources* members below only forward to this
        /// manager, and they are virtual so subclasses can reroute them.
        /// </summary>
        protected readonly ComponentResourceManager Resources = new ComponentResourceManager();

        /// <summary>
        /// Lifecycle logging is off by default for slot components.
        /// </summary>
        protected override bool ShouldLogLifecycle { get { return false; } }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            if (Scope == null)
            {
                return;
            }
            
            // While the scope is disposed, any component registered into it is logged as an error
            // with the stack trace. Removing the handler before adding it stops it being attached
            // twice, and it is detached again afterwards. Scope is cleared so a second dispose
            // returns early.
            Scope.ComponentRegistry.Registered -= OnComponentRegistered;
            Scope.ComponentRegistry.Registered += OnComponentRegistered;
            Scope.Dispose();
            Scope.ComponentRegistry.Registered -= OnComponentRegistered;
            Scope = null;
        }

        private static void OnComponentRegistered(object sender, Autofac.Core.ComponentRegisteredEventArgs e)
        {
            // Null-conditional access keeps the log line from throwing when the registration,
            // activator or type is missing.
            Log.Error($"Component registration: {e.ComponentRegistration?.Activator?.LimitType?.Name}, at StackTrace: {(global::System.Environment.StackTrace)}");
        }
        
        /// <summary>
        /// Public entry that runs the OnLoad hook; subclasses override OnLoad, not Load.
        /// </summary>
        public void Load()
        {
            OnLoad();
        }

        protected virtual void OnLoad()
        {
        }

        public virtual void ResourcesInitialize()
        {
            Resources.Initialize();
        }

        public virtual void ResourcesDeinitialize()
        {
            Resources.Deinitialize();
        }

        public virtual void ResourcesDispose()
        {
            Resources.Dispose();
        }

        public virtual AbstractNode ResourcesGet(string path)
        {
            return Resources.Get(path);
        }

        public virtual bool ResourcesHasAny
        {
            get { return Resources.HasResources; }
        }
        
        public void WithScope(ILifetimeScope scope)
        {
            Scope = scope;
        }

        /// <summary>
        /// Fields are matched to the dictionary keys through JsonUtils, which decides how the
        /// values are converted.
        /// </summary>
        public virtual void InitData(Dictionary<string, object> data)
        {
            JsonUtils.SetFieldsFor(this, data);
        }
    }
}
