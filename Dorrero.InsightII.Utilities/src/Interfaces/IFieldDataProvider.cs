namespace Dorrero.InsightII.Interfaces
{
    /// <summary>
    /// A source of logged device fields, such as a downloaded data log.
    /// </summary>
    public interface IFieldDataProvider
    {
    }
}
