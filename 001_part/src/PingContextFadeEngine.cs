/*
 * Fades a FadeableView out while the minimap controller reports an active ping context, and back
 * in otherwise. Add and Remove store the two components and set m_canUpdate. Tick moves the view's
 * alpha toward 0 or 1 by lerping with a growing factor.
 */
using UnityEngine;
using System;
using Svelto.ES.Legacy;
using Svelto.Ticker.Legacy;

internal sealed class PingContextFadeEngine : IEngine, ITickable
{
    private FadeableView m_isDisplayingCubeDestructionColourComponent;

    private IMinimapController m_pingContextActiveComponent;

    /// <summary>
    /// Lerp factor for the current fade. It climbs from 0 while the alpha differs from its target
    /// and resets to 0 once the target is reached.
    /// </summary>
    private float m_alphaState;

    private bool m_canUpdate;

    public Type[] AcceptedComponents()
    {
        return new Type[]
        {
            typeof(FadeableView),
            typeof(IMinimapController)
        };
    }

    public void Add(IComponent entityComponent)
    {
        if (entityComponent is FadeableView)
        {
            m_isDisplayingCubeDestructionColourComponent = entityComponent as FadeableView;
            m_canUpdate = true;
        }
        else if (entityComponent is IMinimapController)
        {
            m_pingContextActiveComponent = entityComponent as IMinimapController;
            // Adding the controller enables ticking only if the view is already present.
            m_canUpdate = m_isDisplayingCubeDestructionColourComponent != null;
        }
    }

    public void Remove(IComponent entityComponent)
    {
        // Ticking stops until both components are there again.
        m_canUpdate = false;
        if (entityComponent is FadeableView)
        {
            m_isDisplayingCubeDestructionColourComponent = null;
        }
        else if (entityComponent is IMinimapController)
        {
            m_pingContextActiveComponent = null;
        }
    }

    public void Tick(float deltaSec)
    {
        if (!m_canUpdate)
            return;

        float desiredAlpha;
        // Ping context active means the target alpha is 0, fully faded; otherwise the target is 1.
        if (m_pingContextActiveComponent.GetIsPingContextActive() == true)
            desiredAlpha = 0.0f;
        else
            desiredAlpha = 1.0f;

        float currentAlpha = m_isDisplayingCubeDestructionColourComponent.GetCurrentAlpha();
        if (currentAlpha != desiredAlpha)
        {
            // Example with fade speed 2 and a frame of 0.1s: the first tick lerps with factor 0
            // and leaves alpha at 1, then the factor becomes 0.2. The next tick sets alpha to
            // Lerp(1, 0, 0.2) = 0.8.
            m_isDisplayingCubeDestructionColourComponent.SetCurrentAlpha(Mathf.Lerp(currentAlpha, desiredAlpha,
                                                                                     m_alphaState));

            // The factor advances by Time.deltaTime, not by the deltaSec argument. Lerp clamps it
            // to 1, so once it reaches 1 the alpha lands exactly on the target.
            m_alphaState += Time.deltaTime * m_isDisplayingCubeDestructionColourComponent.GetFadeAwaySpeed();
        }
        else
        {
            // An exact match ends the fade and resets the factor, so the next fade starts from 0.
            m_alphaState = 0.0f;
        }
    }
}
