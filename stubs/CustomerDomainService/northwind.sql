-- Seed of the stand-in domain service: one table per query, one column per data member.
CREATE TABLE Customers (
    CustomerID TEXT PRIMARY KEY, CompanyName TEXT NOT NULL, ContactName TEXT, ContactTitle TEXT,
    Address TEXT, City TEXT, Region TEXT, PostalCode TEXT, Country TEXT, Phone TEXT, Fax TEXT);
CREATE TABLE Orders (
    OrderID INTEGER PRIMARY KEY, CustomerID TEXT REFERENCES Customers, EmployeeID INTEGER,
    OrderDate TEXT, RequiredDate TEXT, ShippedDate TEXT, ShipVia INTEGER, Freight NUMERIC,
    ShipName TEXT, ShipAddress TEXT, ShipCity TEXT, ShipRegion TEXT, ShipPostalCode TEXT, ShipCountry TEXT);
CREATE TABLE Products (ProductID INTEGER PRIMARY KEY);
CREATE TABLE Order_Details (
    OrderID INTEGER REFERENCES Orders, ProductID INTEGER REFERENCES Products,
    PRIMARY KEY (OrderID, ProductID));

INSERT INTO Customers VALUES
    ('ALFKI', 'Alfreds Futterkiste', 'Maria Anders', 'Sales Representative', 'Obere Str. 57', 'Berlin', NULL, '12209', 'Germany', '030-0074321', '030-0076545'),
    ('BONAP', 'Bon app''', 'Laurence Lebihan', 'Owner', '12, rue des Bouchers', 'Marseille', NULL, '13008', 'France', '91.24.45.40', '91.24.45.41'),
    ('VINET', 'Vins et alcools Chevalier', 'Paul Henriot', 'Accounting Manager', '59 rue de l''Abbaye', 'Reims', NULL, '51100', 'France', '26.47.15.10', '26.47.15.11');

INSERT INTO Orders VALUES
    (10248, 'VINET', 5, '1996-07-04', '1996-08-01', '1996-07-16', 3, 32.38, 'Vins et alcools Chevalier', '59 rue de l''Abbaye', 'Reims', NULL, '51100', 'France'),
    (10249, 'ALFKI', 6, '1996-07-05', '1996-08-16', '1996-07-10', 1, 11.61, 'Alfreds Futterkiste', 'Obere Str. 57', 'Berlin', NULL, '12209', 'Germany'),
    (10250, 'ALFKI', 4, '1996-07-08', '1996-08-05', NULL, 2, 65.83, 'Alfreds Futterkiste', 'Obere Str. 57', 'Berlin', NULL, '12209', 'Germany'),
    (10251, 'BONAP', NULL, NULL, NULL, NULL, NULL, NULL, 'Bon app''', NULL, 'Marseille', NULL, NULL, 'France');

INSERT INTO Products VALUES (11), (42), (72);

INSERT INTO Order_Details VALUES (10248, 11), (10248, 42), (10249, 72), (10250, 42);
