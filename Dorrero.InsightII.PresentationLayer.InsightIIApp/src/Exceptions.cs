using System;

namespace Dorrero.InsightII.PresentationLayer.InsightIIApp
{
    /// <summary>
    /// The actuator refused the login.
    /// </summary>
    public class ActuatorAuthenticationFailedException : Exception
    {
    }

    /// <summary>
    /// A protected file could not be decrypted.
    /// </summary>
    public class FileDecryptionFailedException : Exception
    {
        public FileDecryptionFailedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
