using Unity;

namespace DisplayLog
{
    /// <summary>
    /// Builds the container that the program's classes are created from.
    /// </summary>
    public static class Composition
    {
        public static IUnityContainer Build()
        {
            return new UnityContainer();
        }
    }
}
