// Stands in for the domain service at EditingWithRowDetails-Web-CustomerDomainService.svc, whose
// server project, RIA server and SQL Server database can't be had here. It answers GetCustomers,
// GetOrders, GetOrder_Details and GetProducts with every row of their table, read from a SQLite
// database seeded from a SQL file; any other path gets 404.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel.DomainServices.Client;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace EditingWithRowDetails.Web
{
    public sealed class CustomerDomainService : IDisposable
    {
        private const string ServicePath = "/EditingWithRowDetails-Web-CustomerDomainService.svc";

        private readonly HttpListener _listener = new HttpListener();
        private readonly SqliteConnection _database = new SqliteConnection("Data Source=:memory:");
        private readonly Dictionary<string, Func<object>> _queries;

        // Listens on http://{host}:{port}; seedFile defaults to the northwind.sql beside the program.
        public CustomerDomainService(string host, int port, string seedFile = null)
        {
            this._database.Open();
            using (SqliteCommand seed = this._database.CreateCommand())
            {
                seed.CommandText = File.ReadAllText(seedFile ?? Path.Combine(AppContext.BaseDirectory, "northwind.sql"));
                seed.ExecuteNonQuery();
            }
            this._queries = new Dictionary<string, Func<object>>
            {
                ["GetCustomers"] = () => this.ReadAll<Customer>("Customers"),
                ["GetOrders"] = () => this.ReadAll<Order>("Orders"),
                ["GetOrder_Details"] = () => this.ReadAll<Order_Detail>("Order_Details"),
                ["GetProducts"] = () => this.ReadAll<Product>("Products"),
            };
            this.ServiceUri = new Uri($"http://{host}:{port}{ServicePath}");
            this._listener.Prefixes.Add($"http://{host}:{port}/");
            this._listener.Start();
            new Thread(this.Serve) { IsBackground = true }.Start();
        }

        public Uri ServiceUri { get; }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            this._listener.Close();
            this._database.Dispose();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = this._listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
                {
                    return;
                }
                this.Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            using HttpListenerResponse response = context.Response;
            string path = context.Request.Url.AbsolutePath;
            if (!path.StartsWith(ServicePath + "/", StringComparison.Ordinal)
                || !this._queries.TryGetValue(path.Substring(ServicePath.Length + 1), out Func<object> query))
            {
                response.StatusCode = 404;
                return;
            }
            object result;
            try
            {
                result = query();
            }
            catch (Exception)
            {
                response.StatusCode = 500;
                return;
            }
            new DataContractSerializer(result.GetType()).WriteObject(response.OutputStream, result);
        }

        // Each column is set on the entity's data member of the same name; NULL leaves it unset.
        private QueryResult<T> ReadAll<T>(string table) where T : Entity, new()
        {
            var entities = new List<T>();
            using SqliteCommand command = this._database.CreateCommand();
            command.CommandText = "SELECT * FROM " + table;
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                var entity = new T();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    if (!reader.IsDBNull(i))
                    {
                        PropertyInfo member = typeof(T).GetProperty(reader.GetName(i));
                        Type type = Nullable.GetUnderlyingType(member.PropertyType) ?? member.PropertyType;
                        member.SetValue(entity, Convert.ChangeType(reader.GetValue(i), type, CultureInfo.InvariantCulture));
                    }
                }
                entities.Add(entity);
            }
            return new QueryResult<T> { RootResults = entities };
        }
    }
}
