/*
 * Declares a source that builds an event binding from paired attach and detach callbacks.
 */
using System;

namespace DisplayLog.Bindings
{
    public interface IEventBindingSource<TBindingOwner, TEventOwner> 
        where TEventOwner : class
    {
        /// <summary>
        /// Both callbacks receive the event owner, a reference type per the constraint.
        /// </summary>
        EventBinding<TBindingOwner, TEventOwner> Handler(
            Action<TEventOwner> attachHandler, 
            Action<TEventOwner> detachHandler
        );
    }
}
