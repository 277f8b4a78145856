/*
 * Data passed between the engine and a device: status results, networks as an SSID and channel,
 * device attributes and VSA codes.
 */
namespace IXVEVO.CommonTypes.CSI
{
    public enum ReturnStatusType
    {
        Success,
        Failure
    }

    public class WiFiNetworkArchitecture
    {
        public string SSID { get; set; }
        public int Channel { get; set; }
    }

    public class Installer_NetworkPrinter
    {
        public string SSID { get; set; }
        public int Channel { get; set; }
    }

    public class WirelessVSACode
    {
        public string Code { get; set; }
    }
}
