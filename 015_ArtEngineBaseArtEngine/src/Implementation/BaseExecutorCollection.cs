/*
 * Builds a lookup from action-type strings to factory delegates, each of which turns one
 * JSON-described item into a feature executor. Init stores the engine services. Each
 * GetExecutorMap call then bundles most of them into a single ExecInitContext. Every factory in
 * the returned map captures that context together with the supplied data builder. A caller picks a
 * factory by key and invokes it with the raw item; the factory reads the item's fields through
 * Convert.GetJObject and hands them to the matching executor constructor. Init must run before
 * GetExecutorMap, because building the context copies the stored builder sequence into a new list.
 */
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ContentSystem.Animation.Exec.Show;
using EventBus;
using JsonParser.Contract;
using Monosyne;
using SF.Common.Settings;
using SF.Common.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using ApiCommunication.API.Infra.Conveyor;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using Convert = ArtEngine.Core.ArtEngine.SlotEngineExt;

namespace ArtEngine.Base.ArtEngine.Implementation
{
	/// <summary>
	/// Holds engine services set by Init and produces, on request, a map of executor factories
	/// keyed by the action type names used in JSON items.
	/// </summary>
	public class BaseExecutorCollection
	{
		private IFramePulse _pulse;
		private IResourceManager _resourceManager;
		/// <summary>
		/// Read only by ShowMode, which passes it to InitExt on every open-art executor it creates;
		/// no other factory receives it.
		/// </summary>
		private IViewContext _viewContext;
		/// <summary>
		/// Given directly to the addFade, removeFade, closeMode and showMode executors rather than
		/// being carried on the init context.
		/// </summary>
		private AnimationRepository _animationRepository;
		private IEventBusService _eventBus;
		/// <summary>
		/// Passed only to the open-art executor built by ShowMode.
		/// </summary>
		private IUserSettingsProvider _machinePopupSharingSettings;
		private IArtEngineMath _math;
		private IRequestConveyor _requestConveyor;
		private IServerCommunicatorBuilder _communicatorBuilder;
		private IGameSession _gameSession;
		private IArtEngineCrashSender _artEngineCrashSender;
		/// <summary>
		/// Enumerated once per GetExecutorMap call, when the context copies it into a new list; if
		/// Init stored null here, that copy throws ArgumentNullException.
		/// </summary>
		private IEnumerable<IArtEngineBuilder> _artBuilders;

		/// <summary>
		/// Stores the dependencies without checking them. Calling it again replaces every field,
		/// but maps built earlier keep the context they were built with, since their values were
		/// copied into that context object.
		/// </summary>
		public void Init(
			IEnumerable<IArtEngineBuilder> artBuilders,
			IFramePulse pulse,
			IArtEngineMath math,
			IResourceManager resourceManager,
			IViewContext viewContext,
			AnimationRepository animationRepository,
			IArtEngineCrashSender artEngineCrashSender,
			IEventBusService eventBus,
			IUserSettingsProvider machinePopupSharingSettings,
			IRequestConveyor requestConveyor,
			IServerCommunicatorBuilder communicatorBuilder,
			IGameSession gameSession
		)
		{
			_artBuilders = artBuilders;
			_pulse = pulse;
			_math = math;
			_resourceManager = resourceManager;
			_viewContext = viewContext;
			_animationRepository = animationRepository;
			_artEngineCrashSender = artEngineCrashSender;
			_eventBus = eventBus;
			_machinePopupSharingSettings = machinePopupSharingSettings;
			_requestConveyor = requestConveyor;
			_communicatorBuilder = communicatorBuilder;
			_gameSession = gameSession;
		}

		/// <summary>
		/// Nothing is parsed here: each dictionary value is a closure that runs only when the
		/// caller invokes it, so a malformed item surfaces at that point, not when the map is
		/// built. The builder argument is captured by the factories that take it, such as builder,
		/// publishEvent, getValue, request, onClick, waitEvent, saveVariable, setDict and the two
		/// sector-wheel entries. For example, the delay factory given an item with cond and delay
		/// fields passes those two strings plus the shared context to DelayExec.
		/// </summary>
		public Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> GetExecutorMap(IDataBuilder builder)
		{
			// One context per call. All executors created from this map share the same instance,
			// while a second call yields a fresh one. Math and the crash sender go through the
			// constructor; the rest are set in the initializer.
			var initContext = new ExecInitContext(_math, _artEngineCrashSender)
			{
				ResourceManager = _resourceManager,
				Builders = new List<IArtEngineBuilder>(_artBuilders),
				Pulse = _pulse,
				Publisher = _eventBus,
				RequestConveyor = _requestConveyor,
				CommunicatorBuilder = _communicatorBuilder,
				GameSession = _gameSession
			};

			// Lookups use the default case-sensitive ordinal comparer, and a repeated key in this
			// initializer would make construction throw ArgumentException, so keys must stay
			// unique. Each field access calls Convert.GetJObject(item) again rather than reusing
			// one parsed object. Most fields are read with Str("") or Bool(). The run factory
			// checks isWait for null and uses true when the field is absent. The request factory
			// uses false for an absent isPost and reads isUserInfo with Bool(true). The
			// animateTextProgress factory always passes a fixed true argument.
			return new Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>>
			{
				{"builder", (item, list) => new BuilderExec(Convert.GetJObject(item)["name"].Str(""), builder, initContext)},
				{"publishEvent", (item, list) => new PublishEventExec(Convert.GetJObject(item)["topic"].Str(""), Convert.GetJObject(item)["eventName"].Str(""), Convert.GetJObject(item)["animId"].Str(""), Convert.GetJObject(item)["errorAnimId"].Str(""), Convert.GetJObject(item)["isWait"].Bool(), Convert.GetJObject(item)["value"].Str(""), Convert.GetJObject(item)["requestArgs"].Str(""), Convert.GetJObject(item)["cond"].Str(""), builder, initContext)},
				{"debug", (item, list) => new DebugExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["action"].Str(""), Convert.GetJObject(item)["value"].Str(""), initContext)},
				{"progressBarInterpolator", (item, list) => new ProgressBarInterpolatorExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["from"].Str(""), Convert.GetJObject(item)["to"].Str(""), Convert.GetJObject(item)["duration"].Str(""), Convert.GetJObject(item)["size"].Str(""), initContext)},
				{"getValue", (item, list) => new GetValueExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["saveAs"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["property"].Str(""), Convert.GetJObject(item)["nodeType"].Str(""), builder, initContext)},
				{"setValue", (item, list) => new SetValueExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["property"].Str(""), Convert.GetJObject(item)["value"].Str(""), Convert.GetJObject(item)["nodeType"].Str(""), Convert.GetJObject(item)["valueType"].Str(""), initContext)},
				{"move", (item, list) => new MoveExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["to"].Str(""), Convert.GetJObject(item)["duration"].Str(""), Convert.GetJObject(item)["from"].Str(""), Convert.GetJObject(item)["func"].Str(""), initContext, Convert.GetJObject(item)["debug"].Bool())},
				{"run", (item, list) => new RunExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["name"].Str(""), Convert.GetJObject(item)["variant"].Str(""), Convert.GetJObject(item)["isWait"] != null ? Convert.GetJObject(item)["isWait"].Bool() : true, initContext, Convert.GetJObject(item)["debug"].Bool())},
				{"request", (item, list) => new RequestExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["saveAs"].Str(""), Convert.GetJObject(item)["relativePath"].Str(""), Convert.GetJObject(item)["configUrlKey"].Str(""), Convert.GetJObject(item)["isPost"] != null ? Convert.GetJObject(item)["isPost"].Bool() : false, builder, initContext, Convert.GetJObject(item)["isUserInfo"].Bool(true), Convert.GetJObject(item)["debug"].Bool())},
				{"disable", (item, list) => new DisableExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["disabled"].Str(""), initContext)},
				{"add", (item, list) => new AddExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["holderId"].Str(""), initContext, Convert.GetJObject(item)["debug"].Bool())},
				{"addFade", (item, list) => new AddFadeExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["fade"].Str(""), _animationRepository, initContext)},
				{"removeFade", (item, list) => new RemoveFadeExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), _animationRepository, initContext)},
				{"setText", (item, list) => new SetTextExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["text"].Str(""), Convert.GetJObject(item)["formatter"].Str(""), Convert.GetJObject(item)["multiText"].Bool(), initContext, Convert.GetJObject(item)["debug"].Bool(), Convert.GetJObject(item)["multilineTextNode"].Bool())},
				{"animateTextProgress", (item, list) => new AnimateTextProgressExec(Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["fromValue"].Str(""), Convert.GetJObject(item)["toValue"].Str(""), Convert.GetJObject(item)["duration"].Str(""), Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["formatter"].Str(""), true, Convert.GetJObject(item)["alwaysAnim"].Bool(), initContext)},
				{"setState", (item, list) => new SetStateExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["state"].Str(""), Convert.GetJObject(item)["isWait"].Bool(), initContext, Convert.GetJObject(item)["debug"].Bool())},
				{"onClick", (item, list) => new OnClickExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["animId"].Str(""), Convert.GetJObject(item)["index"].Str(""), builder, initContext)},
				{"clearAllOnClick", (item, list) => new ClearAllOnClickExec(Convert.GetJObject(item)["cond"].Str(""), initContext)},
				{"remove", (item, list) => new RemoveExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), initContext, Convert.GetJObject(item)["debug"].Bool()) },
				{"controlFeature", (item, list) => new SendAndWaitForEventExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["topicName"].Str(""), Convert.GetJObject(item)["startEvent"].Str(""), Convert.GetJObject(item)["waitEvent"].Str(""), initContext)},
				{"waitEvent", (item, list) => new WaitEventExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["topicName"].Str(""), Convert.GetJObject(item)["waitEvent"].Str(""), Convert.GetJObject(item)["value"].Str(""), Convert.GetJObject(item)["resultType"].Str(""), builder, initContext)},
				{"showMode", (item, list) => ShowMode(item, list, initContext)},
				{"closeMode", (item, list) => new CloseArtExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["isShare"].Bool(), _animationRepository, initContext)},
				{"playSound", (item, list) => new PlaySoundExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["debug"].Bool(), initContext)},
				{"setEvent", (item, list) => new SetEventExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["DDFeatureId"].Str(""), Convert.GetJObject(item)["animationSet"].Str(""), Convert.GetJObject(item)["isWait"].Bool(), Convert.GetJObject(item)["topics"].Str(""), Convert.GetJObject(item)["startEvents"].Str(""), Convert.GetJObject(item)["finishEvents"].Str(""), initContext)},
				{"sendNullableStringEvent", (item, list) => new SendEventExec(Convert.GetJObject(item)["topic"].Str(""), Convert.GetJObject(item)["event"].Str(""), Convert.GetJObject(item)["message"], "string", Convert.GetJObject(item)["cond"].Str(""), initContext)},
				{"sendStringEvent", (item, list) => new SendEventExec(Convert.GetJObject(item)["topic"].Str(""), Convert.GetJObject(item)["event"].Str(""), Convert.GetJObject(item)["message"], "string", Convert.GetJObject(item)["cond"].Str(""), initContext)},
				{"sendEvent", (item, list) => new SendEventExec(Convert.GetJObject(item)["topic"].Str(""), Convert.GetJObject(item)["event"].Str(""), Convert.GetJObject(item)["message"], Convert.GetJObject(item)["messageType"].Str(""), Convert.GetJObject(item)["cond"].Str(""), initContext)},
				{"saveVariable", (item, list) => new SaveVariableExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["saveAs"].Str(""), Convert.GetJObject(item)["value"].Str(""), Convert.GetJObject(item)["json"].Bool(), builder, initContext, Convert.GetJObject(item)["debug"].Bool())},
				{"setDict", (item, list) => new SetDictExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["name"].Str(""), Convert.GetJObject(item)["action"].Str(""), Convert.GetJObject(item)["value"].Str(""), Convert.GetJObject(item)["key"].Str(""), Convert.GetJObject(item)["path"].Str(""), builder, initContext, Convert.GetJObject(item)["debug"].Bool())},
				{"startSectorWheelRotation", (item, list) => new StartSectorWheelRotationExec(Convert.GetJObject(item)["resId"].Str(""),  Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["tickerSound"].Str(""), Convert.GetJObject(item)["sectorCount"].Str(""), Convert.GetJObject(item)["isClockwise"].Bool(), Convert.GetJObject(item)["startSectorNumber"].Str(""), Convert.GetJObject(item)["animationObjectName"].Str(""), builder, initContext)},
				{"waitStopSectorWheelRotation", (item, list) => new WaitStopSectorWheelRotationExec(Convert.GetJObject(item)["animationObjectName"].Str(""), Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["stopSectorIndex"].Str(""), Convert.GetJObject(item)["disposeAnimationObject"].Bool(), builder, initContext)},
				{"delay", (item, list) => new DelayExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["delay"].Str(""), initContext)},
				{"stopSound", (item, list) => new StopSoundExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), initContext)},
				{"removeResource", (item, list) => new RemoveResourceExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resKey"].Str(""), initContext, Convert.GetJObject(item)["debug"].Bool())}
			};
		}

		/// <summary>
		/// Kept as a separate method because the open-art executor needs a second step after
		/// construction, binding the view context, which no other factory performs. The list
		/// argument is accepted so the signature matches the map's delegate type.
		/// </summary>
		private IFeatureExecutor ShowMode(object item, List<IFeatureExecutor> list, ExecInitContext initContext)
		{
			// The isBackToLobby and shouldCreateChild fields use the null-conditional call with ??
			// false, so an absent field yields false without invoking Bool on a missing token; the
			// other flags here go straight through Bool().
			var size = new OpenArtExec(Convert.GetJObject(item)["cond"].Str(""), Convert.GetJObject(item)["resId"].Str(""), Convert.GetJObject(item)["isShare"].Bool(), Convert.GetJObject(item)["eventName"].Str(""), Convert.GetJObject(item)["onCancel"].Str(""), Convert.GetJObject(item)["ignoreEsc"].Bool(), _machinePopupSharingSettings, initContext, _animationRepository, Convert.GetJObject(item)["debug"].Bool(), Convert.GetJObject(item)["isBackToLobby"]?.Bool() ?? false, Convert.GetJObject(item)["shouldCreateChild"]?.Bool() ?? false);
			// Runs before returning, so every caller receives the executor with the stored view
			// context already attached; if Init never ran, null is passed here.
			size.InitExt(_viewContext);
			return size;
		}
	}
}
