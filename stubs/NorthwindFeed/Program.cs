// Stand-in for the public Northwind OData feed: an HTTP server on 127.0.0.1 (port NORTHWIND_PORT,
// default 8091) that clients reach as their proxy (http_proxy). It answers
// .../Northwind.svc/Customers('<id>')?$select=... in OData's verbose JSON from the Northwind data of
// stubs/data/NWind.sql (SQL_DATA names another folder), and an unknown id with the feed's
// not-found error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

namespace NorthwindFeed
{
    public static class Program
    {
        static SqliteConnection data;

        public static void Main(string[] args)
        {
            string folder = Environment.GetEnvironmentVariable("SQL_DATA") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "stubs", "data");
            data = new SqliteConnection("Data Source=:memory:");
            data.Open();
            using (var seed = new SqliteCommand(File.ReadAllText(Path.Combine(folder, "NWind.sql")), data))
                seed.ExecuteNonQuery();
            int port = int.Parse(Environment.GetEnvironmentVariable("NORTHWIND_PORT") ?? "8091");
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Northwind feed stand-in listening on 127.0.0.1:" + port);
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
                var reader = new StreamReader(stream, Encoding.ASCII);
                string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }
                int status;
                string body = Answer(requestLine.Length > 1 ? Uri.UnescapeDataString(requestLine[1]) : "", out status);
                byte[] content = Encoding.UTF8.GetBytes(body);
                byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") +
                    "\r\nContent-Type: application/json;odata=verbose;charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(content, 0, content.Length);
            }
        }

        /// <summary>
        /// Only these five columns can be selected; the real feed's Customers also have address,
        /// city, region, postal code, phone and fax.
        /// </summary>
        static readonly string[] Columns = { "CustomerID", "CompanyName", "ContactName", "ContactTitle", "Country" };

        static string Answer(string target, out int status)
        {
            // A request without $select matches nothing and gets 404 here, while the real feed
            // returns the whole entity.
            Match request = Regex.Match(target, @"/Northwind\.svc/Customers\('([^']*)'\)\?\$select=([\w,]+)");
            Dictionary<string, object> customer = null;
            if (request.Success)
                lock (data)
                    using (var command = new SqliteCommand("SELECT * FROM Customers WHERE CustomerID = @id", data))
                    {
                        command.Parameters.AddWithValue("@id", request.Groups[1].Value);
                        using (SqliteDataReader row = command.ExecuteReader())
                            if (row.Read())
                                customer = Columns.ToDictionary(c => c, c => row[c]);
                    }
            if (customer == null)
            {
                status = 404;
                return "{\"error\":{\"code\":\"\",\"message\":{\"lang\":\"en-US\",\"value\":\"Resource not found for the segment 'Customers'.\"}}}";
            }
            status = 200;
            // Unknown names are dropped silently; the real feed rejects an unknown property with
            // an error.
            IEnumerable<string> selected = request.Groups[2].Value.Split(',').Where(Columns.Contains);
            // No __metadata object is written, which the real feed's verbose JSON puts in each
            // entity.
            return "{\"d\":{" + string.Join(",", selected.Select(c => "\"" + c + "\":" + Json(customer[c]))) + "}}";
        }

        static string Json(object value)
        {
            if (value is DBNull)
                return "null";
            var text = new StringBuilder("\"");
            foreach (char c in Convert.ToString(value))
                text.Append(c == '"' || c == '\\' ? "\\" + c : c < ' ' ? "\\u" + ((int)c).ToString("x4") : c.ToString());
            return text.Append('"').ToString();
        }
    }
}
