using Dorrero.InsightII.Interfaces;

namespace Dorrero.InsightII.CommunicationManager
{
    /// <summary>
    /// The connection to an actuator.
    /// </summary>
    public interface IActuatorConnection
    {
        /// <summary>
        /// Logs in to the actuator at the level with the password; true when the actuator accepts.
        /// </summary>
        bool Login(LoginLevel loginLevel, string password);
    }
}
