using Svelto.Command;
using Svelto.ECS;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.Ticker.Legacy;
using UnityEngine;

/// <summary>
/// The start: the engine creates this component, and its Awake builds the composition root that
/// creates the game's classes and sets them going. Destroying its GameObject destroys the framework.
/// </summary>
internal sealed class Main : MonoBehaviour
{
    internal Container container;
    internal EnginesRoot enginesRoot;
    internal UnityTicker ticker;
    internal CommandFactory commandFactory;
    internal ProfanityFilter profanityFilter;
    internal ChatClient chatClient;
    internal WeaponTrailFader weaponTrailFader;

    private void Awake()
    {
        container = new Container();
        enginesRoot = new EnginesRoot();
        ticker = new UnityTicker();
        commandFactory = new CommandFactory(container);

        ServiceRequestFactory requestFactory = new ServiceRequestFactory();
        GameObjectFactory gameObjectFactory = new GameObjectFactory();
        requestFactory.Add<ItemsRequest, ItemsRequest>();
        GameObject groundEffect = new GameObject(StringTable.GetString(175705597));
        new GameObject("Particles").AddComponent<ParticleSystem>().transform.SetParent(groundEffect.transform);
        new GameObject("Particles").AddComponent<ParticleSystem>().transform.SetParent(groundEffect.transform);
        gameObjectFactory.RegisterPrefab(groundEffect, StringTable.GetString(175705597));
        container.Bind<IServiceRequestFactory>().AsInstance(requestFactory);
        container.Bind<IGameObjectFactory>().AsInstance(gameObjectFactory);
        container.Bind<InputService>().AsSingle<InputService>();
        container.Bind<FrameworkLifecycle>().AsSingle<FrameworkLifecycle>();
        container.Bind<CubeEventHub>().AsSingle<CubeEventHub>();
        container.Bind<HitEventSource>().AsSingle<HitEventSource>();
        container.Bind<FrameScheduler>().AsSingle<FrameScheduler>();
        container.Bind<HealNetworkSender>().AsSingle<HealNetworkSender>();
        container.Bind<AttackSenderService>().AsSingle<AttackSenderService>();
        container.Bind<TargetValidatorService>().AsSingle<TargetValidatorService>();
        container.Bind<ViewEventBus>().AsSingle<ViewEventBus>();
        container.Bind<WeaponEventBus>().AsSingle<WeaponEventBus>();
        container.Bind<WeaponViewProvider>().AsSingle<WeaponViewProvider>();
        container.Bind<WeaponVisibilityChecker>().AsSingle<WeaponVisibilityChecker>();

        AddEngine(new OverheatEngine());
        AddEngine(new PingContextFadeEngine());
        AddEngine(container.Build<HoverEngine>());
        AddEngine(container.Build<HoverEffectsEngine>());

        profanityFilter = container.Build<ProfanityFilter>();
        chatClient = container.Build<ChatClient>();
        weaponTrailFader = container.Build<WeaponTrailFader>();

        MainThreadCaller.Init();
    }

    private void AddEngine(object engine)
    {
        enginesRoot.AddEngine(engine);
        ITickable tickable = engine as ITickable;
        if (tickable != null)
        {
            ticker.Add(tickable);
        }
    }

    private void OnDestroy()
    {
        container.NotifyFrameworkDestroyed();
    }
}
