-- Seed of the NWind catalog for the SQL Server stand-in: a few rows of Northwind's Customers.
CREATE TABLE Customers (
    CustomerID TEXT PRIMARY KEY,
    CompanyName TEXT NOT NULL,
    ContactName TEXT,
    ContactTitle TEXT,
    City TEXT,
    Country TEXT
);
INSERT INTO Customers VALUES ('ALFKI', 'Alfreds Futterkiste', 'Maria Anders', 'Sales Representative', 'Berlin', 'Germany');
INSERT INTO Customers VALUES ('ANATR', 'Ana Trujillo Emparedados y helados', 'Ana Trujillo', 'Owner', 'México D.F.', 'Mexico');
INSERT INTO Customers VALUES ('AROUT', 'Around the Horn', 'Thomas Hardy', 'Sales Representative', 'London', 'UK');
INSERT INTO Customers VALUES ('BERGS', 'Berglunds snabbköp', 'Christina Berglund', 'Order Administrator', 'Luleå', 'Sweden');
INSERT INTO Customers VALUES ('BLAUS', 'Blauer See Delikatessen', 'Hanna Moos', 'Sales Representative', 'Mannheim', 'Germany');
