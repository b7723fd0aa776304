using System.Collections.ObjectModel;

namespace Dorrero.InsightII.PresentationLayer.UIController
{
    /// <summary>
    /// Public readers, internal setters: only code in this assembly can fill or change a node.
    /// Nothing here sets defaults, so SubConfigData stays null until assigned.
    /// </summary>
    public class ConfigData
    {
        /// <summary>
        /// Name shown for this node in the tree view
        /// </summary>
        public string NodeDisplayName { get; internal set; }

        /// <summary>
        /// 'Clue' For UIController to mobilise actual UI to display in the editing window
        /// </summary>
        public string NodeID { get; internal set; }

        /// <summary>
        /// Child nodes for display in tree if this client is from a ConfigurationManager for a non leaf node.
        /// </summary>
        public ReadOnlyCollection<ConfigData> SubConfigData { get; internal set; }
    }
}
