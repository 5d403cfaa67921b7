/// <summary>
/// Declares empty classes, enums, interfaces and structs, both global and in several named
/// namespaces, so that other code can refer to these types by name. None of them has any member,
/// and the nested enums under InputMask and SpawnPoints are empty too.
/// </summary>
internal sealed class ael
{
}

internal sealed class afa
{
}

internal sealed class AutoRegenHealthSettingsData
{
}

internal sealed class ayv
{
}

internal sealed class bdv
{
}

internal sealed class BoaResult
{
}

internal sealed class ComponentHandle
{
}

internal sealed class CubeInfo
{
}

internal sealed class CubeRenderData
{
}

internal sealed class dmu
{
}

internal sealed class egi
{
}

internal sealed class eix
{
}

internal sealed class ExecutionContext
{
}

internal sealed class GameModeKey
{
}

internal sealed class HealRequest
{
}

internal sealed class HitInfo
{
}

internal sealed class IntResult
{
}

internal sealed class LayoutInfo
{
}

internal sealed class LoadResult
{
}

internal sealed class MachineBody
{
}

internal sealed class MachineEffects
{
}

internal sealed class MachineHandle
{
}

internal sealed class MachineHealth
{
}

internal sealed class NetworkConfig
{
}

internal sealed class OptimizationsOnVisibilitySettings
{
}

internal sealed class PanelData
{
}

internal sealed class qq
{
}

internal sealed class ResponseData
{
}

internal sealed class ResponseHandler
{
}

internal sealed class SceneOwner
{
}

internal sealed class ServiceHandle
{
}

internal sealed class ShieldCollider
{
}

internal sealed class SpawningPoint
{
}

internal sealed class UnitDefinition
{
}

internal sealed class WeaponRaycast
{
}

/// <summary>
/// None of these enums names a member, yet each still has zero as its default value and can be cast
/// from any int.
/// </summary>
internal enum ChatChannel
{
}

internal enum ItemSize
{
}

internal enum MMode
{
}

internal enum ParamUIName
{
}

internal enum StyleKind
{
}

internal enum TopBarStyle
{
}

internal enum WorldSwitchMode
{
}

/// <summary>
/// Marker interfaces: implementing one of them requires no members.
/// </summary>
internal interface IActivatable
{
}

internal interface ICubeCaster
{
}

internal interface IDamageable
{
}

/// <summary>
/// The type parameters of these generic interfaces have no constraints and appear in no member.
/// </summary>
internal interface IEventListener<T>
{
}

internal interface IListenerBase
{
}

internal interface IPairListener<T1, T2>
{
}

internal interface IPrimaryIntSetter
{
}

/// <summary>
/// Empty structs, so a default instance is the whole of their state.
/// </summary>
internal struct Byte3
{
}

internal struct Int3
{
}

/// <summary>
/// InputMask and SpawnPoints have no members of their own beyond their nested enums.
/// </summary>
internal sealed class InputMask
{
    internal enum UserInputCategory
    {
    }
}

internal sealed class SpawnPoints
{
    internal enum SpawnPointsType
    {
    }
}

namespace Loot
{
    internal enum CrateSource
    {
    }

    internal enum CrateCategory
    {
    }

    internal enum CubeRarity
    {
    }
}

namespace Mothership
{
    internal sealed class GhostCube
    {
    }

    internal sealed class TopBar
    {
    }

    internal enum TopBarBuildMode
    {
    }
}

namespace Services.Web.Photon
{
    internal sealed class CustomGameSessionRetrieveResponse
    {
    }

    internal sealed class PlayerProfile
    {
    }

    internal enum SessionCreationResponseCode
    {
    }

    internal sealed class ValidateRobotForBrawlResult
    {
    }
}

namespace Simulation
{
    internal sealed class MinimapView
    {
    }

    internal enum PingType
    {
    }

    internal sealed class ShieldEntity
    {
    }

    internal sealed class SimulationCamera
    {
    }

    internal sealed class WheelColliderData
    {
    }
}

namespace Simulation.Hardware.Movement.Aerofoil
{
    internal interface IAerofoilComponent
    {
    }
}
