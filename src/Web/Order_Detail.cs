namespace EditingWithRowDetails.Web {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Client;
    using System.Xml.Serialization;


    /// <summary>
    /// The 'Order_Detail' entity class.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/EditingWithRowDetails.Web")]
    public sealed class Order_Detail : Entity {

        private EntityRef<Order> _order;

        private int _orderID;

        private int _productID;

        /// <summary>
        /// Initializes a new instance of the <see cref="Order_Detail"/> class.
        /// </summary>
        public Order_Detail() {
        }

        /// <summary>
        /// Gets or sets the associated <see cref="Order"/> entity.
        /// </summary>
        [Association("Order_Order_Detail", "OrderID", "OrderID", IsForeignKey=true)]
        [XmlIgnore]
        public Order Order {
            get {
                if ((this._order == null)) {
                    this._order = new EntityRef<Order>(this, "Order", this.FilterOrder);
                }
                return this._order.Entity;
            }
            set {
                Order previous = this.Order;
                if ((previous != value)) {
                    this.ValidateProperty("Order", value);
                    if ((previous != null)) {
                        this._order.Entity = null;
                        previous.Order_Details.Remove(this);
                    }
                    if ((value != null)) {
                        this.OrderID = value.OrderID;
                    }
                    else {
                        this.OrderID = default(int);
                    }
                    this._order.Entity = value;
                    if ((value != null)) {
                        value.Order_Details.Add(this);
                    }
                    this.RaisePropertyChanged("Order");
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
                if ((this._orderID != value)) {
                    this.ValidateProperty("OrderID", value);
                    this._orderID = value;
                    this.RaisePropertyChanged("OrderID");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ProductID' value.
        /// </summary>
        [DataMember]
        [Editable(false, AllowInitialValue=true)]
        [Key]
        [RoundtripOriginal]
        public int ProductID {
            get {
                return this._productID;
            }
            set {
                if ((this._productID != value)) {
                    this.ValidateProperty("ProductID", value);
                    this._productID = value;
                    this.RaisePropertyChanged("ProductID");
                }
            }
        }

        private bool FilterOrder(Order entity) {
            return (entity.OrderID == this.OrderID);
        }

        /// <summary>
        /// Computes a value from the key fields that uniquely identifies this entity instance.
        /// </summary>
        /// <returns>An object instance that uniquely identifies this entity instance.</returns>
        public override object GetIdentity() {
            return Tuple.Create(this._orderID, this._productID);
        }
    }
}
