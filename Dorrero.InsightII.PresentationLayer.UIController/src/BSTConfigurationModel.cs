/*
 * Plain data holders for a configuration tree, with no logic of their own. A BSTConfiguration has
 * a name and a read-only list of BSTActuatorData entries. Each entry pairs an actuator type string
 * with read-only ConfigurationHierarchy items. Each hierarchy groups its head ConfigData, a
 * data-logger display name, its DataLoggerSection list and a ConfigurationModel. String fields
 * start empty; collection fields stay null until a caller assigns them.
 */
using System.Collections.ObjectModel;
using Dorrero.InsightII.ConfigurationManager;
using Dorrero.InsightII.DataClient.Models;

namespace Dorrero.InsightII.PresentationLayer.UIController
{
    public class BSTActuatorData
    {
        private string actuatorType = string.Empty;
        private ReadOnlyCollection<ConfigurationHierarchy> configHierarchies;

        public string ActuatorType
        {
            get { return actuatorType; }
            set { actuatorType = value; }
        }

        public ReadOnlyCollection<ConfigurationHierarchy> ConfigHierarchies
        {
            get { return configHierarchies; }
            set { configHierarchies = value; }
        }
    }

    public class ConfigurationHierarchy
    {
        /// <summary>
        /// These three setters are internal, so only code in this assembly can fill them, while
        /// ConfigurationModel can be set by any caller.
        /// </summary>
        public ConfigData ConfigHeadData { get; internal set; }
        public string DataLoggerNodeDisplayName { get; internal set; }
        public ReadOnlyCollection<DataLoggerSection> DataLoggerSections { get; internal set; }

        public ConfigurationModel ConfigurationModel { get; set; }
    }

    public class BSTConfiguration
    {
        private string name = string.Empty;
        private ReadOnlyCollection<BSTActuatorData> bstActuatorConfigurations;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ReadOnlyCollection<BSTActuatorData> BSTActuatorConfigurations
        {
            get { return bstActuatorConfigurations; }
            set { bstActuatorConfigurations = value; }
        }
    }
}
