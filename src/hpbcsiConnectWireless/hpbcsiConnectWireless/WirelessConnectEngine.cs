using IXVEVO.CommonTools.CSI;
using IXVEVO.CommonTypes.CSI;
using IXVEVO.DeviceCommunication.CSI;
using System.Collections.Generic;

namespace IXVEVO.ConnectManager.CSI
{
    /// <summary>
    /// All members map one to one onto the accessor calls in WirelessConnectEngine. The scan
    /// methods return fresh lists on each call.
    /// </summary>
    public interface IWirelessConnectEngine
    {
        /// <summary>
        /// Returns a value indicating whether or not the connected printer has an on-board radio to support wireless connections.
        /// </summary>
        bool DoesDeviceHaveWireless { get; }

        /// <summary>
        /// Returns a value indicating whether or not the connected printer has an Ethernet cable connected. (Note: true while printer in on wireless mode does NOT necessarily mean it has a cable connected.)
        /// </summary>
        bool IsEthernetCableConnected { get; }

        /// <summary>
        /// Returns a value indicating whether or not the connected device is associated with a wireless network.
        /// (Note: It is possible to have an Ethernet cable connected AND be associated with a wireless network - it is up to the user to switch modes (i.e. disconnect Ethernet cable and turn on wireless))
        /// </summary>
        bool IsDeviceAssociatedWithANetwork { get; }

        /// <summary>
        /// Provides the port that is used for wireless comms to the connected printer.
        /// </summary>
        string PortForDeviceConfig { get; set; }

        /// <summary>
        /// Call to release the exclusive and shared lock on the port.
        /// Note: One would only want to call this method if the Installer application exited unexpectedly - such as a user killing the process.
        /// If the software exits normally, the port will be cleaned up and locks released.
        /// </summary>
        void ReleaseExclusiveLock();

        /// <summary>
        /// If the connection to a wireless printer is bad (i.e. we just connected it via USB for the first time ever), or if it's just spotty, call this method periodically to "ping" the printer.  Returns a status indicating whether the connection is good.
        /// </summary>
        ReturnStatusType ReLockPort();

        /// <summary>
        /// Must be run while the device is connected via USB, in order to guarantee that the radio will be on when it is disconnected.
        /// </summary>
        ReturnStatusType TurnOnRadio();

        /// <summary>
        /// Returns a list of objects representing discovered networks.  The object contains some basic network info, like channel info, SSID, and IsSecure flag.  
        /// From the level of the app, you may then sort the networks if you so choose as per your needs.  You'll likely want to sort first by SSID, 
        /// then by DB radwithin each SSID.  There may be cases where more than one channel is found for a single network, and in such cases 
        /// it's up to your app to decide what you'd like to display to the user.
        /// </summary>
        List<WiFiNetworkArchitecture> GetDiscoveredWifiNetworks();

        /// <summary>
        /// returns a WiFiNetworkArchitecture object for the SSID requested - (objects are the same as what would be returned from the GetDiscoveredWifiNetworks method)
        /// </summary>
        /// <param name="SSID">SSID we are looking for</param>
        List<WiFiNetworkArchitecture> GetWifiNetworksWithSSID(string SSID);

        /// <summary>
        /// Returns data from the device for displaying.  Like the channel, SSID, IP config, security type, PSK, and so forth.
        /// </summary>
        Installer_NetworkPrinter GetDeviceNetworkAttributes();

        /// <summary>
        /// This method associates the device with a network for a normal WPAPSK, WEP, Open and Secure network,
        /// or for an APSec Onesheet network.  For the latter, you must use "ApsecOnesheetNetworkWrapper" as the object
        /// you pass to the function, and must fill in all of the "Onesheet" data fields.  To detect if you are in a wireless
        /// direct mode, check the field isInWifiDirect.  This is set by the device.
        /// Also, the calling application must determine the ipConfig and Color model data by correlating the product number
        /// to an IP config architecture and colorModel architecture.  Isn't too hard to do, but is necessary in order to
        /// properly connect devices that don't use dhcp or don't support color.
        /// </summary>
        ReturnStatusType AssociateWithANetwork(WiFiNetworkArchitecture accessPointCredentials);

        List<WirelessVSACode> GetVSACodes();

        WiFiNetworkArchitecture GetCurrentWiFiNetwork();
    }

    /// <summary>
    /// This class keeps no device state beyond the port string and adds no locking of its own. Any
    /// synchronization of comms has to come from the accessor the provider returns.
    /// </summary>
    public class WirelessConnectEngine : IWirelessConnectEngine
    {
        #region members
        private string m_className;
        private ILogger m_logger;
        private IWirelessDataModel m_wirelessDataAccessor;
        /// <summary>
        /// Nothing initializes wireless on the accessor until PortForDeviceConfig is assigned. The
        /// constructor does not, and until then the getter returns this initial value.
        /// </summary>
        private string m_portForDeviceCfg = string.Empty;
        #endregion
        #region constructor
        /// <param name="logger">App must pass in their ILogger object.  No spamming the console (or the app crashes as our wifi libs use it)</param>
        /// <param name="dataModelAccessorProvider">Must pass in their implementation of an IDataModelAccessorProvider.
        /// This is their way to ensure that comms are synchronized, and that the libs can get and set data only (i.e. they
        /// can't set data from the printer that isn't allowed by the printer, and they need to synchronize comms with any other 
        /// libraries in use)</param>
        public WirelessConnectEngine(ILogger logger, IDataModelAccessorProvider dataModelAccessorProvider)
        {
            // The logger is used on the next line, so a null logger throws there, before the
            // accessor is resolved.
            m_logger = logger;

            m_logger.LogInfo("Constructor called.", LogCat.WirelessConnectEngine);

            m_className = GetType().Name;

            // The accessor is resolved once here, and every member below forwards to this same
            // instance. A null provider throws here.
            m_wirelessDataAccessor = dataModelAccessorProvider.ResolveWirelessDataAccessor();
        }
        #endregion
        #region public props
        /// <summary>
        /// Returns a value indicating whether or not the connected printer has an on-board radio to support wireless connections.
        /// </summary>
        public bool DoesDeviceHaveWireless
        {
            get
            {
                // This is read through to the accessor on every access rather than cached, so it
                // reflects whatever the accessor currently reports.
                return m_wirelessDataAccessor.DoesDeviceHaveWireless;
            }
        }

        /// <summary>
        /// Returns a value indicating whether or not the connected printer has an Ethernet cable connected. (Note: true while printer in on wireless mode does NOT necessarily mean it has a cable connected.)
        /// </summary>
        public bool IsEthernetCableConnected
        {
            get
            {
                return m_wirelessDataAccessor.IsEthernetCableConnected;
            }
        }

        /// <summary>
        /// Returns a value indicating whether or not the connected device is associated with a wireless network.
        /// (Note: It is possible to have an Ethernet cable connected AND be associated with a wireless network - it is up to the user to switch modes (i.e. disconnect Ethernet cable and turn on wireless))
        /// </summary>
        public bool IsDeviceAssociatedWithANetwork
        {
            get
            {
                // This is read on every access. A true value here can coexist with
                // IsEthernetCableConnected also being true.
                return m_wirelessDataAccessor.IsDeviceAssociatedWithANetwork;
            }
        }

        /// <summary>
        /// Provides the port that is used for wireless comms to the connected printer.
        /// </summary>
        public string PortForDeviceConfig
        {
            get
            {
                return m_portForDeviceCfg;
            }
            set
            {
                // The field is assigned before the accessor is initialized, so if
                // InitializeWireless throws, the getter still returns the new port. Every
                // assignment re-runs InitializeWireless, even when the value is unchanged.
                m_portForDeviceCfg = value;
                m_wirelessDataAccessor.InitializeWireless(value);
            }
        }
        #endregion
        #region wireless-specific methods
        /// <summary>
        /// Call to release the exclusive and shared lock on the port.
        /// Note: One would only want to call this method if the Installer application exited unexpectedly - such as a user killing the process.
        /// If the software exits normally, the port will be cleaned up and locks released.
        /// </summary>
        public void ReleaseExclusiveLock()
        {
            // This is forwarded directly, with no check that a port has been assigned first.
            m_wirelessDataAccessor.ReleaseExclusiveLock();
        }

        /// <summary>
        /// If the connection to a wireless printer is bad (i.e. we just connected it via USB for the first time ever), or if it's just spotty, call this method periodically to "ping" the printer.  Returns a status indicating whether the connection is good.
        /// </summary>
        public ReturnStatusType ReLockPort()
        {
            // The accessor's status is returned as is. This class does not retry, so callers
            // repeat the call themselves as the summary suggests.
            return m_wirelessDataAccessor.ReLockPort();
        }

        /// <summary>
        /// Must be run while the device is connected via USB, in order to guarantee that the radio will be on when it is disconnected.
        /// </summary>
        public ReturnStatusType TurnOnRadio()
        {
            // This is forwarded directly. The summary's requirement that USB still be connected is
            // not checked here.
            return m_wirelessDataAccessor.TurnOnRadio();
        }
        #endregion
        #region wifi-specific methods

        /// <summary>
        /// Returns a list of objects representing discovered networks.  The object contains some basic network info, like channel info, SSID, and IsSecure flag.  
        /// From the level of the app, you may then sort the networks if you so choose as per your needs.  You'll likely want to sort first by SSID, 
        /// then by DB radwithin each SSID.  There may be cases where more than one channel is found for a single network, and in such cases 
        /// it's up to your app to decide what you'd like to display to the user.
        /// </summary>
        public List<WiFiNetworkArchitecture> GetDiscoveredWifiNetworks()
        {
            // Each call starts a new undirected scan on the accessor. Results are not cached here,
            // so repeated calls go back to the device.
            return m_wirelessDataAccessor.InitiateUndirectedScan();
        }

        /// <summary>
        /// returns a WiFiNetworkArchitecture object for the SSID requested - (objects are the same as what would be returned from the GetDiscoveredWifiNetworks method)
        /// </summary>
        /// <param name="SSID">SSID we are looking for</param>
        public List<WiFiNetworkArchitecture> GetWifiNetworksWithSSID(string SSID)
        {
            // The SSID is passed through unchanged. Null or empty values are not checked here, so
            // their handling is left to the accessor's directed scan.
            return m_wirelessDataAccessor.InitiateDirectedScan(SSID);
        }

        /// <summary>
        /// Returns data from the device for displaying.  Like the channel, SSID, IP config, security type, PSK, and so forth.
        /// </summary>
        public Installer_NetworkPrinter GetDeviceNetworkAttributes()
        {
            return m_wirelessDataAccessor.GetDeviceNetworkAttributes();
        }

        /// <summary>
        /// This method associates the device with a network for a normal WPAPSK, WEP, Open and Secure network,
        /// or for an APSec Onesheet network.  For the latter, you must use "ApsecOnesheetNetworkWrapper" as the object
        /// you pass to the function, and must fill in all of the "Onesheet" data fields.  To detect if you are in a wireless
        /// direct mode, check the field isInWifiDirect.  This is set by the device.
        /// Also, the calling application must determine the ipConfig and Color model data by correlating the product number
        /// to an IP config architecture and colorModel architecture.  Isn't too hard to do, but is necessary in order to
        /// properly connect devices that don't use dhcp or don't support color.
        /// </summary>
        public ReturnStatusType AssociateWithANetwork(WiFiNetworkArchitecture accessPointCredentials)
        {
            // The credentials object is handed over as is, with no null check, and the accessor's
            // status is returned unchanged. Per the summary above, ipConfig and color model must
            // already be filled in by the caller.
            return m_wirelessDataAccessor.AssociateWithANetwork(accessPointCredentials);
        }

        public List<WirelessVSACode> GetVSACodes()
        {
            return m_wirelessDataAccessor.GetVSACodes();
        }

        public WiFiNetworkArchitecture GetCurrentWiFiNetwork()
        {
            return m_wirelessDataAccessor.GetCurrentWiFiNetwork();
        }

        #endregion
    }
}
