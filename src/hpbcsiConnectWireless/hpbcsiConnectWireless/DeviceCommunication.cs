/*
 * Contracts between the engine and a device. A provider resolves the wireless data model, which
 * reports hardware and association flags, takes and releases the port lock, turns on the radio,
 * scans for all networks or one SSID, joins a network, and reads attributes and VSA codes.
 */
using IXVEVO.CommonTypes.CSI;
using System.Collections.Generic;

namespace IXVEVO.DeviceCommunication.CSI
{
    public interface IDataModelAccessorProvider
    {
        IWirelessDataModel ResolveWirelessDataAccessor();
    }

    public interface IWirelessDataModel
    {
        bool DoesDeviceHaveWireless { get; }
        bool IsEthernetCableConnected { get; }
        bool IsDeviceAssociatedWithANetwork { get; }
        void InitializeWireless(string port);
        void ReleaseExclusiveLock();
        ReturnStatusType ReLockPort();
        ReturnStatusType TurnOnRadio();
        List<WiFiNetworkArchitecture> InitiateUndirectedScan();
        List<WiFiNetworkArchitecture> InitiateDirectedScan(string SSID);
        Installer_NetworkPrinter GetDeviceNetworkAttributes();
        ReturnStatusType AssociateWithANetwork(WiFiNetworkArchitecture accessPointCredentials);
        List<WirelessVSACode> GetVSACodes();
        WiFiNetworkArchitecture GetCurrentWiFiNetwork();
    }
}
