// Stand-in for an actuator reached over Bluetooth (a device): it holds one password per login
// level, given by whoever starts it, and answers a login by comparing.
using System.Collections.Generic;
using Dorrero.InsightII.CommunicationManager;
using Dorrero.InsightII.Interfaces;

namespace Stubs
{
    public class ActuatorStandIn : IActuatorConnection
    {
        private readonly Dictionary<LoginLevel, string> _passwords;

        public ActuatorStandIn(IDictionary<LoginLevel, string> passwords)
        {
            _passwords = new Dictionary<LoginLevel, string>(passwords);
        }

        public bool Login(LoginLevel loginLevel, string password)
        {
            string expected;
            return _passwords.TryGetValue(loginLevel, out expected) && expected == password;
        }
    }
}
