/*
 * A client-side entity for one order, linked upward to a Customer through an EntityRef and
 * downward to its Order_Detail rows through an EntityCollection, both created lazily on first
 * read. Scalar setters share one pattern: skip unchanged values, raise a changing notice,
 * validate, store, raise a changed notice; OrderID, the key, only validates, stores and raises
 * PropertyChanged. The Customer setter keeps both sides of the association in step: it leaves the
 * old customer's Orders, copies the new customer's key into CustomerID and joins the new
 * customer's Orders. FilterCustomer and FilterOrder_Details match related entities by CustomerID
 * and OrderID, and GetIdentity returns OrderID.
 */
namespace EditingWithRowDetails.Web {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Order' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/EditingWithRowDetails.Web")]
    public sealed class Order : Entity {

        /// <summary>
        /// Null until Customer is first read; the getter creates it, which is why the setter reads
        /// Customer before touching this field.
        /// </summary>
        private EntityRef<Customer> _customer;

        private string _customerID;

        private Nullable<int> _employeeID;

        private Nullable<decimal> _freight;

        /// <summary>
        /// Null until Order_Details is first read, then reused.
        /// </summary>
        private EntityCollection<Order_Detail> _order_Details;

        private Nullable<DateTime> _orderDate;

        /// <summary>
        /// Key field; as an int it is 0 until set, and GetIdentity returns it boxed.
        /// </summary>
        private int _orderID;

        private Nullable<DateTime> _requiredDate;

        private string _shipAddress;

        private string _shipCity;

        private string _shipCountry;

        private string _shipName;

        private Nullable<DateTime> _shippedDate;

        private string _shipPostalCode;

        private string _shipRegion;

        private Nullable<int> _shipVia;

        /// <summary>
        /// Initializes a new instance of the <see cref="Order"/> class.
        /// </summary>
        public Order() {
        }

        /// <summary>
        /// Gets or sets the associated <see cref="Customer"/> entity.
        /// </summary>
        [Association("Customer_Order", "CustomerID", "CustomerID", IsForeignKey=true)]
        [XmlIgnore]
        public Customer Customer {
            get {
                // Built on first access with FilterCustomer, which selects the customer whose
                // CustomerID equals this order's CustomerID.
                if ((this._customer == null)) {
                    this._customer = new EntityRef<Customer>(this, "Customer", this.FilterCustomer);
                }
                return this._customer.Entity;
            }
            set {
                // Reading through the getter rather than the field guarantees _customer exists
                // before it is assigned below, even on the very first call.
                Customer previous = this.Customer;
                // Reference comparison: assigning the same Customer instance again does nothing,
                // which also ends the nested calls made by the collection callbacks.
                if ((previous != value)) {
                    this.ValidateProperty("Customer", value);
                    if ((previous != null)) {
                        // The reference is cleared before removing this order from the old
                        // customer's collection, so when that removal runs DetachOrders and sets
                        // Customer to null again, the nested call finds no current customer and
                        // returns without work.
                        this._customer.Entity = null;
                        previous.Orders.Remove(this);
                    }
                    if ((value != null)) {
                        // The foreign key follows the new customer: assigning a customer keyed
                        // "AB123" sets CustomerID to "AB123" through its own setter, which raises
                        // the data-member notices.
                        this.CustomerID = value.CustomerID;
                    }
                    else {
                        // With no customer the foreign key is cleared too, so FilterCustomer and
                        // the customer's FilterOrders no longer match this order.
                        this.CustomerID = null;
                    }
                    // Assigned before the Add below, so when Add runs AttachOrders and sets
                    // Customer to this same value, the nested setter sees no change.
                    this._customer.Entity = value;
                    if ((value != null)) {
                        value.Orders.Add(this);
                    }
                    // Only PropertyChanged is raised for the navigation property; the CustomerID
                    // setter has already raised the data-member notices for the key.
                    this.RaisePropertyChanged("Customer");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'CustomerID' value.
        /// </summary>
        [DataMember]
        [RoundtripOriginal]
        [StringLength(5)]
        public string CustomerID {
            get {
                return this._customerID;
            }
            set {
                // This setter touches neither the Customer reference nor any Orders collection;
                // the Customer setter is the path that moves the order between customers.
                if ((this._customerID != value)) {
                    this.RaiseDataMemberChanging("CustomerID");
                    this.ValidateProperty("CustomerID", value);
                    this._customerID = value;
                    this.RaiseDataMemberChanged("CustomerID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'EmployeeID' value.
        /// </summary>
        [DataMember]
        public Nullable<int> EmployeeID {
            get {
                return this._employeeID;
            }
            set {
                // Nullable comparison is lifted: null to 0 counts as a change and raises both
                // notices, while 0 to 0 or null to null does not.
                if ((this._employeeID != value)) {
                    this.RaiseDataMemberChanging("EmployeeID");
                    this.ValidateProperty("EmployeeID", value);
                    this._employeeID = value;
                    this.RaiseDataMemberChanged("EmployeeID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Freight' value.
        /// </summary>
        [DataMember]
        public Nullable<decimal> Freight {
            get {
                return this._freight;
            }
            set {
                // Decimal equality ignores trailing zeros, so replacing 2.5 with 2.50 counts as
                // unchanged and raises no notices.
                if ((this._freight != value)) {
                    this.RaiseDataMemberChanging("Freight");
                    this.ValidateProperty("Freight", value);
                    this._freight = value;
                    this.RaiseDataMemberChanged("Freight");
                }
            }
        }

        /// <summary>
        /// Gets the collection of associated <see cref="Order_Detail"/> entity instances.
        /// </summary>
        [Association("Order_Order_Detail", "OrderID", "OrderID")]
        [XmlIgnore]
        public EntityCollection<Order_Detail> Order_Details {
            get {
                // Built once on first read; FilterOrder_Details picks detail rows with this
                // OrderID, and the attach and detach callbacks set or clear each row's Order.
                if ((this._order_Details == null)) {
                    this._order_Details = new EntityCollection<Order_Detail>(this, "Order_Details", this.FilterOrder_Details, this.AttachOrder_Details, this.DetachOrder_Details);
                }
                return this._order_Details;
            }
        }

        /// <summary>
        /// Gets or sets the 'OrderDate' value.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> OrderDate {
            get {
                return this._orderDate;
            }
            set {
                // DateTime equality compares ticks only, so a value that differs from the stored
                // one only in its Kind counts as unchanged.
                if ((this._orderDate != value)) {
                    this.RaiseDataMemberChanging("OrderDate");
                    this.ValidateProperty("OrderDate", value);
                    this._orderDate = value;
                    this.RaiseDataMemberChanged("OrderDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'OrderID' value.
        /// </summary>
        [DataMember]
        [Editable(false, AllowInitialValue=true)]
        [Key]
        [RoundtripOriginal]
        public int OrderID {
            get {
                return this._orderID;
            }
            set {
                // The key setter skips the changing notice and raises only PropertyChanged; its
                // attributes mark it as the key and as editable only for its initial value.
                if ((this._orderID != value)) {
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaisePropertyChanged("OrderID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'RequiredDate' value.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> RequiredDate {
            get {
                return this._requiredDate;
            }
            set {
                if ((this._requiredDate != value)) {
                    this.RaiseDataMemberChanging("RequiredDate");
                    this.ValidateProperty("RequiredDate", value);
                    this._requiredDate = value;
                    this.RaiseDataMemberChanged("RequiredDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipAddress' value.
        /// </summary>
        [DataMember]
        [StringLength(60)]
        public string ShipAddress {
            get {
                return this._shipAddress;
            }
            set {
                // As in the other ship fields, validation checks the length limit, 60 characters
                // here, before the value is stored.
                if ((this._shipAddress != value)) {
                    this.RaiseDataMemberChanging("ShipAddress");
                    this.ValidateProperty("ShipAddress", value);
                    this._shipAddress = value;
                    this.RaiseDataMemberChanged("ShipAddress");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipCity' value.
        /// </summary>
        [DataMember]
        [StringLength(15)]
        public string ShipCity {
            get {
                return this._shipCity;
            }
            set {
                if ((this._shipCity != value)) {
                    this.RaiseDataMemberChanging("ShipCity");
                    this.ValidateProperty("ShipCity", value);
                    this._shipCity = value;
                    this.RaiseDataMemberChanged("ShipCity");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipCountry' value.
        /// </summary>
        [DataMember]
        [StringLength(15)]
        public string ShipCountry {
            get {
                return this._shipCountry;
            }
            set {
                if ((this._shipCountry != value)) {
                    this.RaiseDataMemberChanging("ShipCountry");
                    this.ValidateProperty("ShipCountry", value);
                    this._shipCountry = value;
                    this.RaiseDataMemberChanged("ShipCountry");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipName' value.
        /// </summary>
        [DataMember]
        [StringLength(40)]
        public string ShipName {
            get {
                return this._shipName;
            }
            set {
                if ((this._shipName != value)) {
                    this.RaiseDataMemberChanging("ShipName");
                    this.ValidateProperty("ShipName", value);
                    this._shipName = value;
                    this.RaiseDataMemberChanged("ShipName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShippedDate' value.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> ShippedDate {
            get {
                return this._shippedDate;
            }
            set {
                if ((this._shippedDate != value)) {
                    this.RaiseDataMemberChanging("ShippedDate");
                    this.ValidateProperty("ShippedDate", value);
                    this._shippedDate = value;
                    this.RaiseDataMemberChanged("ShippedDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipPostalCode' value.
        /// </summary>
        [DataMember]
        [StringLength(10)]
        public string ShipPostalCode {
            get {
                return this._shipPostalCode;
            }
            set {
                if ((this._shipPostalCode != value)) {
                    this.RaiseDataMemberChanging("ShipPostalCode");
                    this.ValidateProperty("ShipPostalCode", value);
                    this._shipPostalCode = value;
                    this.RaiseDataMemberChanged("ShipPostalCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipRegion' value.
        /// </summary>
        [DataMember]
        [StringLength(15)]
        public string ShipRegion {
            get {
                return this._shipRegion;
            }
            set {
                if ((this._shipRegion != value)) {
                    this.RaiseDataMemberChanging("ShipRegion");
                    this.ValidateProperty("ShipRegion", value);
                    this._shipRegion = value;
                    this.RaiseDataMemberChanged("ShipRegion");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ShipVia' value.
        /// </summary>
        [DataMember]
        public Nullable<int> ShipVia {
            get {
                return this._shipVia;
            }
            set {
                // Same lifted comparison as EmployeeID: null and any number differ.
                if ((this._shipVia != value)) {
                    this.RaiseDataMemberChanging("ShipVia");
                    this.ValidateProperty("ShipVia", value);
                    this._shipVia = value;
                    this.RaiseDataMemberChanged("ShipVia");
                }
            }
        }

        private bool FilterCustomer(Customer entity) {
            // Null matches null here, so an order with no CustomerID is compared against customers
            // whose key is also null.
            return (entity.CustomerID == this.CustomerID);
        }

        private void AttachOrder_Details(Order_Detail entity) {
            // Runs when a detail row is added to Order_Details and points that row's Order back at
            // this order.
            entity.Order = this;
        }

        private void DetachOrder_Details(Order_Detail entity) {
            // Runs when a detail row is removed from Order_Details and clears that row's Order.
            entity.Order = null;
        }

        private bool FilterOrder_Details(Order_Detail entity) {
            // Integer key match: a detail row with OrderID 42 belongs to the order whose OrderID
            // is 42; while this OrderID is still 0, rows whose OrderID is 0 match.
            return (entity.OrderID == this.OrderID);
        }

        /// <summary>
        /// Computes a value from the key fields that uniquely identifies this entity instance.
        /// </summary>
        /// <returns>An object instance that uniquely identifies this entity instance.</returns>
        public override object GetIdentity() {
            // Returns the boxed OrderID, so two Order instances with the same key share one
            // identity, and orders whose key is unset all report 0.
            return this._orderID;
        }
    }
}
