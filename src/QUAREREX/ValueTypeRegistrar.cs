/*
 * Adds each value type listed in ValueTypeRegistrations to the shared graph data, resolving each
 * from the container by its registered name, and allows this only once.
 */
using Unity;
using System;
using System.Runtime.CompilerServices;
using DataModel;

namespace QUAREREX
{
    public class ValueTypeRegistrar : IValueTypeRegistrar
    {
        private readonly IUnityContainer container;

        private readonly IGraphData
            registry;

        private bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValueTypeRegistrar(IUnityContainer container,
            IGraphData registry)
        {
            HIKHOFDCAAEGPINKMHKLFLEIDOIPBDFHGMGA.IMJEMHHPBDGJOOICBKEJELKPIAIPPCJKIAIN.LMHLEOMHEGFDEGAMOEJEKANNPCJIIDMNBAAN();
            // Both dependencies are required; a null one throws ArgumentNullException, which
            // carries no parameter name.
            if (container == null || registry == null) throw new ArgumentNullException();
            this.container = container;
            this.registry = registry;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
            if (initialized) throw new InvalidOperationException();
            foreach (var key in ValueTypeRegistrations.Columns.Keys)
                registry.AddValueType(container
                    .Resolve<
                        ISeriesData>(key));
            // Set only after the loop, so a failing resolve leaves the flag false, while any later
            // call throws InvalidOperationException.
            initialized = true;
        }
    }
}
