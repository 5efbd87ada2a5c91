/*
 * Declares two interfaces: one parameterless close method, one start/stop pair.
 */
namespace WeatherApp.Services;

public interface IAppCloser
{
    void CloseApp();
}

public interface INetworkMonitorService
{
    void StartMonitoring();
    void StopMonitoring();
}
