/*
 * Pairs a delegate with its argument array so the call can be stored and run later by late-bound
 * invocation.
 */
using System;
using System.Collections.Concurrent;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Resources;
using System.Security.Cryptography;
using System.IO.Compression;

#pragma warning disable S3358, IDE0018, S112, S3776, S1066, S108, S2221, S3890, S125, S3011, S3400, IDE0063, S4136, S3267


namespace DisplayLog
{
    public struct DelegateCall
    {
        public Delegate Method;
        /// <summary>
        /// Passed to the target as-is, so its length and types must match the delegate's
        /// parameters; any mismatch only surfaces when Invoke runs.
        /// </summary>
        public object[] Arguments;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DelegateCall(Delegate a, params object[] pl)
        {
            this.Arguments = pl;
            this.Method = a;
        }
        /// <summary>
        /// DynamicInvoke binds the arguments at run time and wraps any exception the target throws
        /// in a TargetInvocationException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Invoke() =>
            Method.DynamicInvoke(Arguments);
    }
}
