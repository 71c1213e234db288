/*
 * Pairs a depth with a measured value; outside code can only read them, and they are set through
 * the constructor.
 */
using System.Runtime.CompilerServices;

namespace Fennoro.Log.Data.CustomDataSets
{
    public struct ManualSwlData
    {
        private float _depth;
        private float _value;
        public float Depth {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this._depth;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => this._depth = value;
        }

        public float Value {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this._value;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => this._value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ManualSwlData(float depth, float value) : this()
        {
            this.Depth = depth;
            this.Value = value;
        }
    }
}
