namespace Dorrero.InsightII.FirmwareManager
{
    /// <summary>
    /// The header details of a firmware file.
    /// </summary>
    public class FirmwareDetails
    {
        public string Filename { get; set; }
        public string DeviceType { get; set; }
        public string BuildNumber { get; set; }
        public string FirmwareVersion { get; set; }
        public string DateOfHeader { get; set; }
    }
}
