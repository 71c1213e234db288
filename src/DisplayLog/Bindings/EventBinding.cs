namespace DisplayLog.Bindings
{
    /// <summary>
    /// A binding between an owner and an event of another object.
    /// </summary>
    public class EventBinding<TBindingOwner, TEventOwner> where TEventOwner : class
    {
    }
}
