/*
 * Registers the SKU handling services in an Autofac container and defines the classes that turn
 * SKU models into icon nodes, display texts, extra server data and a booster refresh request.
 * SkuIconProvider asks an icon factory for nodes and keeps every node it receives, grouped per
 * SKU, until it is disposed. SkuTextProvider.Setup loads texts, additional data and the shared
 * translator's texts in parallel; GetText then picks a text customizer by SKU id or falls back to
 * the generic customizer. SkuTranslator starts loading the remote "sku_texts" asset once, in its
 * constructor, and resolves plain or plural strings from the loaded dictionary. Additional data
 * providers and post processors are matched to SKUs through lists of SKU ids.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Core;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Request.Publish;
using Monosyne;
using Monosyne.Ext;
using Newtonsoft.Json;
using SF.Common;
using SF.Common.View;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Shared.Utility;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.Builder;
using BRITEVEX.SkuHandler.Assets;
using BRITEVEX.SkuHandler.Assets.Storage;
using BRITEVEX.SkuHandler.Builder;
using BRITEVEX.SkuHandler.Command;
using BRITEVEX.SkuHandler.Contracts;
using BRITEVEX.SkuHandler.Customizer;
using BRITEVEX.SkuHandler.Customizer.Boosters;
using BRITEVEX.SkuHandler.Customizer.Text;
using BRITEVEX.SkuHandler.Extensions;
using BRITEVEX.SkuHandler.Factory;
using BRITEVEX.SkuHandler.Provider;
using BRITEVEX.SkuHandler.Provider.Data;
using BRITEVEX.SkuHandler.View;
using BRITEVEX.SkuHandler.PostProcessor;
using BRITEVEX.SkuHandler.API.Provider;
using BRITEVEX.SkuHandler.API.TextProvider;
using BRITEVEX.SkuHandler.API.Command;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.SkuHandler.Registration
{
  public class SkuHandlerModule : IModuleBootstrapper
  {
    /// <summary>
    /// Lifetimes here decide sharing: InstancePerDependency gives each resolve its own instance,
    /// while registrations without a lifetime call get Autofac's default, which is also one
    /// instance per dependency.
    /// </summary>
    public void Register(ContainerBuilder builder)
    {
      // A single instance per container means one shared text dictionary and one "sku_texts" load,
      // since SkuTranslator starts loading in its constructor.
      builder.RegisterType<SkuTranslator>().SingleInstance();

      // Assets handler
      builder.RegisterType<SkuAssetsHandler>().InstancePerDependency();
      builder.RegisterType<SkuTextHandler>().InstancePerDependency();
      // ExternallyOwned means Autofac never disposes these instances; whoever resolves them must
      // release them.
      builder.RegisterType<SkuDynamicAssetsStorage>().ExternallyOwned();
      builder.RegisterType<SkuDynamicTextStorage>().InstancePerDependency();
      builder.RegisterType<SkuDynamicAssetsFormatter>().InstancePerDependency();

      // Providers
      builder.RegisterType<SkuTextProvider>().As<ISkuTextProvider>().InstancePerDependency();

      // Factories
      builder.RegisterType<SkuIconFactory>().As<ISkuIconFactory>().InstancePerDependency();

      // Factories
      builder.RegisterType<ScrollSkuIconFactory>().As<IScrollSkuIconFactory>().InstancePerDependency();

      // Providers
      builder.RegisterType<SkuIconProvider>().As<ISkuIconProvider>().InstancePerDependency();

      builder.RegisterType<SkuDataBuilder>().As<ISkuDataBuilder>().InstancePerDependency();

      // Command
      builder.RegisterType<SkuHandlerPostProcessorCommand>().As<ISkuHandlerPostProcessorCommand>();

      builder.RegisterType<GenericSkuCustomizer>().InstancePerDependency();

      // Ui
      builder.RegisterType<SkuTextsView>().ExternallyOwned();
      // Views are externally owned as well; SkuTranslator, for example, wraps its SkuTextsView in
      // a using block so it is disposed right after reading.
      builder.RegisterType<SkuIconView>().ExternallyOwned();
      builder.RegisterType<SkuIconViewPresenter>();

      // Customizer
      builder.RegisterType<CoinsSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      // Every customizer in this block is registered under the same ISkuCustomizer service, so a
      // consumer asking for a collection receives all of them, while resolving a single
      // ISkuCustomizer yields the last registration.
      builder.RegisterType<GemsSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<PachinkoSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<ClanPointsSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<ExtraPicksSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<FunPointsSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<HrPowerSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<MiniGameSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<DashPointsSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<DoorsExtraTicketsSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<SicBoSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<SilverLionMiniGameSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<SlotoClubPointsSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<SnakesDiceRollSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<LevelBoomSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<MegaBonanzaSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<StarDiceSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<GameManiaSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<SlotoCardsSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<ShinyCardsSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<DashBankSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<HiddenObjectTimeBoosterSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<MedalsSpinsSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<HiddenObjectTimeHintsSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<WhammyMiniGameSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<SilverLionV2TapGameSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<ElevatorSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();
      builder.RegisterType<ShinyWandSkuCustomizer>().As<ISkuCustomizer>().InstancePerDependency();

      // Text Customizer
      builder.RegisterType<BoosterTextCustomizer>().As<ISkuTextCustomizer>().InstancePerDependency();
      // SkuTextProvider receives all text customizers as an array and maps each of their supported
      // SKU ids to them, so two customizers claiming the same id make its construction throw.
      builder.RegisterType<CoinsTextCustomizer>().As<ISkuTextCustomizer>().InstancePerDependency();
      builder.RegisterType<DataAmountTextCustomizer>().As<ISkuTextCustomizer>().InstancePerDependency();
      builder.RegisterType<GameManiaTextCustomizer>().As<ISkuTextCustomizer>().InstancePerDependency();
      builder.RegisterType<MiniGameTextCustomizer>().As<ISkuTextCustomizer>().InstancePerDependency();
      builder.RegisterType<SilverLionMiniGameTextCustomizer>().As<ISkuTextCustomizer>().InstancePerDependency();
      builder.RegisterType<SlotoCardsTextCustomizer>().As<ISkuTextCustomizer>().InstancePerDependency();
      builder.RegisterType<ShinyCardsTextCustomizer>().As<ISkuTextCustomizer>().InstancePerDependency();
      builder.RegisterType<TastyWildTextCustomizer>().As<ISkuTextCustomizer>().InstancePerDependency();

      // Additional Data Provider
      builder.RegisterType<SlotoCardsSkuAdditionalDataProvider>().As<ISkuAdditionalDataProvider>().InstancePerDependency();

      // SkuHandlerPostProcessor
      builder.RegisterType<SkuHandlerBoostersPostProcessor>().As<ISkuHandlerPostProcessor>().InstancePerDependency();
      // Each post processor declares its SKU ids through SupportedSku; all of them are resolvable
      // together as ISkuHandlerPostProcessor.
      builder.RegisterType<SkuHandlerCoinsPostProcessor>().As<ISkuHandlerPostProcessor>().InstancePerDependency();
      builder.RegisterType<SkuHandlerMiniGamePostProcessor>().As<ISkuHandlerPostProcessor>().InstancePerDependency();
      builder.RegisterType<SkuHandlerPachinkoPostProcessor>().As<ISkuHandlerPostProcessor>().InstancePerDependency();
      builder.RegisterType<SkuHandlerSagaJackpotMiniGamePostProcessor>().As<ISkuHandlerPostProcessor>().InstancePerDependency();
    }
  }
}

namespace BRITEVEX.SkuHandler.Provider
{
  using System;
  using Monosyne.Components;
  using Monosyne.Scene.V3;
  using XLog;
  /// <summary>
  /// Keeps every icon node created through it, so nodes handed out stay owned by this provider and
  /// are released in Dispose rather than by the caller.
  /// </summary>
  public class SkuIconProvider : ISkuIconProvider, IDisposable
  {
    private readonly ISkuIconFactory _skuIconFactory;
    /// <summary>
    /// A SKU can map to several nodes, one per ProvideWithCreate call that included it; the list
    /// only grows until Dispose.
    /// </summary>
    private readonly Dictionary<SkuModel, List<AbstractNode>> _storage = new Dictionary<SkuModel, List<AbstractNode>>();

    public SkuIconProvider(ISkuIconFactory skuIconFactory)
    {
      _skuIconFactory = skuIconFactory;
    }

    /// <summary>
    /// Nodes already disposed elsewhere are skipped, and live ones are detached from a
    /// ContainerNode parent before disposal so the scene no longer references them.
    /// </summary>
    public void Dispose()
    {
      foreach (var items in _storage.Values)
      {
        foreach (var item in items)
        {
          if (!item.IsDisposed)
          {
            if(item.Parent != null)
              (item.Parent as ContainerNode)?.RemoveChild(item);
            item.Dispose();
          }
        }
      }

      _storage.Clear();
    }

    /// <summary>
    /// Creates nodes only for SKUs not yet cached, then returns the first cached node for each
    /// input SKU, so repeated SKUs in the input and later calls share one node; for input [A, B, A]
    /// with A cached, only B is created and the result is [A1, B1, A1].
    /// </summary>
    public async Task<AbstractNode[]> ProvideWithCache<TModel>(TModel[] skus, string customAssetKey = "", CancellationToken token = new CancellationToken())
      where TModel : SkuModel
    {
      // Distinct keeps one request per SKU; both it and the dictionary lookups rely on SkuModel
      // equality.
      var skusToCreate = skus.Where(Func).Distinct().ToArray();
      var results = await ProvideWithCreate(skusToCreate, customAssetKey, token);
      // Returning null on cancellation or a failed factory call leaves any partial result
      // unreturned; nodes created in ProvideWithCreate are disposed there before null comes back.
      if (results == null || token.IsCancellationRequested)
        return null;

      var nodes = new AbstractNode[skus.Length];
      for (var i = 0; i < skus.Length; i++)
        nodes[i] = _storage[skus[i]].First();

      return nodes;
    }

    /// <summary>
    /// Always creates new nodes, even for cached SKUs, and appends them to the SKU's list, so the
    /// result is aligned index by index with the input array.
    /// </summary>
    public async Task<AbstractNode[]> ProvideWithCreate<TModel>(TModel[] skus, string customAssetKey = "", CancellationToken token = new CancellationToken()) where TModel : SkuModel
    {
      var results = await _skuIconFactory.CreateManyAsync(skus, customAssetKey, token);
      if (results == null || token.IsCancellationRequested)
      {
        // On cancellation the freshly created nodes are disposed because nothing has registered
        // them yet and no caller will receive them.
        results?.Each(i => i.DisposeIfNotNull());
        return null;
      }

      for (var i = 0; i < skus.Length; i++)
      {
        if (!_storage.TryGetValue(skus[i], out var registered))
        {
          registered = new List<AbstractNode>();
          _storage[skus[i]] = registered;
        }

        // Assumes the factory returns one node per SKU in the same order, since results[i] is
        // filed under skus[i].
        registered.Add(results[i]);
      }

      return results;
    }

    private bool Func<TModel>(TModel sku) where TModel : SkuModel
    {
      return !_storage.ContainsKey(sku);
    }
  }

  /// <summary>
  /// Text lookup in two phases: Setup fills the dynamic text storage and additional data, and
  /// GetText formats stored text through a customizer chosen by SKU id.
  /// </summary>
  public class SkuTextProvider : ISkuTextProvider
  {
    private readonly ISkuAdditionalDataProvider[] _additionalDataProviders;
    private readonly SkuDynamicTextStorage _storage;
    private readonly SkuDynamicAssetsFormatter _assetsFormatter;
    private readonly SkuTextHandler _textHandler;
    private readonly GenericSkuCustomizer _genericSkuCustomizer;
    private readonly Dictionary<string, ISkuTextCustomizer> _skuCustomizers;
    private readonly SkuTranslator _translator;

    public SkuTextProvider(ISkuAdditionalDataProvider[] additionalDataProviders, SkuDynamicTextStorage storage, ISkuTextCustomizer[] customizers, SkuTextHandler textHandler, GenericSkuCustomizer genericSkuCustomizer, SkuTranslator translator, SkuDynamicAssetsFormatter assetsFormatter)
    {
      _additionalDataProviders = additionalDataProviders;
      _storage = storage;
      _skuCustomizers = new Dictionary<string, ISkuTextCustomizer>();
      // Flattens each customizer's supported ids into one lookup table; Dictionary.Add throws on a
      // duplicate id, so each SKU id may belong to only one text customizer.
      customizers.Each(customizer => { customizer.SupportedSkus.Each(id => { _skuCustomizers.Add(id, customizer); }); });
      _textHandler = textHandler;
      _genericSkuCustomizer = genericSkuCustomizer;
      // The text handler is given the same storage that GetText reads from before any Load call in
      // Setup can run.
      _textHandler.WithStorage(_storage);
      _translator = translator;
      _assetsFormatter = assetsFormatter;
    }

    /// <summary>
    /// The TryGet result is ignored, so a SKU without stored text still reaches a customizer, with
    /// skuText left at its default value.
    /// </summary>
    public string GetText(SkuModel skuModel)
    {
      _storage.TryGet(_assetsFormatter.FormatTextSku(skuModel), out var skuText);

      if (_skuCustomizers.ContainsKey(skuModel.SkuId))
        return _skuCustomizers[skuModel.SkuId].Customize(skuModel, skuText);

      return _genericSkuCustomizer.GetText(skuModel, skuText);
    }

    public async Task Setup<TModel>(TModel[] skuModels, string customAssetKey = null, CancellationToken token = default(CancellationToken)) where TModel : SkuModel
    {
      // The three loads run concurrently; the translator task is shared and created once by the
      // singleton SkuTranslator, so awaiting it on every Setup call does not reload the texts.
      await Task.WhenAll(new List<Task>
      {
        _textHandler.Load(skuModels, customAssetKey, token),       
        _additionalDataProviders.LoadAdditionalData(skuModels, token),
        _translator.LoadTask
      }.ToArray());
    }
  }

  /// <summary>
  /// Holds the texts read from the "sku_texts" asset and answers lookups by key, including plural
  /// forms chosen by a count.
  /// </summary>
  public class SkuTranslator
  {
    private const string Separator = "_";
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SkuTranslator));

    private readonly IRemoteAssetsHandler _remoteAssetsHandler;
    private readonly IUIFactory _uiFactory;
    private readonly IPluralTextResolver _pluralTextResolver;

    /// <summary>
    /// Starts empty and is replaced as a whole once the asset is read, so translations requested
    /// before LoadTask completes find no keys and return an empty string.
    /// </summary>
    private Dictionary<string, string> _texts = new Dictionary<string, string>();
    private readonly Task<Unit> _loadTextsTask;

    public SkuTranslator(IRemoteAssetsHandler remoteAssetsHandler, IUIFactory uiFactory, IPluralTextResolver pluralTextResolver)
    {
      _remoteAssetsHandler = remoteAssetsHandler;
      _uiFactory = uiFactory;
      _pluralTextResolver = pluralTextResolver;
      // Loading begins at construction, so callers only need to await LoadTask instead of
      // triggering a load.
      _loadTextsTask = LoadTexts();
    }

    public Task<Unit> LoadTask => _loadTextsTask;
    /// <summary>
    /// Returns a new array of the keys present at the time of the call.
    /// </summary>
    public string[] Translations => _texts.Keys.ToArray();

    private Task<Unit> LoadTexts()
    {
      // Chains ReadAndStoreAssetTexts onto the asset request, with Unit.Nothing as the alternative
      // result, and uses CancellationToken.None so the shared load cannot be cancelled by one
      // caller.
      return _remoteAssetsHandler.RequestAndWait("sku_texts", CancellationToken.None).ThenIfTrue(ReadAndStoreAssetTexts, Unit.Nothing);
    }

    private Task<Unit> ReadAndStoreAssetTexts()
    {
      // The view exists only long enough to read its texts and is disposed by the using block
      // right after.
      using (var view = _uiFactory.Create<SkuTextsView>(false))
        _texts = view.GetTexts();

      return Task.FromResult(Unit.Nothing);
    }

    public string Translate(string field, double count)
    {
      try
      {
        // The shared resolver is first initialised with the keys under the prefix field plus "_",
        // for example "coins_" for field "coins", and only then asked for the form matching count;
        // the two calls must stay in this order.
        _pluralTextResolver.InitFromDictionary(_texts, field + Separator);
        return _pluralTextResolver.Resolve(count);
      }
      catch (ArgumentException e)
      {
        Log.Error($"Translation for {field} not exists", e);
      }
      catch (AppException e)
      {
        Log.Error($"Translation of {field} failed", e);
      }

      // Only ArgumentException and AppException are logged and turned into an empty string; any
      // other exception reaches the caller.
      return string.Empty;
    }

    public string Translate(string field)
    {
      if (!_texts.ContainsKey(field))
      {
        Log.Error($"Translation for {field} not exists");
        return string.Empty;
      }

      return _texts[field];
    }
  }
}

namespace BRITEVEX.SkuHandler.Provider.Data
{
  public static class SkuAdditionalDataProviderExtension
  {
    /// <summary>
    /// Sends each provider only the SKUs it supports whose AdditionalData is still null, so already
    /// filled SKUs are not requested again; a SKU supported by two providers goes to both, and
    /// providers without matches are skipped.
    /// </summary>
    public static async Task<Unit> LoadAdditionalData<T>(this ISkuAdditionalDataProvider[] additionalDataProviders, T[] skus, CancellationToken token)
      where T : SkuModel
    {
      var tasks = new List<Task>();
      additionalDataProviders.Each(provider =>
      {
        var models = skus.Where(sku => sku.Data.AdditionalData == null && provider.SupportedSkus.Contains(sku.SkuId)).Cast<SkuModel>().ToArray();
        if (models.Length != 0)
          tasks.Add(provider.UpdateData(models, token));
      });


      // All provider updates run concurrently; with no providers or no matches the task list is
      // empty and the wait completes at once.
      await Task.WhenAll(tasks);
      return Unit.Nothing;
    }
  }

  public class SlotoCardsSkuAdditionalDataProvider : ISkuAdditionalDataProvider
  {
    private readonly IEventBusPublisher _eventBusPublisher;

    public SlotoCardsSkuAdditionalDataProvider(IEventBusPublisher eventBusPublisher)
    {
      _eventBusPublisher = eventBusPublisher;
    }

    /// <summary>
    /// A new array is built on each access; these two SKU ids select which models reach UpdateData.
    /// </summary>
    public string[] SupportedSkus => new[] {"43", "200110"};

    public async Task UpdateData(SkuModel[] skuModels, CancellationToken token)
    {
      // One package entry is built per model, with Distinct removing repeats as far as PackageItem
      // equality allows.
      var request = new SlotoCardsPackagesDto
      {
        Packages = skuModels
          .Select(sku => new PackageItem
          {
            PackageId = sku.GetData<SkuDataSlotoCardModel>().PackageId
          })
          .Distinct()
          .ToArray()
      };
      var response = await _eventBusPublisher.PublishRequestSafe<SlotoCardsPackagesInfoDto>("BRITEVEX.Shared.Collectibles", "GetPackagesInfo", request, token);

      // On cancellation or a null response the models are left unchanged, so their AdditionalData
      // stays null and a later LoadAdditionalData call selects them again.
      if (token.IsCancellationRequested || response == null)
        return;

      var cardsInfo = ConvertSlotoCardsResponseDto(response);
      // Every SKU whose package id matches an info entry receives that same info object, so
      // several SKUs sharing a package share one additional data instance.
      foreach (var info in cardsInfo)
      {
        foreach (var sku in skuModels)
          if (info.PackageId == sku.GetData<SkuDataSlotoCardModel>().PackageId)
            sku.SetAdditionalData(info);
      }
    }

    /// <summary>
    /// Maps each response entry, including its card type list, into the model types stored as SKU
    /// additional data.
    /// </summary>
    private static SkuDataSlotoCardsInfoModel[] ConvertSlotoCardsResponseDto(SlotoCardsPackagesInfoDto response)
    {
      return response.SlotoCardsInfo.Select(info => new SkuDataSlotoCardsInfoModel(
          info.Count,
          info.Rareness,
          info.PackageId,
          info.CardTypes.Select(type => new SkuDataCardTypeModel(type.Type, type.Rareness)).ToArray()
        ))
        .ToArray();
    }
  }
}

namespace BRITEVEX.SkuHandler.PostProcessor
{
  /// <summary>
  /// For the booster SKU ids it lists, asks the "Boosters" handler to refresh boosters.
  /// </summary>
  public class SkuHandlerBoostersPostProcessor : ISkuHandlerPostProcessor
  {
    private readonly IEventBusPublisher _eventBusPublisher;
    public SkuHandlerBoostersPostProcessor(IEventBusPublisher eventBusPublisher)
    {
      _eventBusPublisher = eventBusPublisher;
    }

    public string[] SupportedSku => new[] {"26", "27", "35"};

    public async Task Process(SkuModel[] models)
    {
      // The models are not used; each call sends the same RefreshBoosters request and waits for
      // its reply task to finish.
      await _eventBusPublisher.PublishRequest<UnitSerializable>("Boosters", "RefreshBoosters").Task;
    }
  }
}
