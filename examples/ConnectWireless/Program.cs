/*
 * Turns the command-line arguments into the device state of a StandInPrinter, gives that printer
 * and a logger that writes to standard error to a WirelessConnectEngine, then runs one connect
 * sequence and prints each result to standard output. The steps run in a fixed order: set the
 * port, relock and turn on the radio, scan, join the SSID from the second argument, read the
 * current network and device attributes, list the VSA codes, then release the lock. Because log
 * lines go to standard error, standard output holds only the results.
 */
using IXVEVO.CommonTools.CSI;
using IXVEVO.CommonTypes.CSI;
using IXVEVO.ConnectManager.CSI;
using Stubs;
using System;

namespace ConnectWireless
{
    /// <summary>
    /// Writes each log entry to standard error as the category name, a colon and the message.
    /// </summary>
    public class StandardErrorLogger : ILogger
    {
        public void LogInfo(string message, LogCat category)
        {
            Console.Error.WriteLine(category + ": " + message);
        }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            // PORT and JOIN-SSID are both required, so fewer than two arguments prints the usage
            // text and exits with code 1.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: ConnectWireless PORT JOIN-SSID [SSID:CHANNEL]... [--vsa CODE]... [--ethernet] [--no-wireless]");
                return 1;
            }

            StandInPrinter printer = new StandInPrinter();
            // Options start at index 2. "--vsa" takes the next argument as its code, and ++i skips
            // that argument, but only when one follows.
            for (int i = 2; i < args.Length; i++)
            {
                if (args[i] == "--vsa" && i + 1 < args.Length)
                {
                    printer.VSACodes.Add(new WirelessVSACode { Code = args[++i] });
                }
                else if (args[i] == "--ethernet")
                {
                    printer.HasEthernetCable = true;
                }
                else if (args[i] == "--no-wireless")
                {
                    printer.HasWireless = false;
                }
                else
                {
                    // Splitting at the last colon keeps colons inside the SSID, so "Cafe:Guest:11"
                    // gives SSID "Cafe:Guest" and channel 11.
                    int colon = args[i].LastIndexOf(':');
                    printer.NetworksInRange.Add(new WiFiNetworkArchitecture { SSID = args[i].Substring(0, colon), Channel = int.Parse(args[i].Substring(colon + 1)) });
                }
            }

            IWirelessConnectEngine engine = new WirelessConnectEngine(new StandardErrorLogger(), printer);
            Console.WriteLine("Has wireless: " + engine.DoesDeviceHaveWireless + ", Ethernet cable: " + engine.IsEthernetCableConnected);
            // The port must be set before ReLockPort and TurnOnRadio. C# evaluates concatenated
            // operands left to right, so ReLockPort runs before TurnOnRadio here.
            engine.PortForDeviceConfig = args[0];
            Console.WriteLine("Port: " + engine.PortForDeviceConfig + ", ReLockPort: " + engine.ReLockPort() + ", TurnOnRadio: " + engine.TurnOnRadio());
            foreach (WiFiNetworkArchitecture network in engine.GetDiscoveredWifiNetworks())
            {
                Console.WriteLine("Found " + network.SSID + " on channel " + network.Channel);
            }
            Console.WriteLine(args[1] + " found on " + engine.GetWifiNetworksWithSSID(args[1]).Count + " channel(s)");
            // Only the SSID is supplied and the channel stays 0. With StandInPrinter, the join
            // takes the first network in range order that has this SSID.
            ReturnStatusType joined = engine.AssociateWithANetwork(new WiFiNetworkArchitecture { SSID = args[1] });
            Console.WriteLine("Associate with " + args[1] + ": " + joined + ", associated: " + engine.IsDeviceAssociatedWithANetwork);
            WiFiNetworkArchitecture current = engine.GetCurrentWiFiNetwork();
            Installer_NetworkPrinter attributes = engine.GetDeviceNetworkAttributes();
            // If no join succeeded, current is null and "none" is printed. With StandInPrinter the
            // attributes then have a null SSID, which prints as empty, and channel 0.
            Console.WriteLine("Current network: " + (current == null ? "none" : current.SSID) + ", device reports " + attributes.SSID + " on channel " + attributes.Channel);
            foreach (WirelessVSACode code in engine.GetVSACodes())
            {
                Console.WriteLine("VSA code: " + code.Code);
            }
            engine.ReleaseExclusiveLock();
            return 0;
        }
    }
}
