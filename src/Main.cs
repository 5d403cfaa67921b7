/*
 * Awake works in a fixed order: roots and ticker, then factories and container bindings, then
 * engines and built services, and last the heat gauge, player weapon and minimap entities. Start
 * walks the scene's hover machines and builds each one as an entity, with its blades grouped under
 * it. AddEngine feeds the engines root and, for tickable engines, the ticker.
 */
using Svelto.Command;
using Svelto.ECS;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.Ticker.Legacy;
using UnityEngine;

/// <summary>
/// The start: the engine creates this component, and its Awake builds the composition root that
/// creates the game's classes and sets them going; its Start builds the scene's hover machines.
/// Destroying its GameObject destroys the framework.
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
    internal CubeTooltipController cubeTooltipController;
    internal HealCubesBonusTicker healCubesBonusTicker;
    internal HeatGauge heatGauge;
    internal WeaponImplementor playerWeapon;
    internal WeaponController weaponController;
    internal MinimapController minimapController;
    internal FadeableView minimapView;

    /// <summary>
    /// Fixed entity ids for the heat gauge and the player weapon; hover machines and blades use
    /// Unity instance ids instead.
    /// </summary>
    internal const int HeatGaugeEntityId = 700;
    internal const int PlayerWeaponEntityId = 701;

    private void Awake()
    {
        container = new Container();
        enginesRoot = new EnginesRoot();
        ticker = new UnityTicker();
        commandFactory = new CommandFactory(container);
        AnalyticsEvents.InitialiseAnalytics("player", "dev", true);

        ServiceRequestFactory requestFactory = new ServiceRequestFactory();
        GameObjectFactory gameObjectFactory = new GameObjectFactory();
        requestFactory.Add<ItemsRequest, ItemsRequest>();
        requestFactory.Add<SetMachineModelRequest, SetMachineModelRequest>();
        // The ground effect prefab is an empty GameObject with two ParticleSystem children,
        // registered under the same string-table id that names it.
        GameObject groundEffect = new GameObject(StringTable.GetString(175705597));
        new GameObject("Particles").AddComponent<ParticleSystem>().transform.SetParent(groundEffect.transform);
        new GameObject("Particles").AddComponent<ParticleSystem>().transform.SetParent(groundEffect.transform);
        gameObjectFactory.RegisterPrefab(groundEffect, StringTable.GetString(175705597));
        // Every binding comes before the first container.Build below, so anything built there can
        // have them resolved.
        container.Bind<IServiceRequestFactory>().AsInstance(requestFactory);
        container.Bind<IGameObjectFactory>().AsInstance(gameObjectFactory);
        container.Bind<InputService>().AsSingle<InputService>();
        container.Bind<FrameworkLifecycle>().AsSingle<FrameworkLifecycle>();
        container.Bind<CubeEventHub>().AsSingle<CubeEventHub>();
        container.Bind<HitEventSource>().AsSingle<HitEventSource>();
        container.Bind<FrameScheduler>().AsSingle<FrameScheduler>();
        container.Bind<HealNetworkSender>().AsSingle<HealNetworkSender>();
        container.Bind<GameServer>().AsSingle<GameServer>();
        container.Bind<IWorldSwitchEvents>().AsSingle<WorldSwitching>();
        container.Bind<AttackSenderService>().AsSingle<AttackSenderService>();
        container.Bind<TargetValidatorService>().AsSingle<TargetValidatorService>();
        container.Bind<ViewEventBus>().AsSingle<ViewEventBus>();
        container.Bind<WeaponEventBus>().AsSingle<WeaponEventBus>();
        container.Bind<WeaponViewProvider>().AsSingle<WeaponViewProvider>();
        container.Bind<WeaponVisibilityChecker>().AsSingle<WeaponVisibilityChecker>();
        CubeTypeRegistry cubeTypes = new CubeTypeRegistry();
        // Cube type data is read from a JSON path and set before the registry is bound, so anyone
        // resolving ICubeTypeRegistry gets it already filled.
        cubeTypes.SetTypeData(CubeTypeRegistry.ReadTypeData("Data/CubeTypes.json"));
        container.Bind<ICubeTypeRegistry>().AsInstance(cubeTypes);

        // The first two engines are constructed directly; the next three come from the container,
        // so their dependencies are injected.
        AddEngine(new OverheatEngine());
        AddEngine(new PingContextFadeEngine());
        AddEngine(container.Build<HealCubesBonusEngine>());
        AddEngine(container.Build<HoverEngine>());
        AddEngine(container.Build<HoverEffectsEngine>());

        profanityFilter = container.Build<ProfanityFilter>();
        profanityFilter.LoadDictionary(StringTable.GetString(175665534));
        chatClient = container.Build<ChatClient>();
        weaponTrailFader = container.Build<WeaponTrailFader>();
        cubeTooltipController = container.Build<CubeTooltipController>();
        healCubesBonusTicker = container.Build<HealCubesBonusTicker>();
        ticker.Add(healCubesBonusTicker);

        heatGauge = new HeatGauge(1f);
        enginesRoot.BuildEntity(HeatGaugeEntityId, new HeatGaugeEntityDescriptor(heatGauge));
        playerWeapon = new GameObject("PlayerWeapon").AddComponent<WeaponImplementor>();
        // The weapon's trigger state is passed as a second implementor beside the weapon itself.
        enginesRoot.BuildEntity(PlayerWeaponEntityId, new WeaponEntityDescriptor(playerWeapon));
        weaponController = new WeaponController();
        ticker.Add(new PeriodicUpdateTicker(weaponController));
        GameStateService.vmk().SetState(StringTable.GetString(175642176));
        GameObject minimap = new GameObject("Minimap");
        minimapController = minimap.AddComponent<MinimapController>();
        minimapView = minimap.AddComponent<FadeableView>();
        // Both minimap components go to the engines root as well as onto the GameObject.
        enginesRoot.AddComponent(minimapController);
        enginesRoot.AddComponent(minimapView);

        MainThreadCaller.Init();
    }

    private void Start()
    {
        // Unity runs Start after Awake, so the engines are already registered; FindObjectsOfType
        // returns only active machines.
        foreach (HoverMachineImplementor machine in FindObjectsOfType<HoverMachineImplementor>())
        {
            // The GameObject's instance id becomes both the machine's entity id and the group id
            // of its blades.
            int machineId = machine.gameObject.GetInstanceID();
            // GetComponent returns null when the machine has no DigitalInputState, and that null
            // is passed on as an implementor.
            enginesRoot.BuildEntity(machineId, new HoverMachineEntityDescriptor(machine, machine.GetComponent<DigitalInputState>()));
            // GetComponentsInChildren searches the machine's own GameObject and its descendants,
            // and by default only active ones.
            foreach (HoverBladeImplementor blade in machine.GetComponentsInChildren<HoverBladeImplementor>())
            {
                enginesRoot.BuildEntityInGroup(blade.gameObject.GetInstanceID(), machineId, new HoverBladeEntityDescriptor(blade));
            }
        }
    }

    /// <summary>
    /// One call registers any engine and, when it implements ITickable, also puts it on the ticker.
    /// </summary>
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
