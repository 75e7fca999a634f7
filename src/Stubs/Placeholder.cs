/*
 * Defines an empty static method whose NoInlining attribute keeps it an actual call.
 */
using System.Runtime.CompilerServices;

namespace Stubs
{
    internal class Placeholder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void DoNothing()
        {
        }
    }
}
