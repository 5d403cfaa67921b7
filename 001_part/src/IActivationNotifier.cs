/*
 * Exposes a dispatcher, typed on this notifier with an int payload, for confirmed activations.
 */
using Svelto.ECS.Legacy;

internal interface IActivationNotifier
{
	Dispatcher<IActivationNotifier, int> activationConfirmed { get; }
}
