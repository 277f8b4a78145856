/*
 * Tests WirelessConnectEngine over a StandInPrinter whose wireless and Ethernet flags, networks in
 * range and VSA codes each test sets before it builds the engine. The logger keeps lines in a list
 * so the constructor's log can be compared exactly. The tests fix the expected order: setting the
 * port takes the lock, the radio needs the lock, scans need the radio, and a join needs a scan
 * that finds the SSID.
 */
using IXVEVO.CommonTools.CSI;
using IXVEVO.CommonTypes.CSI;
using IXVEVO.ConnectManager.CSI;
using Stubs;
using System.Collections.Generic;
using Xunit;

namespace IXVEVO.ConnectManager.CSI.Tests
{
    public class WirelessConnectEngineTests
    {
        /// <summary>
        /// Stores each entry as "category: message" so that a test can match whole log lines.
        /// </summary>
        private class RecordingLogger : ILogger
        {
            public List<string> Lines = new List<string>();

            public void LogInfo(string message, LogCat category)
            {
                Lines.Add(category + ": " + message);
            }
        }

        /// <summary>
        /// xUnit creates a new class instance for each test, so every test starts with an empty
        /// printer that has wireless on and no Ethernet cable.
        /// </summary>
        private readonly StandInPrinter m_printer = new StandInPrinter();

        /// <summary>
        /// HomeNet is in range twice, on channel 6 and then on channel 1, so tests can check order
        /// and duplicate SSIDs. Setting the port is expected to take the lock.
        /// </summary>
        private WirelessConnectEngine OnPrinterWithNetworks()
        {
            m_printer.NetworksInRange.Add(new WiFiNetworkArchitecture { SSID = "HomeNet", Channel = 6 });
            m_printer.NetworksInRange.Add(new WiFiNetworkArchitecture { SSID = "Office", Channel = 11 });
            m_printer.NetworksInRange.Add(new WiFiNetworkArchitecture { SSID = "HomeNet", Channel = 1 });
            WirelessConnectEngine engine = new WirelessConnectEngine(new RecordingLogger(), m_printer);
            engine.PortForDeviceConfig = "USB001";
            return engine;
        }

        [Fact]
        public void Constructor_LogsAndResolvesTheWirelessDataAccessor()
        {
            RecordingLogger logger = new RecordingLogger();
            m_printer.HasWireless = false;
            m_printer.HasEthernetCable = true;

            WirelessConnectEngine engine = new WirelessConnectEngine(logger, m_printer);

            // The constructor is expected to log exactly this one line.
            Assert.Equal(new[] { "WirelessConnectEngine: Constructor called." }, logger.Lines);
            Assert.False(engine.DoesDeviceHaveWireless);
            Assert.True(engine.IsEthernetCableConnected);
            Assert.False(engine.IsDeviceAssociatedWithANetwork);
        }

        [Fact]
        public void PortAndLock_PortInitialisesWirelessAndTheLockGoesAndComesBack()
        {
            WirelessConnectEngine engine = OnPrinterWithNetworks();
            Assert.Equal("USB001", engine.PortForDeviceConfig);

            // Once the lock is released, the radio cannot turn on until ReLockPort takes the lock
            // back.
            engine.ReleaseExclusiveLock();
            Assert.Equal(ReturnStatusType.Failure, engine.TurnOnRadio());
            Assert.Equal(ReturnStatusType.Success, engine.ReLockPort());
            Assert.Equal(ReturnStatusType.Success, engine.TurnOnRadio());

            // With an empty port, StandInPrinter cannot take the lock, so ReLockPort reports
            // Failure.
            engine.PortForDeviceConfig = string.Empty;
            Assert.Equal(ReturnStatusType.Failure, engine.ReLockPort());
        }

        [Fact]
        public void TurnOnRadio_FailsWithoutWirelessAndScansFindNothing()
        {
            m_printer.HasWireless = false;
            WirelessConnectEngine engine = OnPrinterWithNetworks();

            // Without wireless the radio stays off, so a scan finds nothing even though three
            // networks are in range.
            Assert.Equal(ReturnStatusType.Failure, engine.TurnOnRadio());
            Assert.Empty(engine.GetDiscoveredWifiNetworks());
        }

        [Fact]
        public void Scans_FindNetworksInRangeOnceTheRadioIsOn()
        {
            WirelessConnectEngine engine = OnPrinterWithNetworks();
            Assert.Equal(ReturnStatusType.Success, engine.TurnOnRadio());

            // The undirected scan keeps range order and duplicates. The directed scan for HomeNet
            // keeps channels 6 and then 1 in that order.
            Assert.Equal(new[] { "HomeNet", "Office", "HomeNet" }, engine.GetDiscoveredWifiNetworks().ConvertAll(n => n.SSID));
            Assert.Equal(new[] { 6, 1 }, engine.GetWifiNetworksWithSSID("HomeNet").ConvertAll(n => n.Channel));
        }

        [Fact]
        public void AssociateWithANetwork_JoinsTheFirstChannelFoundAndKeepsItWhenAJoinFails()
        {
            WirelessConnectEngine engine = OnPrinterWithNetworks();
            engine.TurnOnRadio();

            // The join takes channel 6, the first HomeNet found. The failed join of "Elsewhere"
            // must leave HomeNet as the current network.
            Assert.Equal(ReturnStatusType.Success, engine.AssociateWithANetwork(new WiFiNetworkArchitecture { SSID = "HomeNet" }));
            Assert.Equal(ReturnStatusType.Failure, engine.AssociateWithANetwork(new WiFiNetworkArchitecture { SSID = "Elsewhere" }));

            Assert.True(engine.IsDeviceAssociatedWithANetwork);
            Assert.Equal("HomeNet", engine.GetCurrentWiFiNetwork().SSID);
            Installer_NetworkPrinter attributes = engine.GetDeviceNetworkAttributes();
            Assert.Equal("HomeNet", attributes.SSID);
            Assert.Equal(6, attributes.Channel);
        }

        [Fact]
        public void GetVSACodes_ReturnsTheDevicesCodes()
        {
            // VSA codes are read without a port, lock or radio.
            m_printer.VSACodes.Add(new WirelessVSACode { Code = "0x1A" });
            WirelessConnectEngine engine = new WirelessConnectEngine(new RecordingLogger(), m_printer);

            Assert.Equal(new[] { "0x1A" }, engine.GetVSACodes().ConvertAll(c => c.Code));
        }
    }
}
