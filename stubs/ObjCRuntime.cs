// Stand-in for the iOS host's runtime: the sending of an exported selector, and the [Weak] attribute
// that the Mono runtime under iOS defines.
using System;
using System.Linq;
using System.Reflection;
using Foundation;

namespace ObjCRuntime
{
    public static class Messaging
    {
        /// <summary>
        /// Calls the target's method exported as selector; null where the target answers none.
        /// </summary>
        public static object Send(object target, string selector, params object[] args)
        {
            var method = target?.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.GetCustomAttribute<ExportAttribute>()?.Selector == selector);
            return method?.Invoke(target, args);
        }
    }
}

namespace System
{
    /// <summary>
    /// Marks a field that holds its object weakly on iOS.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class WeakAttribute : Attribute
    {
    }
}
