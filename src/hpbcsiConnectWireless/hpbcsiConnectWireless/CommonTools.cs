/*
 * Logging contract with one category, used by the wireless engine.
 */
namespace IXVEVO.CommonTools.CSI
{
    public interface ILogger
    {
        void LogInfo(string message, LogCat category);
    }

    public enum LogCat
    {
        WirelessConnectEngine
    }
}
