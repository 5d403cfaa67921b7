/*
 * Command that validates a player target and then sends an attack. Inject stores the target data
 * and returns the command, and Execute checks the target through TargetValidator before calling
 * AttackSender.
 */
using UnityEngine;
using Svelto.Command;
using Svelto.IoC;
using Svelto.Command.Dispatcher;
using Simulation.Hardware.Weapons;

internal sealed class PlayerAttackCommand : IDispatchableCommandWithDependency
{
    [Inject]
    public AttackSenderService AttackSender { private get; set; }

    [Inject]
    public TargetValidatorService TargetValidator { private get; set; }

    PlayerTargetCommandData m_targetData;

    public IDispatchableCommand Inject(object obj)
    {
        // The `as` cast yields null for any other payload type, so Inject must receive
        // PlayerTargetCommandData.
        m_targetData = obj as PlayerTargetCommandData;
        return this;
    }

    public void Execute()
    {
        int targetId = TargetValidator.abgo(TargetType.Player, m_targetData.jtb);
        // If the resolved id fails validation, Execute returns without sending anything.
        if (!TargetValidator.abgj(TargetType.Player, targetId))
            return;

        AttackSender.xvv(m_targetData.jta, m_targetData.jtb, m_targetData.jtc, m_targetData.jtd, m_targetData.jte);
    }
}
