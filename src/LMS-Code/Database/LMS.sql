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

CREATE TABLE Employee (
    EmployeeID INT AUTO_INCREMENT PRIMARY KEY,
    EmpID VARCHAR(50) NOT NULL UNIQUE,
    Name VARCHAR(100),
    Password VARCHAR(100),
    PrivilegeID INT,
    Email VARCHAR(100),
    ExpiryDate DATETIME,
    ModifiedBy INT,
    ModifiedOn DATETIME
);

CREATE TABLE PrivilegeDetails (
    PrivilegeID INT NOT NULL,
    PageID INT NOT NULL,
    Rights VARCHAR(50),
    PRIMARY KEY (PrivilegeID, PageID)
);

CREATE TABLE SWSerial (
    ID BIGINT UNSIGNED AUTO_INCREMENT PRIMARY KEY,
    CDSerial VARCHAR(100) NOT NULL UNIQUE,
    SoftwareID INT NOT NULL,
    ModelID INT NOT NULL,
    Remarks VARCHAR(500),
    SalesOrderNo VARCHAR(50),
    SODate DATETIME,
    OrderFrom VARCHAR(100),
    InvoiceNo VARCHAR(50),
    InvoiceDate DATETIME,
    BemoLicense INT,
    SIName VARCHAR(100),
    AMCPeriod INT,
    Status INT NOT NULL DEFAULT 0,
    StatusUpdatedBy INT,
    StatusRemarks VARCHAR(500),
    StatusDate DATETIME,
    CustomerID BIGINT NULL,
    ModifiedBy INT,
    ModifiedOn DATETIME,
    FOREIGN KEY (SoftwareID) REFERENCES SoftwareProduct (ProductID),
    FOREIGN KEY (ModelID) REFERENCES SoftwareModel (ModelID)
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

CREATE PROCEDURE gp_Employee_SelectByEmpID(IN pEmpID VARCHAR(50))
BEGIN
    SELECT EmployeeID, EmpID, Name, Password, PrivilegeID, Email, ExpiryDate, ModifiedBy, ModifiedOn
    FROM Employee
    WHERE EmpID = pEmpID;
END //

CREATE PROCEDURE gp_Employee_Update(IN pEmployeeID INT, IN pEmpID VARCHAR(50),
    IN pName VARCHAR(100), IN pPassword VARCHAR(100), IN pPrivilegeID INT,
    IN pEmail VARCHAR(100), IN pExpiryDate DATETIME, IN pModifiedBy INT)
BEGIN
    IF pEmployeeID = 0 THEN
        INSERT INTO Employee (EmpID, Name, Password, PrivilegeID, Email, ExpiryDate, ModifiedBy, ModifiedOn)
        VALUES (pEmpID, pName, pPassword, pPrivilegeID, pEmail, pExpiryDate, pModifiedBy, NOW());
        SET pEmployeeID = LAST_INSERT_ID();
    ELSE
        UPDATE Employee
        SET EmpID = pEmpID, Name = pName, Password = pPassword, PrivilegeID = pPrivilegeID,
            Email = pEmail, ExpiryDate = pExpiryDate, ModifiedBy = pModifiedBy, ModifiedOn = NOW()
        WHERE EmployeeID = pEmployeeID;
    END IF;
    SELECT pEmployeeID AS EmployeeID;
END //

CREATE PROCEDURE gp_PrivilegeDetails_Select(IN pPrivilegeID INT, IN pPageID INT)
BEGIN
    SELECT COALESCE((SELECT Rights FROM PrivilegeDetails
                     WHERE PrivilegeID = pPrivilegeID AND PageID = pPageID), '0') AS Rights;
END //

CREATE PROCEDURE gp_SWSerial_Update(IN pID BIGINT UNSIGNED, IN pCDSerial VARCHAR(100),
    IN pSoftwareID INT, IN pModelID INT, IN pRemarks VARCHAR(500), IN pSalesOrderNo VARCHAR(50),
    IN pSODate DATETIME, IN pOrderFrom VARCHAR(100), IN pInvoiceNo VARCHAR(50),
    IN pInvoiceDate DATETIME, IN pBemoLicense INT, IN pSIName VARCHAR(100),
    IN pModifiedBy INT, IN pAMCPeriod INT)
BEGIN
    IF pID = 0 THEN
        INSERT INTO SWSerial (CDSerial, SoftwareID, ModelID, Remarks, SalesOrderNo, SODate, OrderFrom,
            InvoiceNo, InvoiceDate, BemoLicense, SIName, AMCPeriod, ModifiedBy, ModifiedOn)
        VALUES (pCDSerial, pSoftwareID, pModelID, pRemarks, pSalesOrderNo, pSODate, pOrderFrom,
            pInvoiceNo, pInvoiceDate, pBemoLicense, pSIName, pAMCPeriod, pModifiedBy, NOW());
        SET pID = LAST_INSERT_ID();
    ELSE
        UPDATE SWSerial
        SET CDSerial = pCDSerial, SoftwareID = pSoftwareID, ModelID = pModelID, Remarks = pRemarks,
            SalesOrderNo = pSalesOrderNo, SODate = pSODate, OrderFrom = pOrderFrom,
            InvoiceNo = pInvoiceNo, InvoiceDate = pInvoiceDate, BemoLicense = pBemoLicense,
            SIName = pSIName, AMCPeriod = pAMCPeriod, ModifiedBy = pModifiedBy, ModifiedOn = NOW()
        WHERE ID = pID;
    END IF;
    SELECT pID AS ID;
END //

CREATE PROCEDURE gp_SWSerial_Select(IN pCDSerial VARCHAR(100))
BEGIN
    SELECT s.*, p.ProductName, m.ModelName
    FROM SWSerial s
    JOIN SoftwareProduct p ON p.ProductID = s.SoftwareID
    JOIN SoftwareModel m ON m.ModelID = s.ModelID
    WHERE s.CDSerial = pCDSerial;
END //

CREATE PROCEDURE gp_SWSerial_UpdateStatus(IN pID BIGINT UNSIGNED, IN pStatus INT,
    IN pStatusUpdatedBy INT, IN pStatusRemarks VARCHAR(500))
BEGIN
    UPDATE SWSerial
    SET Status = pStatus, StatusUpdatedBy = pStatusUpdatedBy, StatusRemarks = pStatusRemarks,
        StatusDate = NOW()
    WHERE ID = pID;
    SELECT ROW_COUNT() AS RowsChanged;
END //

DELIMITER ;
