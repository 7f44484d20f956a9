-- Exhibition portal: user account, space booking and installments, furniture, directory, payment gateway, sub-exhibitors.

CREATE OR REPLACE TABLE FurnitureMaster (
  FurnitureId INT AUTO_INCREMENT PRIMARY KEY,
  FurnitureName VARCHAR(250)
);

CREATE OR REPLACE TABLE FurnitureRate (
  FurnitureRateId INT AUTO_INCREMENT PRIMARY KEY,
  ExhibitionId INT NOT NULL,
  FurnitureId INT NOT NULL,
  Rate DECIMAL(18,2) NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE DirectoryAdvertisementType (
  TypeId INT AUTO_INCREMENT PRIMARY KEY,
  TypeName VARCHAR(250),
  FormId INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE DirectoryAdvertisement (
  AdvertisementId INT AUTO_INCREMENT PRIMARY KEY,
  ExhibitionId INT NOT NULL,
  UserId INT NOT NULL,
  FormId INT NOT NULL DEFAULT 0,
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE DirectoryListing (
  DirectoryListingId INT AUTO_INCREMENT PRIMARY KEY,
  ExhibitionId INT NOT NULL,
  UserId INT NOT NULL,
  Charges DECIMAL(18,2) NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE FasciaDetails (
  FasciaId INT AUTO_INCREMENT PRIMARY KEY,
  ExhibitionId INT NOT NULL,
  UserId INT NOT NULL,
  FasciaName VARCHAR(250)
);

CREATE OR REPLACE TABLE PaymentGateway (
  PaymentGatewayTranId INT AUTO_INCREMENT PRIMARY KEY,
  UserId INT NOT NULL,
  FormId INT NOT NULL DEFAULT 0,
  FormKeyId INT NOT NULL DEFAULT 0,
  CurrencyId INT NOT NULL DEFAULT 0,
  InvoiceNo VARCHAR(50),
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0,
  Action INT,
  SentIp VARCHAR(50),
  BrowserInfo VARCHAR(500),
  Udf1 VARCHAR(250),
  Udf2 VARCHAR(250),
  Udf3 VARCHAR(250),
  Udf4 VARCHAR(250),
  SentDate DATETIME,
  PaymentId VARCHAR(50),
  ErrorNo VARCHAR(50),
  ErrorMessage VARCHAR(500),
  Reasult VARCHAR(50),
  PostDate DATETIME,
  TranId VARCHAR(50),
  AuthCode VARCHAR(50),
  TranAvr VARCHAR(50),
  TranRefNo VARCHAR(50),
  TranAmount DECIMAL(18,2),
  Udf5 VARCHAR(250)
);

CREATE OR REPLACE TABLE PaymentConf (
  PaymentConfId INT AUTO_INCREMENT PRIMARY KEY,
  UserId INT NOT NULL,
  MerchantId VARCHAR(100),
  GatewayURL VARCHAR(250)
);

DELIMITER //

-- User account
CREATE OR REPLACE PROCEDURE sp_ReadUserMaster(IN UserID INT)
SELECT u.* FROM UserMaster u WHERE u.UserID = UserID//

CREATE OR REPLACE PROCEDURE sp_FetchUserName(IN UserID INT, IN UserName VARCHAR(50))
SELECT u.UserID FROM UserMaster u WHERE u.UserName = UserName AND u.UserID <> UserID//

CREATE OR REPLACE PROCEDURE sp_recoverPassword(IN Uname VARCHAR(50))
SELECT u.UserID, u.UserName, u.Password, u.EmailID FROM UserMaster u WHERE u.UserName = Uname//

CREATE OR REPLACE PROCEDURE sp_CheckCountry(IN UserId VARCHAR(20))
SELECT u.UserID, u.CountryId, c.CountryName
FROM UserMaster u LEFT JOIN CountryMaster c ON c.CountryId = u.CountryId
WHERE u.UserID = UserId//

CREATE OR REPLACE PROCEDURE sp_UpdateUserMasterForCountry(IN UserId VARCHAR(20), IN CountryId VARCHAR(20))
UPDATE UserMaster u SET u.CountryId = CountryId WHERE u.UserID = UserId//

-- Space booking and installments
CREATE OR REPLACE PROCEDURE CheckSpaceExistsForUser(IN UserId INT)
SELECT sb.* FROM SpaceBooking sb WHERE sb.UserID = UserId//

CREATE OR REPLACE PROCEDURE sp_ConfirmSpaceBooking(IN ExhibitionID INT, IN UserID INT)
BEGIN
  UPDATE SpaceBooking sb SET sb.Flag = TRUE, sb.ConfirmationDate = NOW()
  WHERE sb.ExhibitionID = ExhibitionID AND sb.UserID = UserID;
  UPDATE UserMaster u JOIN SpaceBooking sb ON sb.UserID = u.UserID AND sb.ExhibitionID = ExhibitionID
  SET u.SpaceId = sb.SpaceId WHERE u.UserID = UserID;
END//

CREATE OR REPLACE PROCEDURE sp_GiveInstallMentsDisp(IN ExhibitionID INT, IN UserID INT)
SELECT i.InstallmentId, i.InstallmentNo, i.Percentage, i.DueDate, l.UniqueTransactionId, l.TransactionDate, l.Amount, l.WithEarlyBirdDiscount
FROM Installment i LEFT JOIN Ledger l ON l.InstallmentId = i.InstallmentId AND l.UserID = UserID
WHERE i.ExhibitionId = ExhibitionID ORDER BY i.InstallmentNo//

CREATE OR REPLACE PROCEDURE sp_CheckSpaceBookingStatusExhibition(IN UserId INT, IN ExhibitionId INT)
SELECT sb.* FROM SpaceBooking sb WHERE sb.UserID = UserId AND sb.ExhibitionID = ExhibitionId//

CREATE OR REPLACE PROCEDURE sp_InsertInstallmentInLedger(IN ExhibitionId INT, IN FormId INT, IN UserID INT, IN InstallmentId INT, IN WithEarlyBirdDiscount BOOLEAN, IN InstallmentDate DATETIME)
INSERT INTO Ledger (ExhibitionId, UserID, FormId, InstallmentId, WithEarlyBirdDiscount, TransactionDate)
VALUES (ExhibitionId, UserID, FormId, InstallmentId, WithEarlyBirdDiscount, InstallmentDate)//

CREATE OR REPLACE PROCEDURE sp_GetBidData(IN ExhibitionID INT, IN UserId INT)
SELECT sb.* FROM SpaceBooking sb WHERE sb.ExhibitionID = ExhibitionID AND sb.UserID = UserId//

-- Furniture, directory listing and advertisements
CREATE OR REPLACE PROCEDURE sp_GetFurnitureMasterandRate(IN ExhibitionId INT, IN UserId INT)
BEGIN
  SELECT f.FurnitureId, f.FurnitureName FROM FurnitureMaster f ORDER BY f.FurnitureName;
  SELECT r.FurnitureRateId, r.FurnitureId, r.Rate FROM FurnitureRate r WHERE r.ExhibitionId = ExhibitionId;
END//

CREATE OR REPLACE PROCEDURE sp_GetExhibitorList(IN ExhibitionId INT)
SELECT sb.SpaceId, sb.UserID, sb.CompanyName FROM SpaceBooking sb WHERE sb.ExhibitionID = ExhibitionId ORDER BY sb.CompanyName//

CREATE OR REPLACE PROCEDURE sp_getAdvertisementDetails(IN ExhibitionId INT, IN UserId INT)
SELECT a.AdvertisementId, a.FormId, t.TypeName, a.Amount
FROM DirectoryAdvertisement a LEFT JOIN DirectoryAdvertisementType t ON t.FormId = a.FormId
WHERE a.ExhibitionId = ExhibitionId AND a.UserId = UserId//

CREATE OR REPLACE PROCEDURE sp_GiveDirectoryListingCharges(IN ExhibitionID INT, IN UserID INT)
SELECT d.DirectoryListingId, d.Charges FROM DirectoryListing d WHERE d.ExhibitionId = ExhibitionID AND d.UserId = UserID//

CREATE OR REPLACE PROCEDURE sp_GetDirectoryAdvertisementType()
SELECT t.TypeId, t.TypeName, t.FormId FROM DirectoryAdvertisementType t ORDER BY t.TypeName//

CREATE OR REPLACE PROCEDURE sp_GiveDirectoryAdvertisementType(IN FormId INT)
SELECT t.TypeId, t.TypeName FROM DirectoryAdvertisementType t WHERE t.FormId = FormId//

CREATE OR REPLACE PROCEDURE sp_GetExhibitorNonExhibitorDetails(IN ExhibitionId INT, IN UserId INT)
SELECT u.UserID, u.UserName, u.Company, u.EmailID, sb.SpaceId
FROM UserMaster u LEFT JOIN SpaceBooking sb ON sb.UserID = u.UserID AND sb.ExhibitionID = ExhibitionId
WHERE u.UserID = UserId//

CREATE OR REPLACE PROCEDURE sp_getFasciaDetails(IN ExhibitionId INT)
SELECT f.FasciaId, f.UserId, f.FasciaName FROM FasciaDetails f WHERE f.ExhibitionId = ExhibitionId//

-- Payment gateway
CREATE OR REPLACE PROCEDURE sp_InitiatePayment(IN UserId INT, IN FormId INT, IN FormKeyId INT, IN CurrencyId INT, IN InvoiceNo VARCHAR(50), IN Amount DECIMAL(18,2), IN Action INT, IN SentIp VARCHAR(50), IN BrowserInfo VARCHAR(500), IN Udf1 VARCHAR(250), IN Udf2 VARCHAR(250), IN Udf3 VARCHAR(250), IN Udf4 VARCHAR(250), OUT TranId INT)
BEGIN
  INSERT INTO PaymentGateway (UserId, FormId, FormKeyId, CurrencyId, InvoiceNo, Amount, Action, SentIp, BrowserInfo, Udf1, Udf2, Udf3, Udf4, SentDate)
  VALUES (UserId, FormId, FormKeyId, CurrencyId, InvoiceNo, Amount, Action, SentIp, BrowserInfo, Udf1, Udf2, Udf3, Udf4, NOW());
  SET TranId = LAST_INSERT_ID();
END//

CREATE OR REPLACE PROCEDURE sp_UpdatePaymentGatewayResponse(IN TrackID INT, IN PaymentId VARCHAR(50), IN ErrorNo VARCHAR(50), IN ErrorMessage VARCHAR(500), IN Reasult VARCHAR(50), IN PostDate DATETIME, IN TranId VARCHAR(50), IN AuthCode VARCHAR(50), IN TranAvr VARCHAR(50), IN TranRefNo VARCHAR(50), IN TranAmount DECIMAL(18,2), IN Udf5 VARCHAR(250))
UPDATE PaymentGateway p SET p.PaymentId = PaymentId, p.ErrorNo = ErrorNo, p.ErrorMessage = ErrorMessage, p.Reasult = Reasult,
  p.PostDate = PostDate, p.TranId = TranId, p.AuthCode = AuthCode, p.TranAvr = TranAvr, p.TranRefNo = TranRefNo,
  p.TranAmount = TranAmount, p.Udf5 = Udf5
WHERE p.PaymentGatewayTranId = TrackID//

CREATE OR REPLACE PROCEDURE sp_GetSendPaymentRequest(IN PaymentGatewayTranId DECIMAL(18,2), IN UserId INT)
SELECT p.* FROM PaymentGateway p WHERE p.PaymentGatewayTranId = PaymentGatewayTranId AND p.UserId = UserId//

CREATE OR REPLACE PROCEDURE sp_CheckPayment(IN UserId INT, IN FormId INT, IN FormKeyId INT)
SELECT p.* FROM PaymentGateway p WHERE p.UserId = UserId AND p.FormId = FormId AND p.FormKeyId = FormKeyId//

CREATE OR REPLACE PROCEDURE sp_caltatorPaymentConf(IN UserId VARCHAR(20))
SELECT c.PaymentConfId, c.MerchantId, c.GatewayURL FROM PaymentConf c WHERE c.UserId = UserId//

-- Sub-exhibitors: the user (never an admin), then its space booking under the exhibitor's space
CREATE OR REPLACE PROCEDURE sp_CreateSubExhibitorUser(IN SubExhibitorNo INT, IN ExhibitorId INT, IN SpaceId INT, IN UserName VARCHAR(50), IN EmailID VARCHAR(100), IN Password VARCHAR(250), IN SalutationId INT, IN FirstName VARCHAR(1000), IN LastName VARCHAR(1000), IN Company VARCHAR(250), IN Address VARCHAR(500), IN City VARCHAR(100), IN StateId INT, IN State VARCHAR(100), IN CountryId INT, IN Pincode VARCHAR(20), IN TelephoneCountryCode VARCHAR(10), IN TelephoneAreaCode VARCHAR(10), IN TelephoneNumber VARCHAR(50), IN MobileCountryCode VARCHAR(10), IN MobileAreaCode VARCHAR(10), IN MobileNumber VARCHAR(50), IN FaxCountryCode VARCHAR(10), IN FaxAreaCode VARCHAR(10), IN Fax VARCHAR(50), IN IPAddress VARCHAR(50), IN Website VARCHAR(250), OUT newId INT, OUT AlreadyExists BOOLEAN)
BEGIN
  SET newId = (SELECT MIN(u.UserID) FROM UserMaster u WHERE u.UserName = UserName OR u.EmailID = EmailID);
  SET AlreadyExists = newId IS NOT NULL;
  IF NOT AlreadyExists THEN
    INSERT INTO UserMaster (UserName, Password, EmailID, FirstName, LastName, IsAdmin, CreatedBy, SubExhibitorNo, ExhibitorId, SpaceId,
      SalutationId, Company, Address, City, StateId, State, CountryId, Pincode, TelephoneCountryCode, TelephoneAreaCode, TelephoneNumber,
      MobileCountryCode, MobileAreaCode, MobileNumber, FaxCountryCode, FaxAreaCode, Fax, IPAddress, Website)
    VALUES (UserName, Password, EmailID, FirstName, LastName, FALSE, ExhibitorId, SubExhibitorNo, ExhibitorId, SpaceId,
      SalutationId, Company, Address, City, StateId, State, CountryId, Pincode, TelephoneCountryCode, TelephoneAreaCode, TelephoneNumber,
      MobileCountryCode, MobileAreaCode, MobileNumber, FaxCountryCode, FaxAreaCode, Fax, IPAddress, Website);
    SET newId = LAST_INSERT_ID();
  END IF;
END//

CREATE OR REPLACE PROCEDURE sp_InsertSubExhibitorSpaceBooking(IN UserID INT, IN ExhibitorSpaceID INT, IN SubExhibitorNo INT, IN ExhibitonID INT, IN WhoAmIID VARCHAR(50), IN WhoAmIText VARCHAR(250), IN WhoAmIRegion INT, IN ManufacturingBaseCountry INT, IN BillingRegionId INT, IN CompanyName VARCHAR(250), IN Salutation VARCHAR(20), IN CoordinatorName VARCHAR(250), IN CoordinatorDesignation VARCHAR(250), IN CorrespondenceAddress VARCHAR(500), IN CorrespondenceCity VARCHAR(100), IN CorrespondenceStateId INT, IN CorrespondenceState VARCHAR(100), IN CorrespondenceCountryId INT, IN CorrespondencePincode VARCHAR(20), IN CorrespondenceTelephoneCountryCode VARCHAR(10), IN CorrespondenceTelephoneAreaCode VARCHAR(10), IN CorrespondenceTelephoneNumber VARCHAR(50), IN CorrespondenceMobileCountryCode VARCHAR(10), IN CorrespondenceMobileAreaCode VARCHAR(10), IN CorrespondenceMobileNumber VARCHAR(50), IN CorrespondenceFaxCountryCode VARCHAR(10), IN CorrespondenceFaxAreaCode VARCHAR(10), IN CorrespondenceFax VARCHAR(50), IN CoordinatorEmail VARCHAR(100), IN WebSite VARCHAR(250), IN HeadOfOrganisation VARCHAR(250), IN HeadOfOrganisationDesignation VARCHAR(250), IN HeadofOrganisationTelephoneCountryCode VARCHAR(10), IN HeadofOrganisationTelephoneAreaCode VARCHAR(10), IN HeadofOrganisationTelephoneNumber VARCHAR(50), IN HeadofOrganisationMobileCountryCode VARCHAR(10), IN HeadofOrganisationMobileAreaCode VARCHAR(10), IN HeadofOrganisationMobileNumber VARCHAR(50), IN HeadOfOrganisationEmail VARCHAR(100), IN NoSubExhibitors INT, IN BillingAddress VARCHAR(500), IN BillingCity VARCHAR(100), IN BillingStateId INT, IN BillingState VARCHAR(100), IN BillingCountryId INT, IN BillingPincode VARCHAR(20), IN BillingTelephoneCountryCode VARCHAR(10), IN BillingTelephoneAreaCode VARCHAR(10), IN BillingTelephoneNumber VARCHAR(50), IN BillingMobileCountryCode VARCHAR(10), IN BillingMobileAreaCode VARCHAR(10), IN BillingMobileNumber VARCHAR(50), IN BillingFaxCountryCode VARCHAR(10), IN BillingFaxAreaCode VARCHAR(10), IN BillingFax VARCHAR(50), IN BillingEmail VARCHAR(100), IN AllocatedGroup INT, IN Flag BOOLEAN, IN ConfirmationDate DATETIME, IN ProductGroups VARCHAR(500), IN ExhibitAreaId INT, IN Remarks VARCHAR(1000), IN BillingCurrency INT, IN StallCategoryID INT, IN StallArea DECIMAL(18,2), IN StallFrontMin DECIMAL(18,2), IN StallFrontMax DECIMAL(18,2), IN StallDepthMax DECIMAL(18,2), IN StallDepthMin DECIMAL(18,2), IN SpecialStallID INT, IN IAgree VARCHAR(50), IN IHaveRead BOOLEAN, IN Activated BOOLEAN, IN ActivatedDate DATETIME)
INSERT INTO SpaceBooking (UserID, ExhibitorSpaceID, SubExhibitorNo, ExhibitionID, WhoAmIID, WhoAmIText, WhoAmIRegion, ManufacturingBaseCountry,
  BillingRegionId, CompanyName, Salutation, CoordinatorName, CoordinatorDesignation, CorrespondenceAddress, CorrespondenceCity,
  CorrespondenceStateId, CorrespondenceState, CorrespondenceCountryId, CorrespondencePincode, CorrespondenceTelephoneCountryCode,
  CorrespondenceTelephoneAreaCode, CorrespondenceTelephoneNumber, CorrespondenceMobileCountryCode, CorrespondenceMobileAreaCode,
  CorrespondenceMobileNumber, CorrespondenceFaxCountryCode, CorrespondenceFaxAreaCode, CorrespondenceFax, CoordinatorEmail, WebSite,
  HeadOfOrganisation, HeadOfOrganisationDesignation, HeadofOrganisationTelephoneCountryCode, HeadofOrganisationTelephoneAreaCode,
  HeadofOrganisationTelephoneNumber, HeadofOrganisationMobileCountryCode, HeadofOrganisationMobileAreaCode, HeadofOrganisationMobileNumber,
  HeadOfOrganisationEmail, NoSubExhibitors, BillingAddress, BillingCity, BillingStateId, BillingState, BillingCountryId, BillingPincode,
  BillingTelephoneCountryCode, BillingTelephoneAreaCode, BillingTelephoneNumber, BillingMobileCountryCode, BillingMobileAreaCode,
  BillingMobileNumber, BillingFaxCountryCode, BillingFaxAreaCode, BillingFax, BillingEmail, AllocatedGroup, Flag, ConfirmationDate,
  ProductGroups, ExhibitAreaId, Remarks, BillingCurrency, StallCategoryID, StallArea, StallFrontMin, StallFrontMax, StallDepthMax,
  StallDepthMin, SpecialStallID, IAgree, IHaveRead, Activated, ActivatedDate)
VALUES (UserID, ExhibitorSpaceID, SubExhibitorNo, ExhibitonID, WhoAmIID, WhoAmIText, WhoAmIRegion, ManufacturingBaseCountry,
  BillingRegionId, CompanyName, Salutation, CoordinatorName, CoordinatorDesignation, CorrespondenceAddress, CorrespondenceCity,
  CorrespondenceStateId, CorrespondenceState, CorrespondenceCountryId, CorrespondencePincode, CorrespondenceTelephoneCountryCode,
  CorrespondenceTelephoneAreaCode, CorrespondenceTelephoneNumber, CorrespondenceMobileCountryCode, CorrespondenceMobileAreaCode,
  CorrespondenceMobileNumber, CorrespondenceFaxCountryCode, CorrespondenceFaxAreaCode, CorrespondenceFax, CoordinatorEmail, WebSite,
  HeadOfOrganisation, HeadOfOrganisationDesignation, HeadofOrganisationTelephoneCountryCode, HeadofOrganisationTelephoneAreaCode,
  HeadofOrganisationTelephoneNumber, HeadofOrganisationMobileCountryCode, HeadofOrganisationMobileAreaCode, HeadofOrganisationMobileNumber,
  HeadOfOrganisationEmail, NoSubExhibitors, BillingAddress, BillingCity, BillingStateId, BillingState, BillingCountryId, BillingPincode,
  BillingTelephoneCountryCode, BillingTelephoneAreaCode, BillingTelephoneNumber, BillingMobileCountryCode, BillingMobileAreaCode,
  BillingMobileNumber, BillingFaxCountryCode, BillingFaxAreaCode, BillingFax, BillingEmail, AllocatedGroup, Flag, ConfirmationDate,
  ProductGroups, ExhibitAreaId, Remarks, BillingCurrency, StallCategoryID, StallArea, StallFrontMin, StallFrontMax, StallDepthMax,
  StallDepthMin, SpecialStallID, IAgree, IHaveRead, Activated, ActivatedDate)//

DELIMITER ;
