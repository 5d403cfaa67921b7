/// <summary>
/// Returns an array of particle systems alongside an array of boolean states.
/// </summary>
internal interface IParticleGroups
{
    UnityEngine.ParticleSystem[] GetParticleSystems();
    bool[] GetParticleStates();
}
