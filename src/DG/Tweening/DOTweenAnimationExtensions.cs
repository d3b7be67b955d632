using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Methods that extend known Unity objects and allow to directly create and control tweens from their instances
    /// </summary>
    public static class DOTweenAnimationExtensions
    {
        /// <summary>
        /// Returns TRUE if the given type is the same as or is a subclass of tBase.
        /// Meant to be used by classes that override OnDidApplyAnimationProperties and need to perform an action only
        /// when a certain component is animated and its current value changes.
        /// <para>Example usage:</para>
        /// <code>
        /// if (target is ITextAnimationComponent && TweenType.IsSameOrSubclassOf(typeof(Text))) { // do something }
        /// </code>
        /// </summary>
        /// <param name="t">Type to check</param>
        /// <param name="tBase">Base type</param>
        /// <returns></returns>
        public static bool IsSameOrSubclassOf(this Type t, Type tBase)
        {
            // Type.IsSubclassOf is false when both types are equal, so equality is checked
            // separately. It is also false for an interface the type implements.
            return t.IsSubclassOf(tBase) || t == tBase;
        }
    }
}
