/*
 * Throws InvalidOperationException when the condition is false, and otherwise does nothing.
 */
using System;

namespace DRAVAVIK.Core
{
    public static class Asserts
    {
        public static void Assert(bool condition)
        {
            if (!condition)
                throw new InvalidOperationException("Assertion failed");
        }
    }
}
