/*
 * Unit tests of entities that belong to no context, so their association collections hold only
 * what was added to them. They check that a bad value is refused with no change notice, that a key
 * takes one value and refuses a second, that the Customer–Order and Order–Order_Detail links stay
 * consistent from both ends, and that a new WebContext becomes the current one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using EditingWithRowDetails.Web;
using Xunit;

namespace EditingWithRowDetails.Tests
{
    public class EntityTests
    {
        [Fact]
        public void AnInvalidValueIsRefusedAndAValidOneStoredAndReported()
        {
            var customer = new Customer { City = "Berlin", CompanyName = "Alfreds" };
            var changed = new List<string>();
            customer.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // Both assignments must throw before anything is stored; the asserts that follow check
            // that the old values stayed and that no PropertyChanged was raised.
            Assert.Throws<ValidationException>(() => customer.City = "Much Too Long A City Name");
            Assert.Throws<ValidationException>(() => customer.CompanyName = "");
            Assert.Equal("Berlin", customer.City);
            Assert.Equal("Alfreds", customer.CompanyName);
            Assert.Empty(changed);

            customer.City = "London";
            Assert.Equal("London", customer.City);
            // One accepted change reports exactly one notice, named "City".
            Assert.Equal(new[] { "City" }, changed);
        }

        [Fact]
        public void KeysTakeAFirstValueAndRefuseAChange()
        {
            // The initializers give each key its first value. The later assignments must throw
            // InvalidOperationException, which Entity.ValidateProperty raises for a non-editable
            // member that has already taken its initial value.
            var customer = new Customer { CustomerID = "ALFKI" };
            var order = new Order { OrderID = 10248 };

            Assert.Throws<InvalidOperationException>(() => customer.CustomerID = "BONAP");
            Assert.Throws<InvalidOperationException>(() => order.OrderID = 10249);
            Assert.Equal("ALFKI", customer.CustomerID);
            Assert.Equal(10248, order.OrderID);
        }

        [Fact]
        public void OrdersFollowTheirCustomer()
        {
            var first = new Customer { CustomerID = "ALFKI" };
            var second = new Customer { CustomerID = "BONAP" };
            var order = new Order();

            // Adding through the customer's collection must also set order.Customer and copy the
            // customer's ID into order.CustomerID.
            first.Orders.Add(order);
            Assert.Same(first, order.Customer);
            Assert.Equal("ALFKI", order.CustomerID);

            // Reassigning moves the order: it leaves first.Orders, joins second.Orders, and
            // CustomerID follows the new customer. Setting null then clears both the collection
            // entry and CustomerID.
            order.Customer = second;
            Assert.Empty(first.Orders);
            Assert.Equal(new[] { order }, second.Orders);
            Assert.Equal("BONAP", order.CustomerID);

            order.Customer = null;
            Assert.Empty(second.Orders);
            Assert.Null(order.CustomerID);
        }

        [Fact]
        public void AnAddedDetailTakesItsOrder()
        {
            var order = new Order { OrderID = 10248 };
            var detail = new Order_Detail { ProductID = 11 };

            // The add must set detail.Order and copy 10248 into detail.OrderID. That is detail's
            // first OrderID, so Editable(false, AllowInitialValue = true) lets it through; a
            // second OrderID would throw.
            order.Order_Details.Add(detail);

            Assert.Same(order, detail.Order);
            Assert.Equal(10248, detail.OrderID);
            Assert.Equal(new[] { detail }, order.Order_Details);
        }

        [Fact]
        public void TheRegisteredWebContextIsCurrent()
        {
            // WebContextBase keeps the last constructed context in a static field, so any other
            // WebContext created in the same run replaces it as Current.
            var context = new WebContext();

            Assert.Same(context, WebContext.Current);
        }
    }
}
