-- The tables that several groups of procedures share. Each later file creates the tables that only
-- its own procedures use. The schema ships no data.

CREATE OR REPLACE TABLE UserMaster (
  UserID INT AUTO_INCREMENT PRIMARY KEY,
  UserName VARCHAR(50) NOT NULL,
  Password VARCHAR(250) NOT NULL,
  EmailID VARCHAR(100),
  FirstName VARCHAR(1000),
  LastName VARCHAR(1000),
  IsAdmin BOOLEAN NOT NULL DEFAULT FALSE,
  IsActive BOOLEAN NOT NULL DEFAULT TRUE,
  CreatedBy INT,
  SubExhibitorNo INT,
  ExhibitorId INT,
  SpaceId INT,
  SalutationId INT,
  Company VARCHAR(250),
  Address VARCHAR(500),
  City VARCHAR(100),
  StateId INT,
  State VARCHAR(100),
  CountryId INT,
  Pincode VARCHAR(20),
  TelephoneCountryCode VARCHAR(10),
  TelephoneAreaCode VARCHAR(10),
  TelephoneNumber VARCHAR(50),
  MobileCountryCode VARCHAR(10),
  MobileAreaCode VARCHAR(10),
  MobileNumber VARCHAR(50),
  FaxCountryCode VARCHAR(10),
  FaxAreaCode VARCHAR(10),
  Fax VARCHAR(50),
  IPAddress VARCHAR(50),
  Website VARCHAR(250)
);

CREATE OR REPLACE TABLE LoginDetails (
  LoginID INT AUTO_INCREMENT PRIMARY KEY,
  UserID INT NOT NULL,
  IPAddress VARCHAR(50),
  LoginTime DATETIME NOT NULL
);

CREATE OR REPLACE TABLE MenuMaster (
  MenuId INT AUTO_INCREMENT PRIMARY KEY,
  ParentId INT NOT NULL DEFAULT 0,
  MenuName VARCHAR(100),
  PageURL VARCHAR(250),
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE UserMenuRights (
  UserId INT NOT NULL,
  MenuId INT NOT NULL,
  ViewRights BOOLEAN NOT NULL DEFAULT FALSE,
  AddRights BOOLEAN NOT NULL DEFAULT FALSE,
  DeleteRights BOOLEAN NOT NULL DEFAULT FALSE,
  EditRights BOOLEAN NOT NULL DEFAULT FALSE,
  PrintRights BOOLEAN NOT NULL DEFAULT FALSE,
  MailRights BOOLEAN NOT NULL DEFAULT FALSE,
  Approval1 BOOLEAN NOT NULL DEFAULT FALSE,
  Approval2 BOOLEAN NOT NULL DEFAULT FALSE,
  AuditRights BOOLEAN NOT NULL DEFAULT FALSE,
  PRIMARY KEY (UserId, MenuId)
);

CREATE OR REPLACE TABLE WebsitePageMaster (
  WebsitePageMasterId INT AUTO_INCREMENT PRIMARY KEY,
  PageName VARCHAR(100) NOT NULL,
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE BannerMaster (
  BannerID INT AUTO_INCREMENT PRIMARY KEY,
  BannerToolTip VARCHAR(250),
  BannerImage VARCHAR(250),
  BackgroundImage VARCHAR(150),
  IsActive BOOLEAN NOT NULL DEFAULT FALSE,
  WebsitePageMasterID INT NOT NULL DEFAULT 0,
  ProductID INT NOT NULL DEFAULT 0,
  DisplayOrder INT NOT NULL DEFAULT 0,
  CreatedBy INT,
  EditedBy INT
);

CREATE OR REPLACE TABLE ProductMaster (
  ProductId INT AUTO_INCREMENT PRIMARY KEY,
  ParentId INT NOT NULL DEFAULT 0,
  Product VARCHAR(250),
  HasChild BOOLEAN NOT NULL DEFAULT FALSE,
  ProductCode VARCHAR(50),
  HasSizes BOOLEAN NOT NULL DEFAULT FALSE,
  ProductDescription TEXT,
  UsedForImage VARCHAR(250),
  IsFastMoversOnHome BOOLEAN NOT NULL DEFAULT FALSE,
  UsedForText TEXT,
  Feature TEXT,
  OptionalFeatures TEXT,
  Size VARCHAR(50),
  Guage INT,
  PackQty INT,
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE ContentMaster (
  ContentMasterID INT AUTO_INCREMENT PRIMARY KEY,
  PageID INT NOT NULL DEFAULT 0,
  ProductID INT NOT NULL DEFAULT 0,
  ProductName VARCHAR(250),
  ContentText VARCHAR(7000),
  Section VARCHAR(250)
);

CREATE OR REPLACE TABLE FAQMaster (
  FAQID INT AUTO_INCREMENT PRIMARY KEY,
  FAQQuestion VARCHAR(500),
  FAQAnswer TEXT,
  Activate BOOLEAN NOT NULL DEFAULT FALSE,
  DisplayOrder INT NOT NULL DEFAULT 0,
  CreatedBy INT
);

CREATE OR REPLACE TABLE ArticleMaster (
  ArticleID INT AUTO_INCREMENT PRIMARY KEY,
  Title VARCHAR(500),
  ArticleText TEXT,
  Activate BOOLEAN NOT NULL DEFAULT FALSE,
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE TeamMaster (
  TeamID INT AUTO_INCREMENT PRIMARY KEY,
  MemberName VARCHAR(50),
  Designation VARCHAR(250),
  Photograph VARCHAR(250),
  Description VARCHAR(1000),
  Activate BOOLEAN NOT NULL DEFAULT FALSE,
  DisplayOrder INT NOT NULL DEFAULT 0,
  CreatedBy INT
);

CREATE OR REPLACE TABLE EventMaster (
  EventID INT AUTO_INCREMENT PRIMARY KEY,
  EventTitle VARCHAR(500),
  Activate BOOLEAN NOT NULL DEFAULT FALSE,
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE EventImages (
  ImageID INT AUTO_INCREMENT PRIMARY KEY,
  EventID INT NOT NULL,
  ImageName VARCHAR(150),
  Description VARCHAR(1000),
  Activate BOOLEAN NOT NULL DEFAULT FALSE,
  DisplayOrder INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE ExhibitionMaster (
  ExhibitionId INT AUTO_INCREMENT PRIMARY KEY,
  ExhibitionName VARCHAR(250),
  IsCurrent BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE OR REPLACE TABLE FormMaster (
  FormId INT AUTO_INCREMENT PRIMARY KEY,
  ExhibitionId INT NOT NULL DEFAULT 0,
  FormName VARCHAR(250),
  FormURL VARCHAR(250)
);

CREATE OR REPLACE TABLE CurrencyMaster (
  CurrencyId INT AUTO_INCREMENT PRIMARY KEY,
  CurrencyName VARCHAR(50),
  RegionID INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE SpaceBooking (
  SpaceId INT AUTO_INCREMENT PRIMARY KEY,
  ExhibitionID INT NOT NULL,
  UserID INT NOT NULL,
  ExhibitorSpaceID INT NOT NULL DEFAULT 0,
  SubExhibitorNo INT NOT NULL DEFAULT 0,
  CompanyName VARCHAR(250),
  Activated BOOLEAN NOT NULL DEFAULT FALSE,
  ActivatedDate DATETIME,
  HallId INT NOT NULL DEFAULT 0,
  WhoAmIID VARCHAR(50),
  WhoAmIText VARCHAR(250),
  WhoAmIRegion INT,
  ManufacturingBaseCountry INT,
  BillingRegionId INT,
  Salutation VARCHAR(20),
  CoordinatorName VARCHAR(250),
  CoordinatorDesignation VARCHAR(250),
  CorrespondenceAddress VARCHAR(500),
  CorrespondenceCity VARCHAR(100),
  CorrespondenceStateId INT,
  CorrespondenceState VARCHAR(100),
  CorrespondenceCountryId INT,
  CorrespondencePincode VARCHAR(20),
  CorrespondenceTelephoneCountryCode VARCHAR(10),
  CorrespondenceTelephoneAreaCode VARCHAR(10),
  CorrespondenceTelephoneNumber VARCHAR(50),
  CorrespondenceMobileCountryCode VARCHAR(10),
  CorrespondenceMobileAreaCode VARCHAR(10),
  CorrespondenceMobileNumber VARCHAR(50),
  CorrespondenceFaxCountryCode VARCHAR(10),
  CorrespondenceFaxAreaCode VARCHAR(10),
  CorrespondenceFax VARCHAR(50),
  CoordinatorEmail VARCHAR(100),
  WebSite VARCHAR(250),
  HeadOfOrganisation VARCHAR(250),
  HeadOfOrganisationDesignation VARCHAR(250),
  HeadofOrganisationTelephoneCountryCode VARCHAR(10),
  HeadofOrganisationTelephoneAreaCode VARCHAR(10),
  HeadofOrganisationTelephoneNumber VARCHAR(50),
  HeadofOrganisationMobileCountryCode VARCHAR(10),
  HeadofOrganisationMobileAreaCode VARCHAR(10),
  HeadofOrganisationMobileNumber VARCHAR(50),
  HeadOfOrganisationEmail VARCHAR(100),
  NoSubExhibitors INT,
  BillingAddress VARCHAR(500),
  BillingCity VARCHAR(100),
  BillingStateId INT,
  BillingState VARCHAR(100),
  BillingCountryId INT,
  BillingPincode VARCHAR(20),
  BillingTelephoneCountryCode VARCHAR(10),
  BillingTelephoneAreaCode VARCHAR(10),
  BillingTelephoneNumber VARCHAR(50),
  BillingMobileCountryCode VARCHAR(10),
  BillingMobileAreaCode VARCHAR(10),
  BillingMobileNumber VARCHAR(50),
  BillingFaxCountryCode VARCHAR(10),
  BillingFaxAreaCode VARCHAR(10),
  BillingFax VARCHAR(50),
  BillingEmail VARCHAR(100),
  AllocatedGroup INT,
  Flag BOOLEAN NOT NULL DEFAULT FALSE,
  ConfirmationDate DATETIME,
  ProductGroups VARCHAR(500),
  ExhibitAreaId INT,
  Remarks VARCHAR(1000),
  BillingCurrency INT,
  StallCategoryID INT,
  StallArea DECIMAL(18,2),
  StallFrontMin DECIMAL(18,2),
  StallFrontMax DECIMAL(18,2),
  StallDepthMax DECIMAL(18,2),
  StallDepthMin DECIMAL(18,2),
  SpecialStallID INT,
  IAgree VARCHAR(50),
  IHaveRead BOOLEAN NOT NULL DEFAULT FALSE,
  StallNo VARCHAR(50),
  Loyalty BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE OR REPLACE TABLE Installment (
  InstallmentId INT AUTO_INCREMENT PRIMARY KEY,
  ExhibitionId INT NOT NULL,
  KeyId INT NOT NULL DEFAULT 0,
  InstallmentNo INT NOT NULL DEFAULT 1,
  Percentage DECIMAL(18,2),
  DueDate DATETIME
);

CREATE OR REPLACE TABLE Ledger (
  UniqueTransactionId INT AUTO_INCREMENT PRIMARY KEY,
  ExhibitionId INT NOT NULL,
  UserID INT NOT NULL DEFAULT 0,
  FormId INT NOT NULL DEFAULT 0,
  FormKeyId INT NOT NULL DEFAULT 0,
  VType VARCHAR(20),
  AccountCodeId INT NOT NULL DEFAULT 0,
  DrCr VARCHAR(2),
  Amount DECIMAL(18,2) NOT NULL DEFAULT 0,
  TransactionDate DATETIME,
  Narration VARCHAR(500),
  IsTransferred BOOLEAN NOT NULL DEFAULT FALSE,
  InstallmentId INT NOT NULL DEFAULT 0,
  WithEarlyBirdDiscount BOOLEAN NOT NULL DEFAULT FALSE
);

CREATE OR REPLACE TABLE RegionMaster (
  RegionId INT AUTO_INCREMENT PRIMARY KEY,
  RegionName VARCHAR(100)
);

CREATE OR REPLACE TABLE CountryMaster (
  CountryId INT AUTO_INCREMENT PRIMARY KEY,
  CountryName VARCHAR(100),
  RegionId INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE StateMaster (
  StateId INT AUTO_INCREMENT PRIMARY KEY,
  StateName VARCHAR(100),
  CountryId INT NOT NULL DEFAULT 0
);

CREATE OR REPLACE TABLE HallMaster (
  HallId INT AUTO_INCREMENT PRIMARY KEY,
  HallName VARCHAR(100),
  HallMail VARCHAR(100)
);

CREATE OR REPLACE TABLE StallCategoryMaster (
  CategoryID INT AUTO_INCREMENT PRIMARY KEY,
  CategoryName VARCHAR(100),
  IsSpecial BOOLEAN NOT NULL DEFAULT FALSE
);
