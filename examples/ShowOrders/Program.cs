// Does the page's part against the stand-in domain service: loads GetOrdersQuery through
// CustomerDomainContext and prints each order's columns, as the grid shows them.
// Usage: dotnet run --project examples/ShowOrders [-- seed.sql]
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using EditingWithRowDetails.Web;

using var service = new CustomerDomainService("127.0.0.1", CustomerDomainService.FreePort(), args.FirstOrDefault());
var context = new CustomerDomainContext(service.ServiceUri);
PropertyInfo[] columns = typeof(Order).GetProperties().Where(p => p.IsDefined(typeof(DataMemberAttribute))).ToArray();

Console.WriteLine(string.Join(" | ", columns.Select(c => c.Name)));
foreach (Order order in context.Load(context.GetOrdersQuery()))
{
    Console.WriteLine(string.Join(" | ", columns.Select(c => c.GetValue(order))));
}
