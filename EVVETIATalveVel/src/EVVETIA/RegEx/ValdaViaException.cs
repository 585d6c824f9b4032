using System;

namespace EVVETIA.RegEx
{
    /// <summary>
    /// Thrown when a value fails validation.
    /// </summary>
    public class ValdaViaException : Exception
    {
        public ValdaViaException(string message) : base(message)
        {
        }
    }
}
