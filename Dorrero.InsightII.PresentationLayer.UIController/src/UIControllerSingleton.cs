using Dorrero.InsightII.CommunicationManager;
using Dorrero.InsightII.Interfaces;

namespace Dorrero.InsightII.PresentationLayer.UIController
{
    /// <summary>
    /// The one UI controller of the application: it passes the views' requests on to the device.
    /// </summary>
    public sealed class UIControllerSingleton
    {
        private static readonly UIControllerSingleton instance = new UIControllerSingleton();

        private UIControllerSingleton()
        {
        }

        public static UIControllerSingleton Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The connection to the actuator in use, handed in when the application connects.
        /// </summary>
        public IActuatorConnection ActuatorConnection { get; set; }

        /// <summary>
        /// Logs in to the connected actuator; true when it accepts the password for the level.
        /// </summary>
        public bool LoginToActuator(LoginLevel loginLevel, string password)
        {
            return ActuatorConnection.Login(loginLevel, password);
        }
    }
}
