using System;
using System.Reflection;

namespace ValraDor.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// Holds a delegate without keeping its target object alive, unless asked to. A static method,
    /// or a kept-alive delegate, is held strongly. Once the target is collected, calls do nothing.
    /// </summary>
    internal sealed class WeakDelegate
    {
        private readonly Delegate _strong;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;

        public WeakDelegate(Delegate action, bool keepTargetAlive)
        {
            if (keepTargetAlive || action.Target == null)
            {
                _strong = action;
            }
            else
            {
                _target = new WeakReference(action.Target);
                _method = action.Method;
            }
        }

        /// <summary>Returns false, with no call made, when the target is gone.</summary>
        public bool TryInvoke(object[] args, out object result)
        {
            result = null;
            if (_strong != null)
            {
                result = _strong.DynamicInvoke(args);
                return true;
            }

            var target = _target.Target;
            if (target == null)
                return false;

            result = _method.Invoke(target, args);
            return true;
        }
    }

    public class WeakAction<T>
    {
        private readonly WeakDelegate _action;

        public WeakAction(Action<T> action, bool keepTargetAlive = false)
        {
            _action = new WeakDelegate(action, keepTargetAlive);
        }

        public void Execute(T parameter) => _action.TryInvoke(new object[] { parameter }, out _);
    }

    public class WeakFunc<TResult>
    {
        private readonly WeakDelegate _func;

        public WeakFunc(Func<TResult> func, bool keepTargetAlive = false)
        {
            _func = new WeakDelegate(func, keepTargetAlive);
        }

        /// <summary>Gives the function's result, or the default value once its target is gone.</summary>
        public TResult Execute() => _func.TryInvoke(Array.Empty<object>(), out var result) ? (TResult)result : default;
    }
}
