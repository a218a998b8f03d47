namespace BRATEVEL.BTD.Common
{
    /// <summary>
    /// How the client finds and logs in to the server. A struct: LWServer fills its copy in place
    /// without creating one.
    /// </summary>
    public struct ClientNetworkSettings
    {
        public int _broadcastPort;
        public int _connectionPort;
        public bool _specifyServerAddress;
        public string _specifiedServerAddress;
        public string _networkUserName;
        public string _networkPasswordHash;
    }

    /// <summary>
    /// A server that was connected to successfully, kept in the previous connections list.
    /// </summary>
    public class GoodHost
    {
        public string Name;
        public int BroadcastPort;
        public int ConnectionPort;
        public bool SpecifyServerAddress;
        public string SpecifiedServerAddress;
        public string UserName;
        public string PasswordHash;

        public GoodHost()
        {
        }

        public GoodHost(string name, int broadcastPort, int connectionPort, bool specifyServerAddress, string specifiedServerAddress, string userName, string passwordHash)
        {
            Name = name;
            BroadcastPort = broadcastPort;
            ConnectionPort = connectionPort;
            SpecifyServerAddress = specifyServerAddress;
            SpecifiedServerAddress = specifiedServerAddress;
            UserName = userName;
            PasswordHash = passwordHash;
        }
    }
}
