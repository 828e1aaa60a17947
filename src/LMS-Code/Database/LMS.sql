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

CREATE TABLE SWCustomer (
    CustomerID BIGINT AUTO_INCREMENT PRIMARY KEY,
    Name VARCHAR(100),
    Email VARCHAR(100),
    Address VARCHAR(500),
    Contact VARCHAR(100),
    Phone1 VARCHAR(50),
    Phone2 VARCHAR(50),
    ModifiedBy INT,
    ModifiedOn DATETIME
);

CREATE TABLE SWParam (
    CustomerID BIGINT NOT NULL,
    SoftwareID INT NOT NULL,
    ParamName VARCHAR(100) NOT NULL,
    ParamValue VARCHAR(500),
    PRIMARY KEY (CustomerID, SoftwareID, ParamName),
    FOREIGN KEY (CustomerID) REFERENCES SWCustomer (CustomerID)
);

CREATE TABLE SWLicense (
    LicenseID BIGINT AUTO_INCREMENT PRIMARY KEY,
    SerialID BIGINT UNSIGNED NOT NULL,
    SoftwareID INT,
    CustomerID BIGINT NOT NULL,
    HWID VARCHAR(200),
    Version VARCHAR(50),
    IssuedBy INT,
    IssuedOn DATETIME,
    FOREIGN KEY (SerialID) REFERENCES SWSerial (ID),
    FOREIGN KEY (CustomerID) REFERENCES SWCustomer (CustomerID)
);

CREATE TABLE AMCMaster (
    SerialID BIGINT UNSIGNED PRIMARY KEY,
    LastRenewDate DATETIME,
    ValidityMonth INT,
    ExpiryDate DATETIME,
    ProposalNo VARCHAR(50),
    InvoiceNo VARCHAR(50),
    Remarks VARCHAR(500),
    UpdateBy INT,
    UpdatedOn DATETIME,
    FOREIGN KEY (SerialID) REFERENCES SWSerial (ID)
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

CREATE PROCEDURE gp_SWCustomer_Update(IN pSoftwareID INT, IN pCustomerID BIGINT,
    IN pEmail VARCHAR(100), IN pName VARCHAR(100), IN pAddress VARCHAR(500),
    IN pContact VARCHAR(100), IN pPhone1 VARCHAR(50), IN pPhone2 VARCHAR(50),
    IN pModifiedBy INT, IN pLicParamList LONGTEXT)
BEGIN
    -- pLicParamList: DataTable.WriteXml of a table with columns ParamName and ParamValue.
    DECLARE i INT DEFAULT 1;
    DECLARE n INT DEFAULT ExtractValue(pLicParamList, 'count(/DocumentElement/*)');
    IF pCustomerID = 0 THEN
        INSERT INTO SWCustomer (Name, Email, Address, Contact, Phone1, Phone2, ModifiedBy, ModifiedOn)
        VALUES (pName, pEmail, pAddress, pContact, pPhone1, pPhone2, pModifiedBy, NOW());
        SET pCustomerID = LAST_INSERT_ID();
    ELSE
        UPDATE SWCustomer
        SET Name = pName, Email = pEmail, Address = pAddress, Contact = pContact,
            Phone1 = pPhone1, Phone2 = pPhone2, ModifiedBy = pModifiedBy, ModifiedOn = NOW()
        WHERE CustomerID = pCustomerID;
    END IF;
    DELETE FROM SWParam WHERE CustomerID = pCustomerID AND SoftwareID = pSoftwareID;
    WHILE i <= n DO
        -- ExtractValue leaves the entities that WriteXml writes in text.
        INSERT INTO SWParam (CustomerID, SoftwareID, ParamName, ParamValue)
        VALUES (pCustomerID, pSoftwareID,
            REPLACE(REPLACE(REPLACE(ExtractValue(pLicParamList,
                CONCAT('/DocumentElement/*[', i, ']/ParamName')), '&lt;', '<'), '&gt;', '>'), '&amp;', '&'),
            REPLACE(REPLACE(REPLACE(ExtractValue(pLicParamList,
                CONCAT('/DocumentElement/*[', i, ']/ParamValue')), '&lt;', '<'), '&gt;', '>'), '&amp;', '&'));
        SET i = i + 1;
    END WHILE;
    SELECT pCustomerID AS CustomerID;
END //

CREATE PROCEDURE gp_SWParam_Select(IN pCDSerial VARCHAR(100))
BEGIN
    SELECT sp.ParamName, sp.ParamValue
    FROM SWSerial s
    JOIN SWParam sp ON sp.CustomerID = s.CustomerID AND sp.SoftwareID = s.SoftwareID
    WHERE s.CDSerial = pCDSerial
    ORDER BY sp.ParamName;
END //

CREATE PROCEDURE gp_SWLicense_Update(IN pSerialID BIGINT UNSIGNED, IN pSoftwareID INT,
    IN pCustomerID BIGINT, IN pModifiedBy INT, IN pName VARCHAR(100), IN pContact VARCHAR(100),
    IN pPhone1 VARCHAR(50), IN pPhone2 VARCHAR(50), IN pEmail VARCHAR(100),
    IN pHWID VARCHAR(200), IN pVersion VARCHAR(50))
BEGIN
    IF pCustomerID = 0 THEN
        INSERT INTO SWCustomer (Name, Email, Contact, Phone1, Phone2, ModifiedBy, ModifiedOn)
        VALUES (pName, pEmail, pContact, pPhone1, pPhone2, pModifiedBy, NOW());
        SET pCustomerID = LAST_INSERT_ID();
    ELSE
        UPDATE SWCustomer
        SET Name = pName, Contact = pContact, Phone1 = pPhone1, Phone2 = pPhone2, Email = pEmail,
            ModifiedBy = pModifiedBy, ModifiedOn = NOW()
        WHERE CustomerID = pCustomerID;
    END IF;
    UPDATE SWSerial SET CustomerID = pCustomerID WHERE ID = pSerialID;
    INSERT INTO SWLicense (SerialID, SoftwareID, CustomerID, HWID, Version, IssuedBy, IssuedOn)
    VALUES (pSerialID, pSoftwareID, pCustomerID, pHWID, pVersion, pModifiedBy, NOW());
    SELECT LAST_INSERT_ID() AS LicenseID;
END //

CREATE PROCEDURE gp_SWLic_Select(IN pStartDate DATETIME, IN pEndDate DATETIME)
BEGIN
    SELECT l.LicenseID, l.SerialID, s.CDSerial, p.ProductName, c.CustomerID, c.Name,
        l.HWID, l.Version, l.IssuedBy, l.IssuedOn
    FROM SWLicense l
    JOIN SWSerial s ON s.ID = l.SerialID
    JOIN SoftwareProduct p ON p.ProductID = s.SoftwareID
    JOIN SWCustomer c ON c.CustomerID = l.CustomerID
    WHERE l.IssuedOn BETWEEN pStartDate AND pEndDate
    ORDER BY l.IssuedOn, l.LicenseID;
END //

CREATE PROCEDURE gp_SWSerial_SupportSearch(IN pKeyword VARCHAR(100))
BEGIN
    SELECT s.ID, s.CDSerial, p.ProductName, s.SalesOrderNo, s.InvoiceNo, s.Status,
        c.CustomerID, c.Name, c.Email, c.Phone1
    FROM SWSerial s
    JOIN SoftwareProduct p ON p.ProductID = s.SoftwareID
    LEFT JOIN SWCustomer c ON c.CustomerID = s.CustomerID
    WHERE s.CDSerial LIKE CONCAT('%', pKeyword, '%')
        OR c.Name LIKE CONCAT('%', pKeyword, '%')
        OR c.Email LIKE CONCAT('%', pKeyword, '%')
        OR c.Phone1 LIKE CONCAT('%', pKeyword, '%')
        OR s.SalesOrderNo LIKE CONCAT('%', pKeyword, '%')
        OR s.InvoiceNo LIKE CONCAT('%', pKeyword, '%')
    ORDER BY s.ID;
END //

CREATE PROCEDURE gp_SWSerial_ViewDetails(IN pCustomerId BIGINT, IN pSerialId BIGINT UNSIGNED)
BEGIN
    SELECT s.*, p.ProductName, m.ModelName
    FROM SWSerial s
    JOIN SoftwareProduct p ON p.ProductID = s.SoftwareID
    JOIN SoftwareModel m ON m.ModelID = s.ModelID
    WHERE s.ID = pSerialId;
    SELECT * FROM SWCustomer WHERE CustomerID = pCustomerId;
    SELECT * FROM SWLicense WHERE SerialID = pSerialId ORDER BY IssuedOn, LicenseID;
END //

CREATE PROCEDURE gp_ViewDetails(IN pCustomerId BIGINT, IN pMode INT)
BEGIN
    SELECT * FROM SWCustomer WHERE CustomerID = pCustomerId;
    IF pMode = 1 THEN
        SELECT s.*, p.ProductName, m.ModelName
        FROM SWSerial s
        JOIN SoftwareProduct p ON p.ProductID = s.SoftwareID
        JOIN SoftwareModel m ON m.ModelID = s.ModelID
        WHERE s.CustomerID = pCustomerId
        ORDER BY s.ID;
    ELSEIF pMode = 2 THEN
        SELECT l.*, s.CDSerial, p.ProductName
        FROM SWLicense l
        JOIN SWSerial s ON s.ID = l.SerialID
        JOIN SoftwareProduct p ON p.ProductID = s.SoftwareID
        WHERE l.CustomerID = pCustomerId
        ORDER BY l.IssuedOn, l.LicenseID;
    END IF;
END //

CREATE PROCEDURE gp_AMCMaster_Update(IN pSerialID BIGINT UNSIGNED, IN pLastRenewDate DATETIME,
    IN pValidityMonth INT, IN pUpdateBy INT, IN pProposalNo VARCHAR(50), IN pInvoiceNo VARCHAR(50),
    IN pRemarks VARCHAR(500))
BEGIN
    REPLACE INTO AMCMaster (SerialID, LastRenewDate, ValidityMonth, ExpiryDate, ProposalNo,
        InvoiceNo, Remarks, UpdateBy, UpdatedOn)
    VALUES (pSerialID, pLastRenewDate, pValidityMonth,
        DATE_ADD(pLastRenewDate, INTERVAL pValidityMonth MONTH), pProposalNo, pInvoiceNo,
        pRemarks, pUpdateBy, NOW());
    SELECT pSerialID AS SerialID;
END //

CREATE PROCEDURE gp_AMCMaster_Select(IN pStartDate DATETIME, IN pEndDate DATETIME)
BEGIN
    SELECT a.*, s.CDSerial, p.ProductName, c.Name
    FROM AMCMaster a
    JOIN SWSerial s ON s.ID = a.SerialID
    JOIN SoftwareProduct p ON p.ProductID = s.SoftwareID
    LEFT JOIN SWCustomer c ON c.CustomerID = s.CustomerID
    WHERE a.ExpiryDate >= pStartDate AND (pEndDate IS NULL OR a.ExpiryDate <= pEndDate)
    ORDER BY a.ExpiryDate;
END //

CREATE PROCEDURE gp_AMCViewDetails(IN pSerialID BIGINT UNSIGNED)
BEGIN
    SELECT * FROM AMCMaster WHERE SerialID = pSerialID;
    SELECT s.*, p.ProductName, m.ModelName
    FROM SWSerial s
    JOIN SoftwareProduct p ON p.ProductID = s.SoftwareID
    JOIN SoftwareModel m ON m.ModelID = s.ModelID
    WHERE s.ID = pSerialID;
END //

DELIMITER ;
