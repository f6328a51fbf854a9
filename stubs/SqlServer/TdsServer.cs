// Stand-in for SQL Server, not SQL Server: listens on 127.0.0.1 and serves one in-memory SQLite
// database, shared by all sessions and kept alive by a keeper connection while the server runs.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;

namespace SqlServerStandIn;

public class TdsServer : IDisposable
{
    private readonly TcpListener listener;
    private readonly string scriptPath;
    private readonly ConcurrentDictionary<Session, bool> sessions = new();
    private Session keeper;

    internal string ConnectionString { get; } = $"Data Source=standin{Guid.NewGuid():N};Mode=Memory;Cache=Shared;Foreign Keys=True";

    // Stored procedures by name (case-insensitive), server-wide.
    internal ConcurrentDictionary<string, Procedure> Procedures { get; } = new(StringComparer.OrdinalIgnoreCase);

    // port 0 takes a free port; scriptPath (nullable) is run before listening, batches split on GO.
    public TdsServer(int port, string scriptPath)
    {
        listener = new TcpListener(IPAddress.Loopback, port);
        this.scriptPath = scriptPath;
    }

    public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

    public void Start()
    {
        keeper = new Session(this, null);
        if (scriptPath != null)
        {
            keeper.RunScript(File.ReadAllText(scriptPath));
        }
        listener.Start();
        new Thread(Accept) { IsBackground = true }.Start();
    }

    private void Accept()
    {
        try
        {
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var session = new Session(this, client);
                sessions[session] = true;
                new Thread(() =>
                {
                    session.Serve();
                    sessions.TryRemove(session, out _);
                }) { IsBackground = true }.Start();
            }
        }
        catch (Exception e) when (e is SocketException or ObjectDisposedException)
        {
            // listener stopped
        }
    }

    public void Stop()
    {
        listener.Stop();
        foreach (var session in sessions.Keys)
        {
            session.Disconnect();
        }
        keeper?.Dispose();
        keeper = null;
    }

    public void Dispose() => Stop();
}
