-- LMS database: the tables and the gp_* stored procedures that Solderel.Lms.Data calls,
-- in MariaDB's dialect (MariaDB stands in for SQL Server). setup.sh loads it into database lms.

CREATE TABLE SoftwareProduct (
    ProductID INT AUTO_INCREMENT PRIMARY KEY,
    ProductName VARCHAR(100) NOT NULL,
    ProductCode VARCHAR(50) NOT NULL UNIQUE,
    IsActive BOOL NOT NULL DEFAULT 1,
    Description VARCHAR(500)
);

CREATE TABLE SoftwareModel (
    ModelID INT AUTO_INCREMENT PRIMARY KEY,
    SoftwareID INT NOT NULL,
    ModelName VARCHAR(100) NOT NULL,
    Description VARCHAR(500),
    FOREIGN KEY (SoftwareID) REFERENCES SoftwareProduct (ProductID)
);

DELIMITER //

CREATE PROCEDURE gp_SoftwareProduct_Select(IN pId INT)
BEGIN
    SELECT ProductID, ProductName, ProductCode, IsActive, Description
    FROM SoftwareProduct
    WHERE pId = 0 OR ProductID = pId
    ORDER BY ProductID;
END //

CREATE PROCEDURE gp_SoftwareProduct_Update(IN pProductID INT, IN pProductName VARCHAR(100),
    IN pProductCode VARCHAR(50), IN pIsActive BOOL, IN pDescription VARCHAR(500))
BEGIN
    IF pProductID = 0 THEN
        INSERT INTO SoftwareProduct (ProductName, ProductCode, IsActive, Description)
        VALUES (pProductName, pProductCode, pIsActive, pDescription);
        SET pProductID = LAST_INSERT_ID();
    ELSE
        UPDATE SoftwareProduct
        SET ProductName = pProductName, ProductCode = pProductCode,
            IsActive = pIsActive, Description = pDescription
        WHERE ProductID = pProductID;
    END IF;
    SELECT pProductID AS ProductID;
END //

CREATE PROCEDURE gp_SoftwareModel_Select(IN pId INT)
BEGIN
    SELECT m.ModelID, m.SoftwareID, p.ProductName, m.ModelName, m.Description
    FROM SoftwareModel m
    JOIN SoftwareProduct p ON p.ProductID = m.SoftwareID
    WHERE pId = 0 OR m.SoftwareID = pId
    ORDER BY m.ModelID;
END //

CREATE PROCEDURE gp_SoftwareModel_Update(IN pModelID INT, IN pSoftwareID INT,
    IN pModelName VARCHAR(100), IN pDescription VARCHAR(500))
BEGIN
    IF pModelID = 0 THEN
        INSERT INTO SoftwareModel (SoftwareID, ModelName, Description)
        VALUES (pSoftwareID, pModelName, pDescription);
        SET pModelID = LAST_INSERT_ID();
    ELSE
        UPDATE SoftwareModel
        SET SoftwareID = pSoftwareID, ModelName = pModelName, Description = pDescription
        WHERE ModelID = pModelID;
    END IF;
    SELECT pModelID AS ModelID;
END //

DELIMITER ;
