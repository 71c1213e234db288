using System;

namespace Fennoro
{
    public static class Extensions
    {
        /// <summary>
        /// Applies f to x, so that a value can be worked on inside one expression.
        /// </summary>
        public static TR Let<T, TR>(this T x, Func<T, TR> f)
        {
            return f(x);
        }
    }
}
