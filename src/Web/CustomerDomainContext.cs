namespace EditingWithRowDetails.Web {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.ServiceModel.Web;


    // Domain context for the Silverlight client
    public sealed class CustomerDomainContext : DomainContext {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerDomainContext"/> class.
        /// </summary>
        public CustomerDomainContext() : 
                this(new WebDomainClient<CustomerDomainContext.ICustomerDomainServiceContract>(new Uri("EditingWithRowDetails-Web-CustomerDomainService.svc", UriKind.Relative))) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerDomainContext"/> class with the specified service URI.
        /// </summary>
        /// <param name="serviceUri">URI of the <see cref="DomainService"/>.</param>
        public CustomerDomainContext(Uri serviceUri) : 
                this(new WebDomainClient<CustomerDomainContext.ICustomerDomainServiceContract>(serviceUri)) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomerDomainContext"/> class with the specified <see cref="DomainClient"/> instance representing the <see cref="DomainService"/>.
        /// </summary>
        /// <param name="domainClient"><see cref="DomainClient"/> instance.</param>
        public CustomerDomainContext(DomainClient domainClient) : 
                base(domainClient) {
        }

        #region Customers

        /// <summary>
        /// Gets the collection of <see cref="Customer"/> entities tracked by the context,
        /// whose results exclude those items that have been marked for deletion.
        /// </summary>
        /// <seealso cref="Customer"/>
        public EntitySet<Customer> Customers {
            get {
                // Returns the set registered in CustomerDomainContextEntityContainer; a type not
                // registered there has no set.
                return base.EntityContainer.GetEntitySet<Customer>();
            }
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{Customer}"/> based on the "GetCustomers"
        /// method in the associated <see cref="DomainService"/>.
        /// </summary>
        /// <returns>
        /// A new <see cref="EntityQuery{Customer}"/> instance.
        /// </returns>
        public EntityQuery<Customer> GetCustomersQuery() {
            // ValidateMethod checks the call before the query is built; null means the query takes
            // no parameters.
            this.ValidateMethod("GetCustomersQuery", null);
            // The query is named GetCustomers, matching BeginGetCustomers in the service contract;
            // it takes no parameters, has no side effects and is composable, so clients can add
            // filtering, sorting or paging before it is sent.
            return base.CreateQuery<Customer>("GetCustomers", null, false, true);
        }
        #endregion

        #region Order_Details

        /// <summary>
        /// Gets the collection of <see cref="Order_Detail"/> entities tracked by the context,
        /// whose results exclude those items that have been marked for deletion.
        /// </summary>
        /// <seealso cref="Order_Detail"/>
        public EntitySet<Order_Detail> Order_Details {
            get {
                return base.EntityContainer.GetEntitySet<Order_Detail>();
            }
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{Order_Detail}"/> based on the "GetOrder_Details"
        /// method in the associated <see cref="DomainService"/>.
        /// </summary>
        /// <returns>
        /// A new <see cref="EntityQuery{Order_Detail}"/> instance.
        /// </returns>
        public EntityQuery<Order_Detail> GetOrder_DetailsQuery() {
            this.ValidateMethod("GetOrder_DetailsQuery", null);
            // Same pattern as GetCustomersQuery: the name must match GetOrder_Details on the
            // server.
            return base.CreateQuery<Order_Detail>("GetOrder_Details", null, false, true);
        }
        #endregion

        #region Orders

        /// <summary>
        /// Gets the collection of <see cref="Order"/> entities tracked by the context,
        /// whose results exclude those items that have been marked for deletion.
        /// </summary>
        /// <seealso cref="Order"/>
        public EntitySet<Order> Orders {
            get {
                return base.EntityContainer.GetEntitySet<Order>();
            }
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{Order}"/> based on the "GetOrders"
        /// method in the associated <see cref="DomainService"/>.
        /// </summary>
        /// <returns>
        /// A new <see cref="EntityQuery{Order}"/> instance.
        /// </returns>
        public EntityQuery<Order> GetOrdersQuery() {
            this.ValidateMethod("GetOrdersQuery", null);
            // This is the query the page's data source names as GetOrdersQuery; renaming this
            // method breaks that binding.
            return base.CreateQuery<Order>("GetOrders", null, false, true);
        }
        #endregion

        #region Products

        /// <summary>
        /// Gets the collection of <see cref="Product"/> entities tracked by the context,
        /// whose results exclude those items that have been marked for deletion.
        /// </summary>
        /// <seealso cref="Product"/>
        public EntitySet<Product> Products {
            get {
                return base.EntityContainer.GetEntitySet<Product>();
            }
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{Product}"/> based on the "GetProducts"
        /// method in the associated <see cref="DomainService"/>.
        /// </summary>
        /// <returns>
        /// A new <see cref="EntityQuery{Product}"/> instance.
        /// </returns>
        public EntityQuery<Product> GetProductsQuery() {
            this.ValidateMethod("GetProductsQuery", null);
            // Same pattern as GetCustomersQuery: the name must match GetProducts on the server.
            return base.CreateQuery<Product>("GetProducts", null, false, true);
        }
        #endregion

        /// <summary>
        /// Creates an <see cref="EntityContainer"/> that provides entity-type-specific access
        /// to the <see cref="Entity"/> types exposed by the operations of the <see cref="DomainService"/>.
        /// </summary>
        /// <returns>An <see cref="EntityContainer"/> instance.</returns>
        protected override EntityContainer CreateEntityContainer() {
            // Called by the base DomainContext to build the container holding every entity set
            // this context tracks.
            return new CustomerDomainContextEntityContainer();
        }

        /// <summary>
        /// Provides access to the <see cref="Entity"/> types exposed by the operations of the associated <see cref="DomainService"/>.
        /// </summary>
        internal sealed class CustomerDomainContextEntityContainer : EntityContainer {

            /// <summary>
            /// Initializes a new instance of the <see cref="CustomerDomainContextEntityContainer"/> class.
            /// </summary>
            public CustomerDomainContextEntityContainer() {
                // EntitySetOperations.All allows adding, editing and removing entities of each
                // type on the client; a narrower value would make those changes throw before any
                // submit.
                this.CreateEntitySet<Customer>(EntitySetOperations.All);
                // Orders need their own set so that EntityRef and EntityCollection links between
                // customers and orders can resolve against tracked entities.
                this.CreateEntitySet<Order>(EntitySetOperations.All);
                this.CreateEntitySet<Order_Detail>(EntitySetOperations.All);
                this.CreateEntitySet<Product>(EntitySetOperations.All);
            }
        }

        #region ICustomerDomainServiceContract

        /// <summary>
        /// Defines the operations implemented by the associated <see cref="DomainService"/>.
        /// </summary>
        [ServiceContract]
        public interface ICustomerDomainServiceContract {
            
            /// <summary>
            /// Begins an asynchronous invocation of the "GetCustomers" method of the domain service.
            /// </summary>
            /// <param name="callback">The callback to invoke when the method completes.</param>
            /// <param name="asyncState">An optional user-supplied state object to pass to the callback.</param>
            /// <returns>An <see cref="IAsyncResult"/> instance used to track the progress of the asynchronous operation.</returns>
            [WebGet]
            [OperationContract(AsyncPattern = true, Action="http://tempuri.org/CustomerDomainService/GetCustomers", ReplyAction="http://tempuri.org/CustomerDomainService/GetCustomersResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/CustomerDomainService/GetCustomersDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            IAsyncResult BeginGetCustomers(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous invocation of the "GetCustomers" method of the domain service.
            /// </summary>
            /// <param name="result">An <see cref="IAsyncResult"/> instance that was returned from the [Begin]GetCustomers call.</param>
            /// <returns>The output parameters of the GetCustomers method.</returns>
            QueryResult<Customer> EndGetCustomers(IAsyncResult result);
            
            /// <summary>
            /// Begins an asynchronous invocation of the "GetOrder_Details" method of the domain service.
            /// </summary>
            /// <param name="callback">The callback to invoke when the method completes.</param>
            /// <param name="asyncState">An optional user-supplied state object to pass to the callback.</param>
            /// <returns>An <see cref="IAsyncResult"/> instance used to track the progress of the asynchronous operation.</returns>
            [WebGet]
            [OperationContract(AsyncPattern = true, Action="http://tempuri.org/CustomerDomainService/GetOrder_Details", ReplyAction="http://tempuri.org/CustomerDomainService/GetOrder_DetailsResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/CustomerDomainService/GetOrder_DetailsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            IAsyncResult BeginGetOrder_Details(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous invocation of the "GetOrder_Details" method of the domain service.
            /// </summary>
            /// <param name="result">An <see cref="IAsyncResult"/> instance that was returned from the [Begin]GetOrder_Details call.</param>
            /// <returns>The output parameters of the GetOrder_Details method.</returns>
            QueryResult<Order_Detail> EndGetOrder_Details(IAsyncResult result);
            
            /// <summary>
            /// Begins an asynchronous invocation of the "GetOrders" method of the domain service.
            /// </summary>
            /// <param name="callback">The callback to invoke when the method completes.</param>
            /// <param name="asyncState">An optional user-supplied state object to pass to the callback.</param>
            /// <returns>An <see cref="IAsyncResult"/> instance used to track the progress of the asynchronous operation.</returns>
            [WebGet]
            [OperationContract(AsyncPattern = true, Action="http://tempuri.org/CustomerDomainService/GetOrders", ReplyAction="http://tempuri.org/CustomerDomainService/GetOrdersResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/CustomerDomainService/GetOrdersDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            IAsyncResult BeginGetOrders(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous invocation of the "GetOrders" method of the domain service.
            /// </summary>
            /// <param name="result">An <see cref="IAsyncResult"/> instance that was returned from the [Begin]GetOrders call.</param>
            /// <returns>The output parameters of the GetOrders method.</returns>
            QueryResult<Order> EndGetOrders(IAsyncResult result);
            
            /// <summary>
            /// Begins an asynchronous invocation of the "GetProducts" method of the domain service.
            /// </summary>
            /// <param name="callback">The callback to invoke when the method completes.</param>
            /// <param name="asyncState">An optional user-supplied state object to pass to the callback.</param>
            /// <returns>An <see cref="IAsyncResult"/> instance used to track the progress of the asynchronous operation.</returns>
            [WebGet]
            [OperationContract(AsyncPattern = true, Action="http://tempuri.org/CustomerDomainService/GetProducts", ReplyAction="http://tempuri.org/CustomerDomainService/GetProductsResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/CustomerDomainService/GetProductsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            IAsyncResult BeginGetProducts(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous invocation of the "GetProducts" method of the domain service.
            /// </summary>
            /// <param name="result">An <see cref="IAsyncResult"/> instance that was returned from the [Begin]GetProducts call.</param>
            /// <returns>The output parameters of the GetProducts method.</returns>
            QueryResult<Product> EndGetProducts(IAsyncResult result);
            
            /// <summary>
            /// Begins an asynchronous invocation of the "SubmitChanges" method of the domain service.
            /// </summary>
            /// <param name="changeSet">A list of ChangeSetEntry to be invoked on the server.</param>
            /// <param name="callback">The callback to invoke when the method completes.</param>
            /// <param name="asyncState">An optional user-supplied state object to pass to the callback.</param>
            /// <returns>An <see cref="IAsyncResult"/> instance used to track the progress of the asynchronous operation.</returns>
            [OperationContract(AsyncPattern = true, Action="http://tempuri.org/CustomerDomainService/SubmitChanges", ReplyAction="http://tempuri.org/CustomerDomainService/SubmitChangesResponse")]
            [FaultContract(typeof(DomainServiceFault), Action="http://tempuri.org/CustomerDomainService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            IAsyncResult BeginSubmitChanges(IEnumerable<ChangeSetEntry> changeSet, AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous invocation of the "SubmitChanges" method of the domain service.
            /// </summary>
            /// <param name="result">An <see cref="IAsyncResult"/> instance that was returned from the [Begin]SubmitChanges call.</param>
            /// <returns>A collection of ChangeSetEntry representing the processed change set.</returns>
            IEnumerable<ChangeSetEntry> EndSubmitChanges(IAsyncResult result);
        }
        #endregion
    }
}
