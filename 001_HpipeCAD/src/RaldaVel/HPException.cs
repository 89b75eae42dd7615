/*
 * Exception subclass offering parameterless and message-only constructors.
 */
using System;

namespace RaldaVel
{
    public class HPException : Exception
    {
        public HPException()
        {
        }

        public HPException(string message) : base(message)
        {
        }
    }
}
