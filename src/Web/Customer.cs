/*
 * A client-side entity that holds one customer's data fields and its orders, tracked through the
 * base Entity class. Each data-member setter does nothing when the value is unchanged; otherwise
 * it raises a changing notice, validates against the property's attributes, stores the value and
 * raises a changed notice. The Orders collection is created on first read and wired to three
 * private callbacks: FilterOrders picks orders whose CustomerID matches this entity's key, while
 * AttachOrders and DetachOrders set or clear each order's Customer reference. GetIdentity returns
 * that same key, so CustomerID serves both as the entity's identity and as the join value for the
 * association.
 */
namespace EditingWithRowDetails.Web {
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Customer' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/EditingWithRowDetails.Web")]
    public sealed class Customer : Entity {

        private string _address;

        private string _city;

        private string _companyName;

        private string _contactName;

        private string _contactTitle;

        private string _country;

        /// <summary>
        /// Backing store for the key; GetIdentity returns it directly, so an entity whose ID has
        /// not been set has a null identity.
        /// </summary>
        private string _customerID;

        private string _fax;

        /// <summary>
        /// Null until Orders is first read; the getter then creates it once and returns the same
        /// instance afterwards.
        /// </summary>
        private EntityCollection<Order> _orders;

        private string _phone;

        private string _postalCode;

        private string _region;

        /// <summary>
        /// Initializes a new instance of the <see cref="Customer"/> class.
        /// </summary>
        public Customer() {
        }

        /// <summary>
        /// Gets or sets the 'Address' value.
        /// </summary>
        [DataMember]
        [StringLength(60)]
        public string Address {
            get {
                return this._address;
            }
            set {
                // String equality decides whether anything happens, so assigning equal text, or
                // null over null, raises no notices and skips validation.
                if ((this._address != value)) {
                    // The changing notice precedes validation and the store, and the changed
                    // notice follows the store; every data-member setter in this class except
                    // CustomerID repeats this order.
                    this.RaiseDataMemberChanging("Address");
                    // Validation runs against this property's attributes, here a maximum length of
                    // 60 characters, before the field is changed.
                    this.ValidateProperty("Address", value);
                    this._address = value;
                    this.RaiseDataMemberChanged("Address");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'City' value.
        /// </summary>
        [DataMember]
        [StringLength(15)]
        public string City {
            get {
                return this._city;
            }
            set {
                if ((this._city != value)) {
                    this.RaiseDataMemberChanging("City");
                    this.ValidateProperty("City", value);
                    this._city = value;
                    this.RaiseDataMemberChanged("City");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'CompanyName' value.
        /// </summary>
        [DataMember]
        [Required]
        [StringLength(40)]
        public string CompanyName {
            get {
                return this._companyName;
            }
            set {
                if ((this._companyName != value)) {
                    this.RaiseDataMemberChanging("CompanyName");
                    // CompanyName also carries Required, which in this class only it and
                    // CustomerID have.
                    this.ValidateProperty("CompanyName", value);
                    this._companyName = value;
                    this.RaiseDataMemberChanged("CompanyName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ContactName' value.
        /// </summary>
        [DataMember]
        [StringLength(30)]
        public string ContactName {
            get {
                return this._contactName;
            }
            set {
                if ((this._contactName != value)) {
                    this.RaiseDataMemberChanging("ContactName");
                    this.ValidateProperty("ContactName", value);
                    this._contactName = value;
                    this.RaiseDataMemberChanged("ContactName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ContactTitle' value.
        /// </summary>
        [DataMember]
        [StringLength(30)]
        public string ContactTitle {
            get {
                return this._contactTitle;
            }
            set {
                if ((this._contactTitle != value)) {
                    this.RaiseDataMemberChanging("ContactTitle");
                    this.ValidateProperty("ContactTitle", value);
                    this._contactTitle = value;
                    this.RaiseDataMemberChanged("ContactTitle");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Country' value.
        /// </summary>
        [DataMember]
        [StringLength(15)]
        public string Country {
            get {
                return this._country;
            }
            set {
                if ((this._country != value)) {
                    this.RaiseDataMemberChanging("Country");
                    this.ValidateProperty("Country", value);
                    this._country = value;
                    this.RaiseDataMemberChanged("Country");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'CustomerID' value.
        /// </summary>
        [DataMember]
        [Editable(false, AllowInitialValue=true)]
        [Key]
        [Required]
        [RoundtripOriginal]
        [StringLength(5)]
        public string CustomerID {
            get {
                return this._customerID;
            }
            set {
                if ((this._customerID != value)) {
                    // Unlike the other data members, this setter raises only PropertyChanged,
                    // without the DataMemberChanging and DataMemberChanged pair; its attributes
                    // mark it as the key, required, at most 5 characters, and editable only as an
                    // initial value.
                    this.ValidateProperty("CustomerID", value);
                    this._customerID = value;
                    this.RaisePropertyChanged("CustomerID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Fax' value.
        /// </summary>
        [DataMember]
        [StringLength(24)]
        public string Fax {
            get {
                return this._fax;
            }
            set {
                if ((this._fax != value)) {
                    this.RaiseDataMemberChanging("Fax");
                    this.ValidateProperty("Fax", value);
                    this._fax = value;
                    this.RaiseDataMemberChanged("Fax");
                }
            }
        }

        /// <summary>
        /// Gets the collection of associated <see cref="Order"/> entity instances.
        /// </summary>
        [Association("Customer_Order", "CustomerID", "CustomerID")]
        [XmlIgnore]
        public EntityCollection<Order> Orders {
            get {
                // Created lazily on first read; the filter decides which tracked orders belong
                // here, and the attach and detach callbacks run when orders are added to or
                // removed from this collection.
                if ((this._orders == null)) {
                    this._orders = new EntityCollection<Order>(this, "Orders", this.FilterOrders, this.AttachOrders, this.DetachOrders);
                }
                return this._orders;
            }
        }

        /// <summary>
        /// Gets or sets the 'Phone' value.
        /// </summary>
        [DataMember]
        [StringLength(24)]
        public string Phone {
            get {
                return this._phone;
            }
            set {
                if ((this._phone != value)) {
                    this.RaiseDataMemberChanging("Phone");
                    this.ValidateProperty("Phone", value);
                    this._phone = value;
                    this.RaiseDataMemberChanged("Phone");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'PostalCode' value.
        /// </summary>
        [DataMember]
        [StringLength(10)]
        public string PostalCode {
            get {
                return this._postalCode;
            }
            set {
                if ((this._postalCode != value)) {
                    this.RaiseDataMemberChanging("PostalCode");
                    this.ValidateProperty("PostalCode", value);
                    this._postalCode = value;
                    this.RaiseDataMemberChanged("PostalCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'Region' value.
        /// </summary>
        [DataMember]
        [StringLength(15)]
        public string Region {
            get {
                return this._region;
            }
            set {
                if ((this._region != value)) {
                    this.RaiseDataMemberChanging("Region");
                    this.ValidateProperty("Region", value);
                    this._region = value;
                    this.RaiseDataMemberChanged("Region");
                }
            }
        }

        private void AttachOrders(Order entity) {
            // Setting the order's Customer runs the Order setter, which copies this entity's
            // CustomerID into the order's CustomerID.
            entity.Customer = this;
        }

        private void DetachOrders(Order entity) {
            // Clearing the order's Customer also sets the order's CustomerID to null through the
            // Order setter.
            entity.Customer = null;
        }

        private bool FilterOrders(Order entity) {
            // String equality on the key: an order with CustomerID "AB123" belongs to the customer
            // whose CustomerID is "AB123", and an order with a null CustomerID matches only a
            // customer whose key is also null.
            return (entity.CustomerID == this.CustomerID);
        }

        /// <summary>
        /// Computes a value from the key fields that uniquely identifies this entity instance.
        /// </summary>
        /// <returns>An object instance that uniquely identifies this entity instance.</returns>
        public override object GetIdentity() {
            // Returns the raw key field, so two Customer instances with the same CustomerID share
            // one identity.
            return this._customerID;
        }
    }
}
