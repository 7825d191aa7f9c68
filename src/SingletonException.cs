using System;

namespace TALMEFEN.CsharpHelper
{
    /// <summary>
    /// Thrown by Singleton when T's private or protected constructor cannot be found or reflected.
    /// </summary>
    public class SingletonException : Exception
    {
        /// <summary>
        /// A failure described by message.
        /// </summary>
        public SingletonException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// A failure caused by innerException, whose message it takes.
        /// </summary>
        public SingletonException(Exception innerException)
            : base(innerException.Message, innerException)
        {
        }
    }
}
