/*
 * Holds a delegate's method plus a weak reference to its target, so keeping the callback does not
 * keep the target alive.
 */
using System;
using System.Reflection;

namespace ChatServiceLayer
{
    internal sealed class WeakAction<T>
    {
        private readonly WeakReference _target;
        private readonly MethodInfo _method;

        public WeakAction(Action<T> action)
        {
            _target = action.Target == null ? null : new WeakReference(action.Target);
            _method = action.Method;
        }

        /// <summary>
        /// Static methods run with a null target. Once an instance target has been collected, the
        /// call is skipped silently. Exceptions thrown by the method arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        public void Invoke(T value)
        {
            if (_target == null)
            {
                _method.Invoke(null, new object[] { value });
                return;
            }
            object target = _target.Target;
            if (target != null)
            {
                _method.Invoke(target, new object[] { value });
            }
        }
    }
}
