// Stand-in for SQL Server: a TDS server on 127.0.0.1 (port SQL_PORT, default 1433) that Mono's
// SqlClient talks to. PRELOGIN is answered without encryption, LOGIN7 with the catalog the client
// names, and each SQL batch runs on that catalog's SQLite database, seeded from <catalog>.sql in
// the data folder (SQL_DATA, default stubs/data). Result sets go back with their column metadata
// and rows; errors go back as TDS error tokens.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServer
{
    public static class Program
    {
        static readonly Dictionary<string, SqliteConnection> catalogs = new Dictionary<string, SqliteConnection>(StringComparer.OrdinalIgnoreCase);

        public static void Main(string[] args)
        {
            int port = int.Parse(Environment.GetEnvironmentVariable("SQL_PORT") ?? "1433");
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                string catalog = "master";
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = ReadMessage(stream, out type)) != null)
                    {
                        var reply = new TdsWriter();
                        if (type == 0x12)
                            PreLogin(reply);
                        else if (type == 0x10)
                            catalog = Login(message, reply);
                        else if (type == 0x01)
                            Batch(catalog, message, reply);
                        else
                            continue;
                        reply.Send(stream, type == 0x12 ? (byte)0x12 : (byte)0x04);
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        // One whole message: the packets up to the one marked end of message.
        static byte[] ReadMessage(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!ReadExactly(stream, header, 8))
                    return null;
                type = header[0];
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadExactly(stream, body, body.Length))
                    return null;
                message.Write(body, 0, body.Length);
            }
            while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        static bool ReadExactly(Stream stream, byte[] buffer, int count)
        {
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(buffer, read, count - read)) == 0)
                    return false;
            return true;
        }

        // Version 11.0, encryption not supported, no instance, no MARS.
        static void PreLogin(TdsWriter reply)
        {
            byte[][] options = { new byte[] { 11, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                reply.Byte((byte)i);
                reply.UInt16BigEndian(offset);
                reply.UInt16BigEndian(options[i].Length);
                offset += options[i].Length;
            }
            reply.Byte(0xFF);
            foreach (byte[] option in options)
                reply.Bytes(option);
        }

        static string Login(byte[] login, TdsWriter reply)
        {
            int offset = BitConverter.ToUInt16(login, 68), length = BitConverter.ToUInt16(login, 70);
            string catalog = length > 0 ? Encoding.Unicode.GetString(login, offset, length * 2) : "master";
            reply.EnvChange(1, Encoding.Unicode.GetBytes(catalog), true);
            reply.EnvChange(7, new byte[] { 0x09, 0x04, 0xD0, 0x00, 0x34 }, false);
            reply.EnvChange(4, Encoding.Unicode.GetBytes("4096"), true);
            var ack = new TdsWriter();
            ack.Byte(1);
            ack.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            ack.BVarChar("Microsoft SQL Server");
            ack.Bytes(new byte[] { 11, 0, 0, 0 });
            reply.Token(0xAD, ack);
            reply.Done(0, 0);
            return catalog;
        }

        static void Batch(string catalog, byte[] message, TdsWriter reply)
        {
            int headers = BitConverter.ToInt32(message, 0);
            // Tables are in SQL Server's default schema, dbo; SQLite has none.
            string sql = Regex.Replace(Encoding.Unicode.GetString(message, headers, message.Length - headers), @"\[dbo\]\.|\bdbo\.", "", RegexOptions.IgnoreCase);
            try
            {
                SqliteConnection connection = Catalog(catalog);
                lock (connection)
                {
                    using (var command = new SqliteCommand(sql, connection))
                    using (SqliteDataReader reader = command.ExecuteReader())
                    {
                        bool results = false;
                        do
                        {
                            if (reader.FieldCount == 0)
                                continue;
                            results = true;
                            reply.Done(0x11, ResultSet(reader, reply));
                        }
                        while (reader.NextResult());
                        reply.Done(results ? 0 : 0x10, results ? 0 : Math.Max(reader.RecordsAffected, 0));
                    }
                }
            }
            catch (Exception e)
            {
                reply.Error(e.Message);
                reply.Done(0x02, 0);
            }
        }

        // The catalog's database, created and seeded from its SQL file at first use.
        static SqliteConnection Catalog(string name)
        {
            lock (catalogs)
            {
                SqliteConnection connection;
                if (!catalogs.TryGetValue(name, out connection))
                {
                    string data = Environment.GetEnvironmentVariable("SQL_DATA") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "data");
                    string seed = Path.Combine(data, name + ".sql");
                    if (!File.Exists(seed))
                        throw new InvalidOperationException("Cannot open database \"" + name + "\" requested by the login.");
                    connection = new SqliteConnection("Data Source=:memory:");
                    connection.Open();
                    using (var command = new SqliteCommand(File.ReadAllText(seed), connection))
                        command.ExecuteNonQuery();
                    catalogs[name] = connection;
                }
                return connection;
            }
        }

        // COLMETADATA and the rows: integers as bigint, reals as float, blobs as varbinary and
        // everything else as nvarchar.
        static long ResultSet(IDataReader reader, TdsWriter reply)
        {
            var kinds = new char[reader.FieldCount];
            var metadata = new TdsWriter();
            metadata.UInt16(reader.FieldCount);
            for (int i = 0; i < reader.FieldCount; i++)
            {
                Type type = reader.GetFieldType(i);
                kinds[i] = type == typeof(long) || type == typeof(int) || type == typeof(bool) ? 'i' : type == typeof(double) ? 'f' : type == typeof(byte[]) ? 'b' : 's';
                // A column declared INT (not BIGINT) goes as a 4-byte int.
                if (kinds[i] == 'i' && Regex.IsMatch(reader.GetDataTypeName(i) ?? "", @"^INT(EGER)?$", RegexOptions.IgnoreCase))
                    kinds[i] = '4';
                metadata.Bytes(new byte[] { 0, 0, 0, 0, 0x01, 0x00 });
                if (kinds[i] == '4')
                    metadata.Bytes(new byte[] { 0x26, 4 });
                else if (kinds[i] == 'i')
                    metadata.Bytes(new byte[] { 0x26, 8 });
                else if (kinds[i] == 'f')
                    metadata.Bytes(new byte[] { 0x6D, 8 });
                else if (kinds[i] == 'b')
                    metadata.Bytes(new byte[] { 0xA5, 0x40, 0x1F });
                else
                    metadata.Bytes(new byte[] { 0xE7, 0x40, 0x1F, 0x09, 0x04, 0xD0, 0x00, 0x34 });
                metadata.BVarChar(reader.GetName(i));
            }
            reply.Byte(0x81);
            reply.Bytes(metadata.ToArray());
            long rows = 0;
            while (reader.Read())
            {
                rows++;
                reply.Byte(0xD1);
                for (int i = 0; i < kinds.Length; i++)
                {
                    object value = reader.GetValue(i);
                    if (value is DBNull)
                    {
                        if (kinds[i] == 'i' || kinds[i] == '4' || kinds[i] == 'f')
                            reply.Byte(0);
                        else
                            reply.UInt16(0xFFFF);
                    }
                    else if (kinds[i] == '4')
                    {
                        reply.Byte(4);
                        reply.Bytes(BitConverter.GetBytes(Convert.ToInt32(value)));
                    }
                    else if (kinds[i] == 'i')
                    {
                        reply.Byte(8);
                        reply.Bytes(BitConverter.GetBytes(Convert.ToInt64(value)));
                    }
                    else if (kinds[i] == 'f')
                    {
                        reply.Byte(8);
                        reply.Bytes(BitConverter.GetBytes(Convert.ToDouble(value)));
                    }
                    else
                    {
                        byte[] bytes = kinds[i] == 'b' ? (byte[])value : Encoding.Unicode.GetBytes(Convert.ToString(value));
                        reply.UInt16(bytes.Length);
                        reply.Bytes(bytes);
                    }
                }
            }
            return rows;
        }
    }

    // A TDS message being written, sent as packets of at most 4096 bytes.
    class TdsWriter
    {
        readonly MemoryStream buffer = new MemoryStream();

        public void Byte(byte value) { buffer.WriteByte(value); }

        public void Bytes(byte[] value) { buffer.Write(value, 0, value.Length); }

        public void UInt16(int value) { Bytes(BitConverter.GetBytes((ushort)value)); }

        public void UInt16BigEndian(int value) { Byte((byte)(value >> 8)); Byte((byte)value); }

        public void BVarChar(string value)
        {
            Byte((byte)value.Length);
            Bytes(Encoding.Unicode.GetBytes(value));
        }

        public byte[] ToArray() { return buffer.ToArray(); }

        public void Token(byte token, TdsWriter body)
        {
            Byte(token);
            UInt16((int)body.buffer.Length);
            Bytes(body.ToArray());
        }

        // A new value (with its length counted in characters when it is text) and an empty old one.
        public void EnvChange(byte type, byte[] value, bool text)
        {
            var body = new TdsWriter();
            body.Byte(type);
            body.Byte((byte)(text ? value.Length / 2 : value.Length));
            body.Bytes(value);
            body.Byte(0);
            Token(0xE3, body);
        }

        public void Error(string message)
        {
            var body = new TdsWriter();
            body.Bytes(BitConverter.GetBytes(50000));
            body.Byte(1);
            body.Byte(16);
            body.UInt16(message.Length);
            body.Bytes(Encoding.Unicode.GetBytes(message));
            body.BVarChar("SqlServer");
            body.BVarChar("");
            body.Bytes(BitConverter.GetBytes(1));
            Token(0xAA, body);
        }

        public void Done(int status, long rows)
        {
            Byte(0xFD);
            UInt16(status);
            UInt16(0xC1);
            Bytes(BitConverter.GetBytes(rows));
        }

        public void Send(Stream stream, byte type)
        {
            byte[] data = ToArray();
            int offset = 0;
            byte packet = 1;
            do
            {
                int size = Math.Min(4096 - 8, data.Length - offset);
                bool last = offset + size == data.Length;
                int length = size + 8;
                stream.Write(new byte[] { type, (byte)(last ? 1 : 0), (byte)(length >> 8), (byte)length, 0, 0, packet++, 0 }, 0, 8);
                stream.Write(data, offset, size);
                offset += size;
            }
            while (offset < data.Length);
            stream.Flush();
        }
    }
}
