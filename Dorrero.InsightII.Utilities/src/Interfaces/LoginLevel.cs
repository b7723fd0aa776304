using System.ComponentModel;

namespace Dorrero.InsightII.Interfaces
{
    /// <summary>
    /// The levels a user logs in at, in rising order. User names are the descriptions.
    /// </summary>
    public enum LoginLevel
    {
        [Description("Operator")]
        Operator,

        [Description("Product Engineer")]
        Product_Engineer,

        [Description("Dorrero Expert")]
        Dorrero_Expert
    }
}
