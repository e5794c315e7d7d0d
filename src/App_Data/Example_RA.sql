-- Database Example_RA: schema and sample rows, run by SQLite for the SQL Server stand-in (stubs/).
CREATE TABLE Product
(
    ProductID int PRIMARY KEY,
    Name nvarchar(50),
    Price int
);

INSERT INTO Product (ProductID, Name, Price) VALUES
    (1, 'Apple', 30),
    (2, 'Banana', 10),
    (3, 'Cherry', 45),
    (4, 'Apricot', 35),
    (5, 'Mango', 25),
    (6, 'Blueberry', 50),
    (7, 'Almond', 20),
    (8, 'Avocado', 40),
    (9, 'Orange', 15),
    (10, 'Coconut', 60),
    (11, 'Artichoke', 28),
    (12, 'Grape', 22),
    (13, 'Anchovy', 55),
    (14, 'Kiwi', 18);
