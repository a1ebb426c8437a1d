/*
 * Integration test: starts the in-memory domain service on a free loopback port, loads all four
 * queries into one CustomerDomainContext, then checks row counts, column conversion and
 * association lookup, and that a reload returns the tracked instances.
 */
using System;
using System.Linq;
using EditingWithRowDetails.Web;
using Xunit;

namespace EditingWithRowDetails.Tests
{
    public class LoadTests
    {
        [Fact]
        public void TheQueriesLoadTheSeedIntoOneLinkedContext()
        {
            using var service = new CustomerDomainService("127.0.0.1", CustomerDomainService.FreePort());
            var context = new CustomerDomainContext(service.ServiceUri);

            // Orders load before customers and details, yet the links still resolve, because
            // EntityRef and EntityCollection search the context's sets when they are read, not
            // when the entities load.
            var orders = context.Load(context.GetOrdersQuery()).ToList();
            context.Load(context.GetCustomersQuery());
            context.Load(context.GetOrder_DetailsQuery());
            context.Load(context.GetProductsQuery());

            Assert.Equal(new[] { 10248, 10249, 10250, 10251 }, orders.Select(o => o.OrderID));
            Assert.Equal(3, context.Customers.Count());
            Assert.Equal(4, context.Order_Details.Count());
            Assert.Equal(3, context.Products.Count());
            Order order = orders[0];
            Assert.Equal(32.38m, order.Freight);
            Assert.Equal(new DateTime(1996, 7, 4), order.OrderDate);
            // These nulls mean ReadAll met NULL in those columns and left the nullable properties
            // unset.
            Assert.Null(orders[3].EmployeeID);
            Assert.Null(orders[3].OrderDate);

            Assert.Same(context.Customers.Single(c => c.CustomerID == "VINET"), order.Customer);
            Assert.Equal(new[] { order }, order.Customer.Orders);
            Assert.Equal(2, orders[1].Customer.Orders.Count());
            Assert.Equal(new[] { 11, 42 }, order.Order_Details.Select(d => d.ProductID));

            // A reload yields the same instances: EntitySet.Load finds each identity already
            // tracked, returns that entity and drops the new copy, so Orders still counts 4.
            Assert.Equal(orders, context.Load(context.GetOrdersQuery()));
            Assert.Equal(4, context.Orders.Count());
        }
    }
}
