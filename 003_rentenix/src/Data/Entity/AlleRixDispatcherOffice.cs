namespace rentenix.Data.Entity
{
    /// <summary>
    /// A dispatcher office the client can log into, with the server that serves it.
    /// </summary>
    public class AlleRixDispatcherOffice
    {
        public string Id { get; set; }
        public string IdOrg { get; set; }
        public string IdCity { get; set; }
        public string Name { get; set; }
        public Server Server { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Address of a server.
    /// </summary>
    public class Server
    {
        public string Ip { get; set; }
        public int Port { get; set; }
    }
}
