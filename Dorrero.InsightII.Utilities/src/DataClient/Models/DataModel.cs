using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Dorrero.InsightII.DataClient.Models
{
    /// <summary>
    /// The named objects and indexes of an actuator's configuration.
    /// </summary>
    public class DataModel
    {
        public DataModel(IList<ActuatorObject> objects)
        {
            ObjectCollection = new ReadOnlyCollection<ActuatorObject>(objects);
        }

        public ReadOnlyCollection<ActuatorObject> ObjectCollection { get; private set; }
    }

    /// <summary>
    /// A configuration object with its named indexes.
    /// </summary>
    public class ActuatorObject
    {
        public ActuatorObject()
        {
            IndexCollection = new List<ActuatorIndex>();
        }

        public UInt16 Id { get; set; }
        public List<ActuatorIndex> IndexCollection { get; set; }
    }

    /// <summary>
    /// A configuration index with its friendly name and its value as shown.
    /// </summary>
    public class ActuatorIndex
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// A data logger section of a configuration hierarchy.
    /// </summary>
    public class DataLoggerSection
    {
    }
}
