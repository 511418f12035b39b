// App server stand-in, device info: asks each client for its device with 150 MsgSynDeviceInfo as it
// connects, and logs the model and OS that the client answers with under the same id.
using NetMsg;

public static class DeviceInfo
{
    public static void Register(ServerHost host)
    {
        host.App.Connected += client => client.Send(150, new MsgSynDeviceInfo());
        host.App.On<MsgSynDeviceInfo>(150, (client, info) =>
            ServerHost.Log("app client {0}: device model '{1}', OS '{2}'", client.Name, info.deviceModel, info.deviceOS));
    }
}
