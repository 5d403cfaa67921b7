/*
 * Float value with a getter and setter, plus a DispatchOnChange<bool> notifier returned by
 * GetChangeNotifier.
 */
using Svelto.ECS;

internal interface ISwitchableValue
{
	DispatchOnChange<bool> GetChangeNotifier();

	float GetValue();

	void SetValue(float value);
}
