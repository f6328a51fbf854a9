// Stand-in for SQL Server, not SQL Server: usage `SqlServer PORT [SCRIPT.sql]`.
using SqlServerStandIn;

if (args.Length < 1 || !int.TryParse(args[0], out var port))
{
    Console.Error.WriteLine("usage: SqlServer PORT [SCRIPT.sql]");
    return 1;
}
using var server = new TdsServer(port, args.Length > 1 ? args[1] : null);
server.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{server.Port}");
Thread.Sleep(Timeout.Infinite);
return 0;
