using Dorrero.InsightII.DataClient;
using Dorrero.InsightII.DataClient.Models;

namespace Dorrero.InsightII.ConfigurationManager
{
    /// <summary>
    /// A device configuration: the raw files and the data model that names their contents.
    /// </summary>
    public class ConfigurationModel
    {
        private ConfigDataProvider configDataProvider;
        private DataModel dataModel;

        public ConfigurationModel(ConfigDataProvider configDataProvider, DataModel dataModel)
        {
            this.configDataProvider = configDataProvider;
            this.dataModel = dataModel;
        }

        public ConfigDataProvider GetConfigDataProvider()
        {
            return configDataProvider;
        }

        public DataModel GetDataModel()
        {
            return dataModel;
        }
    }
}
