// Stand-in for the printer: the device whose wireless data model the engine drives over a USB or network port.
// It is not the printer's firmware; its caller sets what the device has and which networks are in range.
using IXVEVO.CommonTypes.CSI;
using IXVEVO.DeviceCommunication.CSI;
using System.Collections.Generic;

namespace Stubs
{
    public class StandInPrinter : IDataModelAccessorProvider, IWirelessDataModel
    {
        #region members
        private string m_port = string.Empty;
        private bool m_holdsLock;
        private bool m_radioOn;
        private WiFiNetworkArchitecture m_currentNetwork;
        #endregion
        #region state set by the caller
        public bool HasWireless { get; set; } = true;
        public bool HasEthernetCable { get; set; }
        public List<WiFiNetworkArchitecture> NetworksInRange { get; set; } = new List<WiFiNetworkArchitecture>();
        public List<WirelessVSACode> VSACodes { get; set; } = new List<WirelessVSACode>();
        #endregion

        public IWirelessDataModel ResolveWirelessDataAccessor()
        {
            return this;
        }

        public bool DoesDeviceHaveWireless { get { return HasWireless; } }

        public bool IsEthernetCableConnected { get { return HasEthernetCable; } }

        public bool IsDeviceAssociatedWithANetwork { get { return m_currentNetwork != null; } }

        public void InitializeWireless(string port)
        {
            m_port = port ?? string.Empty;
            ReLockPort();
        }

        public void ReleaseExclusiveLock()
        {
            m_holdsLock = false;
        }

        public ReturnStatusType ReLockPort()
        {
            m_holdsLock = m_port.Length > 0;
            return m_holdsLock ? ReturnStatusType.Success : ReturnStatusType.Failure;
        }

        public ReturnStatusType TurnOnRadio()
        {
            if (!HasWireless || !m_holdsLock)
            {
                return ReturnStatusType.Failure;
            }
            m_radioOn = true;
            return ReturnStatusType.Success;
        }

        public List<WiFiNetworkArchitecture> InitiateUndirectedScan()
        {
            return m_radioOn ? new List<WiFiNetworkArchitecture>(NetworksInRange) : new List<WiFiNetworkArchitecture>();
        }

        public List<WiFiNetworkArchitecture> InitiateDirectedScan(string SSID)
        {
            return InitiateUndirectedScan().FindAll(network => network.SSID == SSID);
        }

        public ReturnStatusType AssociateWithANetwork(WiFiNetworkArchitecture accessPointCredentials)
        {
            List<WiFiNetworkArchitecture> found = InitiateDirectedScan(accessPointCredentials.SSID);
            if (found.Count == 0)
            {
                return ReturnStatusType.Failure;
            }
            m_currentNetwork = found[0];
            return ReturnStatusType.Success;
        }

        public WiFiNetworkArchitecture GetCurrentWiFiNetwork()
        {
            return m_currentNetwork;
        }

        public Installer_NetworkPrinter GetDeviceNetworkAttributes()
        {
            return m_currentNetwork == null
                ? new Installer_NetworkPrinter()
                : new Installer_NetworkPrinter { SSID = m_currentNetwork.SSID, Channel = m_currentNetwork.Channel };
        }

        public List<WirelessVSACode> GetVSACodes()
        {
            return new List<WirelessVSACode>(VSACodes);
        }
    }
}
