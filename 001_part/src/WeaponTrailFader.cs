/*
 * Fades a player weapon view in and out in two halves by setting a shader float on its mesh
 * materials each frame. From the start of a fade in until the halfway step of a fade out, it keeps
 * the weapon's trails, particle renderers, labels and head-light switches switched off. View
 * messages register and drop per-weapon data in dictionaries keyed by weapon id. ShowWeapon and
 * HideWeapon start coroutines through TaskRunner, and a weapon reset snaps everything back. Every
 * coroutine rechecks the shared FadeState entry each frame and stops once another call changes it.
 * The stored remaining time lets a reversed fade continue from the current float value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Simulation;
using Simulation.Hardware.Weapons;
using Svelto.Context;
using Svelto.DataStructures;
using Svelto.IoC;
using UnityEngine;
using Xft;

internal sealed class WeaponTrailFader : IInitialize, IWaitForFrameworkDestruction
{
    /// <summary>
    /// ResetFade puts back recorded shaders only in FadeInSecondHalf and FadeOutFirstHalf, the
    /// states after a fade in has called onHalfway and before a fade out has restored the shaders.
    /// </summary>
    private enum FadeState
    {
        FadeInFirstHalf,
        FadeInSecondHalf,
        FadeOutFirstHalf,
        FadeOutSecondHalf,
        None
    }

    /// <summary>
    /// Filled in OnViewAdded from mesh and skinned mesh renderers only; a material met twice is
    /// stored once, and these shaders are what fade out and reset put back.
    /// </summary>
    private Dictionary<int, Dictionary<Material, Shader>> _materialShaders = new Dictionary<int, Dictionary<Material, Shader>>();
    /// <summary>
    /// Filled by ShowWeapon rather than OnViewAdded, so reads of this and the trail list rely on a
    /// show having run; the fade-state checks before those reads ensure that.
    /// </summary>
    private Dictionary<int, ParticleSystemRenderer[]> _particleRenderers = new Dictionary<int, ParticleSystemRenderer[]>();
    private Dictionary<int, List<TrailRenderer>> _trailRenderers = new Dictionary<int, List<TrailRenderer>>();
    private Dictionary<int, XWeaponTrail[]> _weaponTrails = new Dictionary<int, XWeaponTrail[]>();
    /// <summary>
    /// A routine keeps going only while this entry still names its own half, so writing a new state
    /// is what stops an older routine.
    /// </summary>
    private Dictionary<int, FadeState> _fadeStates = new Dictionary<int, FadeState>();
    /// <summary>
    /// Time left in the running half, written every frame so a reversed fade can start at the
    /// matching point.
    /// </summary>
    private Dictionary<int, float> _remainingTimes = new Dictionary<int, float>();
    private Dictionary<int, UILabel[]> _labels = new Dictionary<int, UILabel[]>();
    private Dictionary<int, HeadLightSwitch[]> _headLightSwitches = new Dictionary<int, HeadLightSwitch[]>();

    [Inject]
    internal ViewEventBus ViewEvents { private get; set; }

    [Inject]
    internal WeaponEventBus WeaponEvents { private get; set; }

    /// <summary>
    /// abgo turns message and reset ids into the weapon-id key, while abgm turns a weapon id into
    /// the id given to VisibilityChecker.agmy.
    /// </summary>
    [Inject]
    internal TargetValidatorService TargetResolver { private get; set; }

    [Inject]
    internal WeaponViewProvider ViewProvider { private get; set; }

    [Inject]
    internal WeaponVisibilityChecker VisibilityChecker { private get; set; }

    void IInitialize.OnDependenciesInjected()
    {
        ViewEvents.adic(OnViewAdded);
        ViewEvents.adie(OnViewRemoved);
        WeaponEvents.amko(OnWeaponReset);
    }

    /// <summary>
    /// Fade state, remaining time, labels and head-light switches stay, so a later reset for this
    /// id only zeroes its state; the material entry must be gone before OnViewAdded adds the id
    /// again, since Dictionary.Add throws on a duplicate key.
    /// </summary>
    private void OnViewRemoved(ViewRemovedMessage message)
    {
        int weaponId = TargetResolver.abgo(TargetType.Player, message.apgp);
        _materialShaders.Remove(weaponId);
        _particleRenderers.Remove(weaponId);
        _trailRenderers.Remove(weaponId);
        _weaponTrails.Remove(weaponId);
    }

    private void OnWeaponReset(int id)
    {
        int weaponId = TargetResolver.abgo(TargetType.Player, id);
        ResetFade(weaponId);
    }

    /// <summary>
    /// Throws if the id never had a view added. Restoring runs only while a fade is under way and
    /// materials are recorded; the particle and trail lists exist then because only ShowWeapon
    /// moves the state away from None, after storing them.
    /// </summary>
    private void ResetFade(int weaponId)
    {
        FadeState state = _fadeStates[weaponId];
        if (state != FadeState.None && _materialShaders.ContainsKey(weaponId))
        {
            Dictionary<Material, Shader> shaders = _materialShaders[weaponId];
            ParticleSystemRenderer[] particleRenderers = _particleRenderers[weaponId];
            if (particleRenderers != null)
            {
                for (int i = 0; i < particleRenderers.Length; i++)
                {
                    particleRenderers[i].enabled = true;
                }
            }
            XWeaponTrail[] weaponTrails = _weaponTrails[weaponId];
            List<TrailRenderer> trailRenderers = _trailRenderers[weaponId];
            UILabel[] labels = _labels[weaponId];
            HeadLightSwitch[] headLightSwitches = _headLightSwitches[weaponId];
            if (trailRenderers != null)
            {
                for (int i = 0; i < trailRenderers.Count; i++)
                {
                    trailRenderers[i].enabled = true;
                }
            }
            if (labels != null)
            {
                for (int i = 0; i < labels.Length; i++)
                {
                    labels[i].enabled = true;
                }
            }
            if (headLightSwitches != null)
            {
                for (int i = 0; i < headLightSwitches.Length; i++)
                {
                    headLightSwitches[i].enabled = true;
                }
            }
            if (weaponTrails != null)
            {
                for (int i = 0; i < weaponTrails.Length; i++)
                {
                    weaponTrails[i].enabled = true;
                }
            }
            foreach (KeyValuePair<Material, Shader> pair in shaders)
            {
                Material material = pair.Key;
                if (state == FadeState.FadeInSecondHalf || state == FadeState.FadeOutFirstHalf)
                {
                    material.shader = pair.Value;
                }
                // Zeroing the float here and the remaining time below means the next ShowWeapon
                // runs a full first half starting from 0.
                material.SetFloat(StringTable.GetString(175702921), 0f);
            }
        }
        _fadeStates[weaponId] = FadeState.None;
        _remainingTimes[weaponId] = 0f;
    }

    private void OnViewAdded(ViewAddedMessage message)
    {
        // The key comes straight from the message, whereas removal and reset map their ids through
        // abgo.
        int weaponId = message.tgr.aipg;
        FasterList<Renderer> renderers = message.tgr.aipf;
        Dictionary<Material, Shader> shaders = new Dictionary<Material, Shader>();
        _materialShaders.Add(weaponId, shaders);
        for (int i = 0; i < renderers.Count; i++)
        {
            Renderer renderer = renderers[i];
            if (renderer is MeshRenderer || renderer is SkinnedMeshRenderer)
            {
                foreach (Material material in renderers[i].materials)
                {
                    shaders[material] = material.shader;
                }
            }
        }
        GameObject root = message.tgr.aioz;
        // Gathered once per view with inactive children included, unlike particle and trail
        // renderers, which ShowWeapon gathers on each show.
        _weaponTrails[weaponId] = root.GetComponentsInChildren<XWeaponTrail>(true);
        _labels[weaponId] = root.GetComponentsInChildren<UILabel>(true);
        _headLightSwitches[weaponId] = root.GetComponentsInChildren<HeadLightSwitch>(true);
        _fadeStates[weaponId] = FadeState.None;
        _remainingTimes[weaponId] = 0f;
    }

    /// <summary>
    /// Switches trails, particles, XWeaponTrails, labels and head-light switches off, then raises
    /// the float over startTime, calls onHalfway for each recorded material, and raises it again
    /// over secondHalfTime; totalDuration is one half, so each half spans 0 to 1.
    /// </summary>
    private IEnumerator FadeInRoutine(float startTime, float secondHalfTime, float totalDuration, int weaponId, Action<Material, int> onHalfway)
    {
        Dictionary<Material, Shader> shaders = _materialShaders[weaponId];
        ParticleSystemRenderer[] particleRenderers = _particleRenderers[weaponId];
        XWeaponTrail[] weaponTrails = _weaponTrails[weaponId];
        List<TrailRenderer> trailRenderers = _trailRenderers[weaponId];
        UILabel[] labels = _labels[weaponId];
        HeadLightSwitch[] headLightSwitches = _headLightSwitches[weaponId];
        int targetId = TargetResolver.abgm(TargetType.Player, weaponId);
        if (trailRenderers != null)
        {
            for (int i = 0; i < trailRenderers.Count; i++)
            {
                trailRenderers[i].enabled = false;
            }
        }
        if (particleRenderers != null)
        {
            for (int i = 0; i < particleRenderers.Length; i++)
            {
                particleRenderers[i].enabled = false;
            }
        }
        if (weaponTrails != null)
        {
            for (int i = 0; i < weaponTrails.Length; i++)
            {
                weaponTrails[i].enabled = false;
            }
        }
        if (labels != null)
        {
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].enabled = false;
            }
        }
        if (headLightSwitches != null)
        {
            for (int i = 0; i < headLightSwitches.Length; i++)
            {
                headLightSwitches[i].enabled = false;
            }
        }

        float remainingTime = startTime;
        // Visibility is tested first, so an invisible target ends the loop without spending time,
        // leaving state and remaining time as they were; a state changed by HideWeapon or a reset
        // ends it on the next frame.
        while (VisibilityChecker.agmy(TargetType.Player, targetId)
               && (remainingTime -= Time.deltaTime) > 0f
               && _fadeStates[weaponId] == FadeState.FadeInFirstHalf)
        {
            _remainingTimes[weaponId] = remainingTime;
            // Example: total 1, startTime 1 and frames of 0.25 give 0.25, 0.5 and 0.75; the step
            // reaching 0 exits before writing, so the halfway step follows.
            float progress = 1f - remainingTime / totalDuration;
            foreach (KeyValuePair<Material, Shader> pair in shaders)
            {
                pair.Key.SetFloat(StringTable.GetString(175702921), progress);
            }
            yield return null;
        }

        if (VisibilityChecker.agmy(TargetType.Player, targetId) && _fadeStates[weaponId] == FadeState.FadeInFirstHalf)
        {
            foreach (KeyValuePair<Material, Shader> pair in shaders)
            {
                onHalfway(pair.Key, weaponId);
            }
            _fadeStates[weaponId] = FadeState.FadeInSecondHalf;
        }

        // Also entered directly when ShowWeapon reversed a first-half fade out. The do-while runs
        // at least one frame, and Clamp01 handles the last one: remaining -0.1 with total 1 gives
        // 1.1, stored as 1.
        if (VisibilityChecker.agmy(TargetType.Player, targetId) && _fadeStates[weaponId] == FadeState.FadeInSecondHalf)
        {
            remainingTime = secondHalfTime;
            do
            {
                remainingTime -= Time.deltaTime;
                _remainingTimes[weaponId] = remainingTime;
                float progress = Mathf.Clamp01(1f - remainingTime / totalDuration);
                foreach (KeyValuePair<Material, Shader> pair in shaders)
                {
                    pair.Key.SetFloat(StringTable.GetString(175702921), progress);
                }
                yield return null;
            }
            while (VisibilityChecker.agmy(TargetType.Player, targetId)
                   && remainingTime > 0f
                   && _fadeStates[weaponId] == FadeState.FadeInSecondHalf);
        }
    }

    /// <summary>
    /// Mirrors the fade in with the float falling as remaining/totalDuration: the first half lowers
    /// it with the halfway state still in place, the halfway step restores shaders and switches
    /// everything on, and the second half lowers it toward 0.
    /// </summary>
    private IEnumerator FadeOutRoutine(float fadeDuration, float startValue, float totalDuration, int weaponId)
    {
        Dictionary<Material, Shader> shaders = _materialShaders[weaponId];
        ParticleSystemRenderer[] particleRenderers = _particleRenderers[weaponId];
        int targetId = TargetResolver.abgm(TargetType.Player, weaponId);

        float remainingTime = fadeDuration;
        // When HideWeapon reversed a first-half fade in, fadeDuration is 0, so this exits without
        // a frame and goes straight to the halfway step.
        while (VisibilityChecker.agmy(TargetType.Player, targetId)
               && (remainingTime -= Time.deltaTime) > 0f
               && _fadeStates[weaponId] == FadeState.FadeOutFirstHalf)
        {
            _remainingTimes[weaponId] = remainingTime;
            foreach (KeyValuePair<Material, Shader> pair in shaders)
            {
                // Example: totalDuration 1, fadeDuration 1 and frames of 0.25 write 0.75, 0.5 and
                // 0.25.
                pair.Key.SetFloat(StringTable.GetString(175702921), remainingTime / totalDuration);
            }
            yield return null;
        }

        if (VisibilityChecker.agmy(TargetType.Player, targetId) && _fadeStates[weaponId] == FadeState.FadeOutFirstHalf)
        {
            foreach (KeyValuePair<Material, Shader> pair in shaders)
            {
                pair.Key.shader = pair.Value;
            }
            XWeaponTrail[] weaponTrails = _weaponTrails[weaponId];
            if (weaponTrails != null)
            {
                for (int i = 0; i < weaponTrails.Length; i++)
                {
                    weaponTrails[i].enabled = true;
                }
            }
            UILabel[] labels = _labels[weaponId];
            if (labels != null)
            {
                for (int i = 0; i < labels.Length; i++)
                {
                    labels[i].enabled = true;
                }
            }
            HeadLightSwitch[] headLightSwitches = _headLightSwitches[weaponId];
            if (headLightSwitches != null)
            {
                for (int i = 0; i < headLightSwitches.Length; i++)
                {
                    headLightSwitches[i].enabled = true;
                }
            }
            if (particleRenderers != null)
            {
                for (int i = 0; i < particleRenderers.Length; i++)
                {
                    particleRenderers[i].enabled = true;
                }
            }
            List<TrailRenderer> trailRenderers = _trailRenderers[weaponId];
            if (trailRenderers != null)
            {
                for (int i = 0; i < trailRenderers.Count; i++)
                {
                    // Clear drops the points held before the trail was switched off, so they are
                    // not drawn again once it is re-enabled.
                    trailRenderers[i].Clear();
                    trailRenderers[i].enabled = true;
                }
            }
            _fadeStates[weaponId] = FadeState.FadeOutSecondHalf;
        }

        if (VisibilityChecker.agmy(TargetType.Player, targetId) && _fadeStates[weaponId] == FadeState.FadeOutSecondHalf)
        {
            remainingTime = startValue;
            do
            {
                remainingTime -= Time.deltaTime;
                _remainingTimes[weaponId] = remainingTime;
                // Clamp01 keeps the last frame's negative remaining time at 0.
                float progress = Mathf.Clamp01(remainingTime / totalDuration);
                foreach (KeyValuePair<Material, Shader> pair in shaders)
                {
                    pair.Key.SetFloat(StringTable.GetString(175702921), progress);
                }
                yield return null;
            }
            while (VisibilityChecker.agmy(TargetType.Player, targetId)
                   && remainingTime > 0f
                   && _fadeStates[weaponId] == FadeState.FadeOutSecondHalf);

            // Sets None only if no newer call has written a state meanwhile; a loop ended by lost
            // visibility still reaches this.
            if (_fadeStates[weaponId] == FadeState.FadeOutSecondHalf)
            {
                _fadeStates[weaponId] = FadeState.None;
            }
        }
    }

    /// <summary>
    /// Throws if the id has no fade state. A call during a fade in is ignored; otherwise the timing
    /// is taken from the stored remaining time so the float continues from its current value.
    /// </summary>
    internal void ShowWeapon(float duration, int weaponId, Action<Material, int> onHalfway)
    {
        FadeState state = _fadeStates[weaponId];
        if (state == FadeState.FadeInFirstHalf || state == FadeState.FadeInSecondHalf)
        {
            return;
        }
        float firstHalfTime = duration * 0.5f;
        float secondHalfTime = duration * 0.5f;
        // From idle, remaining is 0 and the first half is full. From a second-half fade out with
        // half 1 and remaining 0.4, the float is 0.4; the new first half lasts 0.6 and opens at 1
        // - 0.6/1 = 0.4.
        if (state == FadeState.FadeOutSecondHalf || state == FadeState.None)
        {
            _fadeStates[weaponId] = FadeState.FadeInFirstHalf;
            firstHalfTime -= _remainingTimes[weaponId];
        }
        else
        {
            // The fade out is still in its first half, so the halfway state is kept: the first
            // half is skipped and the second half starts at half minus remaining, matching the
            // current float.
            firstHalfTime = 0f;
            secondHalfTime -= _remainingTimes[weaponId];
            _fadeStates[weaponId] = FadeState.FadeInSecondHalf;
        }
        GameObject weapon = ViewProvider.agxe(TargetType.Player, weaponId);
        // Particle renderers are collected again on every show, including inactive children,
        // unlike trails, which are taken only from active objects and only when enabled, so trails
        // off before the fade stay off afterwards; a fade out still in its first half keeps the
        // trails that the fade in switched off.
        ParticleSystemRenderer[] particleRenderers = weapon.GetComponentsInChildren<ParticleSystemRenderer>(true);
        List<TrailRenderer> activeTrails = new List<TrailRenderer>();
        TrailRenderer[] trails = weapon.GetComponentsInChildren<TrailRenderer>();
        if (trails != null)
        {
            for (int i = 0; i < trails.Length; i++)
            {
                if (trails[i].enabled)
                {
                    activeTrails.Add(trails[i]);
                }
            }
        }
        if (state != FadeState.FadeOutFirstHalf)
        {
            _trailRenderers[weaponId] = activeTrails;
        }
        _particleRenderers[weaponId] = particleRenderers;
        TaskRunner.Instance.Run(FadeInRoutine(firstHalfTime, secondHalfTime, duration * 0.5f, weaponId, onHalfway));
    }

    /// <summary>
    /// Acts only while a fade in runs; when idle or already fading out, the call does nothing.
    /// </summary>
    internal void HideWeapon(float duration, int weaponId)
    {
        float firstHalfTime = duration * 0.5f;
        float secondHalfTime = duration * 0.5f;
        FadeState state = _fadeStates[weaponId];
        if (state == FadeState.FadeInFirstHalf || state == FadeState.FadeInSecondHalf)
        {
            // From a second-half fade in with half 1 and remaining 0.3, the float is 0.7; the fade
            // out's first half lasts 0.7 and opens at 0.7/1, the same value.
            if (state == FadeState.FadeInSecondHalf)
            {
                _fadeStates[weaponId] = FadeState.FadeOutFirstHalf;
                firstHalfTime -= _remainingTimes[weaponId];
            }
            else
            {
                // The halfway step has not run yet, so the fade out skips its first half and
                // starts its second at half minus remaining, again matching the current float.
                firstHalfTime = 0f;
                secondHalfTime -= _remainingTimes[weaponId];
                _fadeStates[weaponId] = FadeState.FadeOutFirstHalf;
            }
            TaskRunner.Instance.Run(FadeOutRoutine(firstHalfTime, secondHalfTime, duration * 0.5f, weaponId));
        }
    }

    /// <summary>
    /// Unregisters the three handlers registered in OnDependenciesInjected.
    /// </summary>
    void IWaitForFrameworkDestruction.OnFrameworkDestroyed()
    {
        ViewEvents.adid(OnViewAdded);
        ViewEvents.adif(OnViewRemoved);
        WeaponEvents.amkp(OnWeaponReset);
    }
}
