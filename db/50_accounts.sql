-- Accounts and vouchers, printing, transfer to Tally, reports and space booking admin (AdminCommonFunctions).

CREATE OR REPLACE TABLE AccountMaster (
  AccountCodeId INT AUTO_INCREMENT PRIMARY KEY,
  AccountName VARCHAR(250),
  IsAdvance BOOLEAN NOT NULL DEFAULT FALSE
);

-- Each voucher type names the procedure that prints it and the one that transfers it to Tally.
CREATE OR REPLACE TABLE VoucherTypeMaster (
  VoucherTypeId INT AUTO_INCREMENT PRIMARY KEY,
  VType VARCHAR(20),
  VoucherTypeName VARCHAR(100),
  PrintProcName VARCHAR(100),
  TransferProcName VARCHAR(100),
  IsTransferToTally BOOLEAN NOT NULL DEFAULT FALSE
);

-- An amount of one ledger row set off against another (a receipt against an invoice).
CREATE OR REPLACE TABLE LedgerAdjustment (
  AdjustmentId INT AUTO_INCREMENT PRIMARY KEY,
  ExhibitionId INT NOT NULL,
  UniqueTransactionId INT NOT NULL,
  AgainstTransactionId INT NOT NULL,
  AdjAmount DECIMAL(18,2) NOT NULL DEFAULT 0,
  CreatedBy INT,
  CreatedDate DATETIME
);

CREATE OR REPLACE TABLE ExcelReportMaster (
  ExcelReportId INT AUTO_INCREMENT PRIMARY KEY,
  ReportName VARCHAR(250)
);

CREATE OR REPLACE TABLE MachineDetails (
  MachineId INT AUTO_INCREMENT PRIMARY KEY,
  SpaceId INT NOT NULL,
  MachineName VARCHAR(250)
);

DELIMITER //

-- TRUE when a row of the XML (a DataSet's GetXml(), ChildTableName 'DataSetName/TableName') has KeyName = KeyValue.
CREATE OR REPLACE FUNCTION fn_XmlHasKey(ChildXML TEXT, ChildTableName VARCHAR(250), KeyName VARCHAR(100), KeyValue INT) RETURNS BOOLEAN DETERMINISTIC
BEGIN
  DECLARE i INT DEFAULT 1;
  WHILE i <= ExtractValue(ChildXML, CONCAT('count(/', ChildTableName, ')')) DO
    IF ExtractValue(ChildXML, CONCAT('/', ChildTableName, '[', i, ']/', KeyName)) = KeyValue THEN
      RETURN TRUE;
    END IF;
    SET i = i + 1;
  END WHILE;
  RETURN FALSE;
END//

-- Accounts and vouchers

CREATE OR REPLACE PROCEDURE sp_ViewInstallment(IN KeyId INT)
SELECT i.InstallmentId, i.ExhibitionId, i.KeyId, i.InstallmentNo, i.Percentage, i.DueDate
FROM Installment i WHERE i.KeyId = KeyId ORDER BY i.InstallmentNo//

CREATE OR REPLACE PROCEDURE sp_GetCurrecny()
SELECT c.CurrencyId, c.CurrencyName, c.RegionID FROM CurrencyMaster c ORDER BY c.CurrencyName//

CREATE OR REPLACE PROCEDURE sp_GetAccounts()
SELECT a.AccountCodeId, a.AccountName, a.IsAdvance FROM AccountMaster a ORDER BY a.AccountName//

CREATE OR REPLACE PROCEDURE sp_GiveAdvanceAccount()
SELECT a.AccountCodeId, a.AccountName FROM AccountMaster a WHERE a.IsAdvance//

-- FormId 0 lists the vouchers of every form.
CREATE OR REPLACE PROCEDURE sp_GetVoucherList(IN VType VARCHAR(20), IN FormId INT)
SELECT l.UniqueTransactionId, l.ExhibitionId, l.UserID, l.FormId, l.FormKeyId, l.VType, l.AccountCodeId,
  a.AccountName, l.DrCr, l.Amount, l.TransactionDate, l.Narration, l.IsTransferred
FROM Ledger l LEFT JOIN AccountMaster a ON a.AccountCodeId = l.AccountCodeId
WHERE l.VType = VType AND (FormId = 0 OR l.FormId = FormId)
ORDER BY l.UniqueTransactionId//

CREATE OR REPLACE PROCEDURE sp_GetVoucherTypes()
SELECT v.VoucherTypeId, v.VType, v.VoucherTypeName, v.PrintProcName, v.TransferProcName, v.IsTransferToTally
FROM VoucherTypeMaster v ORDER BY v.VoucherTypeId//

CREATE OR REPLACE PROCEDURE sp_GetAdminVoucherTypes(IN IsTransferToTally BOOLEAN)
SELECT v.VoucherTypeId, v.VType, v.VoucherTypeName, v.PrintProcName, v.TransferProcName, v.IsTransferToTally
FROM VoucherTypeMaster v WHERE v.IsTransferToTally = IsTransferToTally ORDER BY v.VoucherTypeId//

CREATE OR REPLACE PROCEDURE sp_DeleteTransaction(IN UniqueTransactionId INT)
BEGIN
  DELETE a FROM LedgerAdjustment a
  WHERE a.UniqueTransactionId = UniqueTransactionId OR a.AgainstTransactionId = UniqueTransactionId;
  DELETE l FROM Ledger l WHERE l.UniqueTransactionId = UniqueTransactionId;
END//

-- The rows of the voucher's account on the other side (Dr against Cr) that are not yet fully adjusted;
-- AdjAmount is for the caller to fill in.
CREATE OR REPLACE PROCEDURE sp_GivePendingAdjustment(IN ExhibitionId INT, IN UniqueTransactionId INT)
SELECT t.UniqueTransactionId, l.UniqueTransactionId AS AgainstTransactionId, l.VType, l.DrCr, l.TransactionDate,
  l.Narration, l.Amount,
  l.Amount - (SELECT COALESCE(SUM(a.AdjAmount), 0) FROM LedgerAdjustment a
              WHERE l.UniqueTransactionId IN (a.UniqueTransactionId, a.AgainstTransactionId)) AS PendingAmount,
  CAST(0 AS DECIMAL(18,2)) AS AdjAmount
FROM Ledger t
JOIN Ledger l ON l.ExhibitionId = t.ExhibitionId AND l.AccountCodeId = t.AccountCodeId AND l.DrCr <> t.DrCr
WHERE t.UniqueTransactionId = UniqueTransactionId AND t.ExhibitionId = ExhibitionId
HAVING PendingAmount <> 0
ORDER BY l.UniqueTransactionId//

CREATE OR REPLACE PROCEDURE sp_GivePendingAdjustmentByAccountId(IN ExhibitionId INT, IN AccountCodeId INT, IN DrCr VARCHAR(2))
SELECT l.UniqueTransactionId, l.VType, l.DrCr, l.TransactionDate, l.Narration, l.Amount,
  l.Amount - (SELECT COALESCE(SUM(a.AdjAmount), 0) FROM LedgerAdjustment a
              WHERE l.UniqueTransactionId IN (a.UniqueTransactionId, a.AgainstTransactionId)) AS PendingAmount
FROM Ledger l
WHERE l.ExhibitionId = ExhibitionId AND l.AccountCodeId = AccountCodeId AND l.DrCr = DrCr
HAVING PendingAmount <> 0
ORDER BY l.UniqueTransactionId//

-- One adjustment for each row of the XML: UniqueTransactionId, AgainstTransactionId, AdjAmount.
CREATE OR REPLACE PROCEDURE sp_SavePendingAdjustment(IN ExhibitionId INT, IN UserId INT, IN ChildXML TEXT, IN ChildTableName VARCHAR(250))
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT ExtractValue(ChildXML, CONCAT('count(/', ChildTableName, ')'));
  WHILE i <= n DO
    INSERT INTO LedgerAdjustment (ExhibitionId, UniqueTransactionId, AgainstTransactionId, AdjAmount, CreatedBy, CreatedDate)
    VALUES (ExhibitionId,
      ExtractValue(ChildXML, CONCAT('/', ChildTableName, '[', i, ']/UniqueTransactionId')),
      ExtractValue(ChildXML, CONCAT('/', ChildTableName, '[', i, ']/AgainstTransactionId')),
      ExtractValue(ChildXML, CONCAT('/', ChildTableName, '[', i, ']/AdjAmount')),
      UserId, NOW());
    SET i = i + 1;
  END WHILE;
END//

CREATE OR REPLACE PROCEDURE sp_InsertDirectoryInvoiceInLedger(IN ExhibitionId INT, IN FormId INT, IN UserID INT, IN InstallmentDate DATETIME)
INSERT INTO Ledger (ExhibitionId, UserID, FormId, VType, DrCr, TransactionDate)
VALUES (ExhibitionId, UserID, FormId, 'Invoice', 'Dr', InstallmentDate)//

CREATE OR REPLACE PROCEDURE sp_InsertInvoiceInLedger(IN ExhibitionId INT, IN FormId INT, IN UserID INT, IN FormKeyId INT,
  IN InstallmentDate DATETIME, IN Narration VARCHAR(500))
INSERT INTO Ledger (ExhibitionId, UserID, FormId, FormKeyId, VType, DrCr, TransactionDate, Narration)
VALUES (ExhibitionId, UserID, FormId, FormKeyId, 'Invoice', 'Dr', InstallmentDate, Narration)//

-- Printing: the ledger rows whose UniqueTransactionId the XML holds. sp_PrintInvoice is also the print
-- procedure a voucher type can name for the two-argument GetPrintVouchers; sp_PrintVoucherWithAddress is
-- the one for the form that chooses the billing or the correspondence address.

CREATE OR REPLACE PROCEDURE sp_PrintInvoice(IN ChildXML TEXT, IN ChildTableName VARCHAR(250))
SELECT l.UniqueTransactionId, l.VType, l.UserID, s.CompanyName, l.AccountCodeId, a.AccountName, l.DrCr, l.Amount,
  l.TransactionDate, l.Narration
FROM Ledger l
LEFT JOIN AccountMaster a ON a.AccountCodeId = l.AccountCodeId
LEFT JOIN SpaceBooking s ON s.ExhibitionID = l.ExhibitionId AND s.UserID = l.UserID
WHERE fn_XmlHasKey(ChildXML, ChildTableName, 'UniqueTransactionId', l.UniqueTransactionId)
ORDER BY l.UniqueTransactionId//

CREATE OR REPLACE PROCEDURE sp_PrintVoucherWithAddress(IN IsBilliingAddress BOOLEAN, IN ChildXML TEXT, IN ChildTableName VARCHAR(250))
SELECT l.UniqueTransactionId, l.VType, l.UserID, s.CompanyName,
  IF(IsBilliingAddress, s.BillingAddress, s.CorrespondenceAddress) AS Address,
  l.AccountCodeId, a.AccountName, l.DrCr, l.Amount, l.TransactionDate, l.Narration
FROM Ledger l
LEFT JOIN AccountMaster a ON a.AccountCodeId = l.AccountCodeId
LEFT JOIN SpaceBooking s ON s.ExhibitionID = l.ExhibitionId AND s.UserID = l.UserID
WHERE fn_XmlHasKey(ChildXML, ChildTableName, 'UniqueTransactionId', l.UniqueTransactionId)
ORDER BY l.UniqueTransactionId//

-- Transfer to Tally: the transfer procedure that a voucher type names lists that type's vouchers of the
-- exhibition not yet transferred; sp_SaveTransferredFlag marks the rows of the XML transferred.

CREATE OR REPLACE PROCEDURE sp_TransferVouchersToTally(IN ExhibitionId INT, IN VoucherTypeId INT)
SELECT l.UniqueTransactionId, l.VType, l.UserID, l.AccountCodeId, a.AccountName, l.DrCr, l.Amount,
  l.TransactionDate, l.Narration
FROM Ledger l
JOIN VoucherTypeMaster v ON v.VType = l.VType
LEFT JOIN AccountMaster a ON a.AccountCodeId = l.AccountCodeId
WHERE v.VoucherTypeId = VoucherTypeId AND l.ExhibitionId = ExhibitionId AND NOT l.IsTransferred
ORDER BY l.UniqueTransactionId//

CREATE OR REPLACE PROCEDURE sp_SaveTransferredFlag(IN VType VARCHAR(20), IN ChildXML TEXT, IN ChildTableName VARCHAR(250))
UPDATE Ledger l SET l.IsTransferred = TRUE
WHERE l.VType = VType AND fn_XmlHasKey(ChildXML, ChildTableName, 'UniqueTransactionId', l.UniqueTransactionId)//

-- Reports

CREATE OR REPLACE PROCEDURE sp_getExcelReports()
SELECT r.ExcelReportId, r.ReportName FROM ExcelReportMaster r ORDER BY r.ExcelReportId//

CREATE OR REPLACE PROCEDURE sp_GetExcelReportById(IN ExcelReportId INT)
SELECT r.ExcelReportId, r.ReportName FROM ExcelReportMaster r WHERE r.ExcelReportId = ExcelReportId//

CREATE OR REPLACE PROCEDURE sp_AdminGetFormDetails()
SELECT f.FormId, f.ExhibitionId, e.ExhibitionName, f.FormName, f.FormURL
FROM FormMaster f LEFT JOIN ExhibitionMaster e ON e.ExhibitionId = f.ExhibitionId
ORDER BY f.ExhibitionId, f.FormId//

CREATE OR REPLACE PROCEDURE sp_GiveStallBookingList(IN ExhibitionId INT)
SELECT s.SpaceId, s.UserID, s.CompanyName, s.HallId, h.HallName, s.StallNo, s.StallArea, s.Loyalty, s.Activated
FROM SpaceBooking s LEFT JOIN HallMaster h ON h.HallId = s.HallId
WHERE s.ExhibitionID = ExhibitionId ORDER BY s.SpaceId//

-- Status: 1 the activated bookings, 0 the others; area and count by stall category.
CREATE OR REPLACE PROCEDURE sp_SpaceSummaryReport(IN ExhibitionId INT, IN Status INT)
SELECT s.StallCategoryID, c.CategoryName, COUNT(*) AS Bookings, SUM(s.StallArea) AS StallArea
FROM SpaceBooking s LEFT JOIN StallCategoryMaster c ON c.CategoryID = s.StallCategoryID
WHERE s.ExhibitionID = ExhibitionId AND s.Activated = Status
GROUP BY s.StallCategoryID, c.CategoryName ORDER BY s.StallCategoryID//

CREATE OR REPLACE PROCEDURE sp_CustomerList(IN ExhibitionId INT)
SELECT s.SpaceId, s.UserID, u.UserName, u.EmailID, s.CompanyName, s.CoordinatorName
FROM SpaceBooking s JOIN UserMaster u ON u.UserID = s.UserID
WHERE s.ExhibitionID = ExhibitionId ORDER BY s.CompanyName//

-- Keys: UserID.
CREATE OR REPLACE PROCEDURE sp_NetOutStandingDetails(IN ExhibitionId INT, IN ChildXML TEXT, IN ChildTableName VARCHAR(250))
SELECT l.UserID, u.UserName, SUM(IF(l.DrCr = 'Dr', l.Amount, 0)) AS Debit, SUM(IF(l.DrCr = 'Cr', l.Amount, 0)) AS Credit,
  SUM(IF(l.DrCr = 'Dr', l.Amount, -l.Amount)) AS NetOutstanding
FROM Ledger l LEFT JOIN UserMaster u ON u.UserID = l.UserID
WHERE l.ExhibitionId = ExhibitionId AND fn_XmlHasKey(ChildXML, ChildTableName, 'UserID', l.UserID)
GROUP BY l.UserID, u.UserName ORDER BY l.UserID//

-- Keys: HallId.
CREATE OR REPLACE PROCEDURE sp_HallSummary(IN ExhibitionId INT, IN ChildXML TEXT, IN ChildTableName VARCHAR(250))
SELECT h.HallId, h.HallName, COUNT(s.SpaceId) AS Bookings, COALESCE(SUM(s.StallArea), 0) AS StallArea
FROM HallMaster h LEFT JOIN SpaceBooking s ON s.HallId = h.HallId AND s.ExhibitionID = ExhibitionId
WHERE fn_XmlHasKey(ChildXML, ChildTableName, 'HallId', h.HallId)
GROUP BY h.HallId, h.HallName ORDER BY h.HallId//

-- Keys: SpaceId (this and the next three).
CREATE OR REPLACE PROCEDURE sp_ExhibitorStatus(IN ExhibitionId INT, IN ChildXML TEXT, IN ChildTableName VARCHAR(250))
SELECT s.SpaceId, s.UserID, s.CompanyName, s.HallId, s.StallNo, s.Activated, s.ActivatedDate
FROM SpaceBooking s
WHERE s.ExhibitionID = ExhibitionId AND fn_XmlHasKey(ChildXML, ChildTableName, 'SpaceId', s.SpaceId)
ORDER BY s.SpaceId//

CREATE OR REPLACE PROCEDURE sp_LabelPrinting(IN ExhibitionId INT, IN ChildXML TEXT, IN ChildTableName VARCHAR(250))
SELECT s.SpaceId, s.CompanyName, s.CoordinatorName, s.CorrespondenceAddress, s.CorrespondenceCity
FROM SpaceBooking s
WHERE s.ExhibitionID = ExhibitionId AND fn_XmlHasKey(ChildXML, ChildTableName, 'SpaceId', s.SpaceId)
ORDER BY s.SpaceId//

CREATE OR REPLACE PROCEDURE sp_MachineDetails(IN ExhibitionId INT, IN ChildXML TEXT, IN ChildTableName VARCHAR(250))
SELECT s.SpaceId, s.CompanyName, m.MachineId, m.MachineName
FROM SpaceBooking s JOIN MachineDetails m ON m.SpaceId = s.SpaceId
WHERE s.ExhibitionID = ExhibitionId AND fn_XmlHasKey(ChildXML, ChildTableName, 'SpaceId', s.SpaceId)
ORDER BY s.SpaceId, m.MachineId//

CREATE OR REPLACE PROCEDURE sp_InstallmentRemainder(IN ExhibitionId INT, IN ForInstallment INT, IN ChildXML TEXT, IN ChildTableName VARCHAR(250))
SELECT s.SpaceId, s.UserID, s.CompanyName, i.InstallmentNo, i.Percentage, i.DueDate
FROM SpaceBooking s JOIN Installment i ON i.KeyId = s.SpaceId AND i.ExhibitionId = s.ExhibitionID
WHERE s.ExhibitionID = ExhibitionId AND i.InstallmentNo = ForInstallment
  AND fn_XmlHasKey(ChildXML, ChildTableName, 'SpaceId', s.SpaceId)
ORDER BY s.SpaceId//

CREATE OR REPLACE PROCEDURE sp_ExcelNetOutStanding(IN StartDate DATE, IN EndDateDate DATE)
SELECT l.ExhibitionId, l.UserID, u.UserName, SUM(IF(l.DrCr = 'Dr', l.Amount, 0)) AS Debit,
  SUM(IF(l.DrCr = 'Cr', l.Amount, 0)) AS Credit, SUM(IF(l.DrCr = 'Dr', l.Amount, -l.Amount)) AS NetOutstanding
FROM Ledger l LEFT JOIN UserMaster u ON u.UserID = l.UserID
WHERE DATE(l.TransactionDate) BETWEEN StartDate AND EndDateDate
GROUP BY l.ExhibitionId, l.UserID, u.UserName ORDER BY l.ExhibitionId, l.UserID//

-- Space booking admin

CREATE OR REPLACE PROCEDURE sp_OpenSpaceBooking(IN SpaceId INT)
UPDATE SpaceBooking s SET s.Activated = TRUE, s.ActivatedDate = NOW() WHERE s.SpaceId = SpaceId//

-- Action 'Loyalty', 'Hall' or 'Stall': sets that column (Loyalty, HallId, StallNo) from each row of the XML,
-- keyed by SpaceId.
CREATE OR REPLACE PROCEDURE sp_SaveSpaceBookingLoyaltyHallStall(IN Action VARCHAR(20), IN ChildXML TEXT, IN ChildTableName VARCHAR(250))
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT ExtractValue(ChildXML, CONCAT('count(/', ChildTableName, ')'));
  DECLARE Id INT;
  DECLARE RowPath VARCHAR(300);
  WHILE i <= n DO
    SET RowPath = CONCAT('/', ChildTableName, '[', i, ']/');
    SET Id = ExtractValue(ChildXML, CONCAT(RowPath, 'SpaceId'));
    IF Action = 'Loyalty' THEN
      UPDATE SpaceBooking s SET s.Loyalty = (ExtractValue(ChildXML, CONCAT(RowPath, 'Loyalty')) = 'true') WHERE s.SpaceId = Id;
    ELSEIF Action = 'Hall' THEN
      UPDATE SpaceBooking s SET s.HallId = ExtractValue(ChildXML, CONCAT(RowPath, 'HallId')) WHERE s.SpaceId = Id;
    ELSEIF Action = 'Stall' THEN
      UPDATE SpaceBooking s SET s.StallNo = ExtractValue(ChildXML, CONCAT(RowPath, 'StallNo')) WHERE s.SpaceId = Id;
    END IF;
    SET i = i + 1;
  END WHILE;
END//

-- Sub-exhibitors' bookings (ExhibitorSpaceID: the main exhibitor's SpaceId) not yet activated.
CREATE OR REPLACE PROCEDURE sp_GivePendingSubExhibitor(IN ExhibitionId INT)
SELECT s.SpaceId, s.UserID, s.CompanyName, s.ExhibitorSpaceID, m.CompanyName AS ExhibitorName, s.SubExhibitorNo
FROM SpaceBooking s JOIN SpaceBooking m ON m.SpaceId = s.ExhibitorSpaceID
WHERE s.ExhibitionID = ExhibitionId AND NOT s.Activated
ORDER BY s.SpaceId//

CREATE OR REPLACE PROCEDURE sp_GiveSubExhibitorList(IN ExhibitionId INT, IN SpaceId INT)
SELECT s.SpaceId, s.UserID, s.CompanyName, s.SubExhibitorNo, s.Activated, s.ActivatedDate
FROM SpaceBooking s
WHERE s.ExhibitionID = ExhibitionId AND s.ExhibitorSpaceID = SpaceId
ORDER BY s.SubExhibitorNo//

DELIMITER ;
