// Stand-in for SQL Server. It listens on 127.0.0.1 and speaks as much TDS as System.Data.SqlClient needs
// for Профессионалы X: PRELOGIN (no encryption), LOGIN7 with a SQL login (answered with LOGINACK and DONE;
// the client needs no ENVCHANGE), SQL batches (after the ALL_HEADERS block, the statement in UTF-16). The statements
// that the program sends are run on SQLite, one file per database in the data folder.
// Usage: dotnet SqlServer.dll <data folder> [port, 1433 by default]
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

string dataFolder = Path.GetFullPath(args[0]);
int port = args.Length > 1 ? int.Parse(args[1]) : 1433;
Directory.CreateDirectory(dataFolder);
var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data in {dataFolder}");
while (true) {
    TcpClient client = listener.AcceptTcpClient();
    _ = Task.Run(() => Serve(client));
}

void Serve(TcpClient client) {
    using (client) {
        NetworkStream stream = client.GetStream();
        try {
            while (true) {
                byte[] payload = ReadMessage(stream, out byte type);
                if (type == 0x12) Send(stream, 0x04, PreLoginResponse());
                else if (type == 0x10) Send(stream, 0x04, LoginResponse());
                else if (type == 0x01) Send(stream, 0x04, BatchResponse(Encoding.Unicode.GetString(payload, BitConverter.ToInt32(payload, 0), payload.Length - BitConverter.ToInt32(payload, 0))));
            }
        }
        catch (IOException) {
            // the client has closed the connection
        }
    }
}

// A message is one or more packets: type, status (bit 0 marks the last), length (big-endian) and four more bytes of header.
byte[] ReadMessage(NetworkStream stream, out byte type) {
    var message = new MemoryStream();
    var header = new byte[8];
    do {
        stream.ReadExactly(header);
        var body = new byte[(header[2] << 8 | header[3]) - 8];
        stream.ReadExactly(body);
        message.Write(body);
    } while ((header[1] & 0x01) == 0);
    type = header[0];
    return message.ToArray();
}

void Send(NetworkStream stream, byte type, byte[] payload) {
    int length = payload.Length + 8;
    stream.Write(new byte[] { type, 0x01, (byte)(length >> 8), (byte)length, 0, 0, 1, 0 });
    stream.Write(payload);
}

// Options VERSION (offset 11, 6 bytes) and ENCRYPTION (offset 17, 1 byte), then the terminator and the values.
byte[] PreLoginResponse() {
    return new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 14, 0, 0, 0, 0, 0, 0x02 };
}

byte[] LoginResponse() {
    return Tokens(w => {
        WithLength(w, 0xAD, t => {
            t.Write((byte)1);
            t.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(t, "Microsoft SQL Server");
            t.Write(new byte[] { 14, 0, 0, 0 });
        });
        Done(w, 0);
    });
}

byte[] BatchResponse(string sql) {
    try {
        Execute(sql.Trim());
        return Tokens(w => Done(w, 0));
    }
    catch (Exception ex) when (ex is InvalidOperationException || ex is SqliteException) {
        return Tokens(w => { Error(w, ex is SqliteException ? 2714 : 102, ex.Message); Done(w, 0x02); });
    }
}

void Execute(string sql) {
    Match m;
    if ((m = Regex.Match(sql, @"^IF DB_ID\('(\w+)'\) IS NOT NULL DROP DATABASE (\w+)$", RegexOptions.IgnoreCase)).Success) {
        if (File.Exists(DatabaseFile(m.Groups[1].Value))) File.Delete(ExistingDatabaseFile(m.Groups[2].Value));
    }
    else if ((m = Regex.Match(sql, @"^CREATE DATABASE (\w+)$", RegexOptions.IgnoreCase)).Success) {
        if (File.Exists(DatabaseFile(m.Groups[1].Value))) throw new InvalidOperationException($"Database '{m.Groups[1].Value}' already exists. Choose a different database name.");
        File.Create(DatabaseFile(m.Groups[1].Value)).Dispose();
    }
    else if ((m = Regex.Match(sql, @"^CREATE TABLE \[(\w+)\]\.\.\[(\w+)\]\((.*)\)$", RegexOptions.IgnoreCase | RegexOptions.Singleline)).Success) {
        using var connection = new SqliteConnection($"Data Source={ExistingDatabaseFile(m.Groups[1].Value)};Mode=ReadWrite;Pooling=False");
        connection.Open();
        using var command = connection.CreateCommand();
        command.CommandText = $"CREATE TABLE [{m.Groups[2].Value}]({m.Groups[3].Value})";
        command.ExecuteNonQuery();
    }
    else {
        throw new InvalidOperationException($"The stand-in does not run this statement: {sql}");
    }
}

string DatabaseFile(string name) {
    return Path.Combine(dataFolder, name + ".db");
}

string ExistingDatabaseFile(string name) {
    string file = DatabaseFile(name);
    if (!File.Exists(file)) throw new InvalidOperationException($"Database '{name}' does not exist. Make sure that the name is entered correctly.");
    return file;
}

byte[] Tokens(Action<BinaryWriter> write) {
    var buffer = new MemoryStream();
    using (var w = new BinaryWriter(buffer)) write(w);
    return buffer.ToArray();
}

void WithLength(BinaryWriter w, byte token, Action<BinaryWriter> write) {
    byte[] body = Tokens(write);
    w.Write(token);
    w.Write((ushort)body.Length);
    w.Write(body);
}

void Error(BinaryWriter w, int number, string message) {
    WithLength(w, 0xAA, t => {
        t.Write(number);
        t.Write((byte)1);
        t.Write((byte)16);
        t.Write((ushort)message.Length);
        t.Write(Encoding.Unicode.GetBytes(message));
        BVarChar(t, "localhost");
        BVarChar(t, "");
        t.Write(1);
    });
}

void Done(BinaryWriter w, ushort status) {
    w.Write((byte)0xFD);
    w.Write(status);
    w.Write((ushort)0);
    w.Write(0L);
}

void BVarChar(BinaryWriter w, string value) {
    w.Write((byte)value.Length);
    w.Write(Encoding.Unicode.GetBytes(value));
}
