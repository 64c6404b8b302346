-- Seed of the Contacts catalog for the SQL Server stand-in: the contacts app's database.
CREATE TABLE Contacts (
    Id INT PRIMARY KEY,
    FirstName NVARCHAR(100),
    LastName NVARCHAR(100),
    Email NVARCHAR(200)
);
INSERT INTO Contacts VALUES (1, 'Nora', 'Lindqvist', 'nora@contacts.example');
INSERT INTO Contacts VALUES (2, 'Omar', 'Brandt', 'omar@contacts.example');
INSERT INTO Contacts VALUES (3, 'Alice', 'Smith', 'alice@contacts.example');
