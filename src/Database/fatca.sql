-- Tables of the FATCA_Return database. Safe to load again: it creates what is missing and keeps
-- the rows that are there. MariaDB runs with lower_case_table_names=1, since the code spells some
-- table names in several cases.

CREATE TABLE IF NOT EXISTS UserDetails (
    LOGINID VARCHAR(100) NOT NULL PRIMARY KEY,
    PASSWORD VARCHAR(255) NOT NULL,
    NAME VARCHAR(200) NULL,
    QUESTIONID INT NULL,
    ANSWER VARCHAR(200) NULL
);

CREATE TABLE IF NOT EXISTS TBLQUESTIONS (
    QUESTIONID INT NOT NULL PRIMARY KEY,
    QUESTION VARCHAR(200) NOT NULL
);

INSERT IGNORE INTO TBLQUESTIONS (QUESTIONID, QUESTION) VALUES
    (1, 'What is the name of your first school?'),
    (2, 'In which city were you born?'),
    (3, 'What was the name of your first pet?'),
    (4, 'What is your mother''s maiden name?');

-- One row; REGKEY stays NULL until the program is registered.
CREATE TABLE IF NOT EXISTS tblintroinformation (
    REGKEY TEXT NULL
);

INSERT INTO tblintroinformation (REGKEY)
    SELECT NULL FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblintroinformation);

CREATE TABLE IF NOT EXISTS TBL_HISTORY (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    USERID VARCHAR(100) NULL,
    REPORTING_DATE DATETIME NULL,
    RETURN_NAME VARCHAR(200) NULL,
    STATUS VARCHAR(50) NULL,
    OUTPUT_FILE VARCHAR(255) NULL,
    File_Path VARCHAR(1000) NULL
);

CREATE TABLE IF NOT EXISTS TBLLOG (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    USER VARCHAR(100) NULL,
    DATE_TIME DATETIME NULL,
    ERROR_MESSAGE TEXT NULL,
    FUNCTION_NAME VARCHAR(200) NULL,
    FUNCTION_DESCRIPTION TEXT NULL
);

CREATE TABLE IF NOT EXISTS RETURNDTL (
    ReturnID INT NOT NULL PRIMARY KEY,
    ReturnName VARCHAR(200) NOT NULL,
    ACTIVE TINYINT NOT NULL DEFAULT 1
);

INSERT IGNORE INTO RETURNDTL (ReturnID, ReturnName, ACTIVE) VALUES (1001, 'Form 61B', 1);

-- Form 61B data, read by the queries of Config/1001/XML_Query.xml.
-- CreationInfo and PartAStatementDetails hold one row each. Part B rows link to their account
-- through PartBReportDetails_Id, which holds the account's ADReportSerialNumber. Amounts are read
-- as text and dates as yyyy-MM-dd, so the XML does not depend on the machine's culture.

CREATE TABLE IF NOT EXISTS CreationInfo (
    SWVersionNo VARCHAR(50) NULL,
    SWCreatedBy VARCHAR(200) NULL,
    XMLCreatedBy VARCHAR(200) NULL,
    IntermediaryCity VARCHAR(100) NULL,
    FormName VARCHAR(50) NULL,
    Description VARCHAR(500) NULL,
    AssessmentYear VARCHAR(20) NULL,
    SchemaVer VARCHAR(20) NULL,
    FormVer VARCHAR(20) NULL
);

CREATE TABLE IF NOT EXISTS PartAStatementDetails (
    RENameOfTheEntity VARCHAR(200) NULL,
    REITDREIN VARCHAR(50) NULL,
    REGIIN VARCHAR(50) NULL,
    RERegistrationNo VARCHAR(50) NULL,
    REReportingEntityCategory VARCHAR(20) NULL,
    SDStatementType VARCHAR(20) NULL,
    SDStatementNumber VARCHAR(50) NULL,
    SDOriginalStatementId VARCHAR(50) NULL,
    SDCorrectionReason VARCHAR(200) NULL,
    SDStatementDate DATE NULL,
    SDReportingPeriod VARCHAR(20) NULL,
    SDReportType VARCHAR(20) NULL,
    SDNoOfReports INT NULL,
    PODName VARCHAR(200) NULL,
    PODDesignation VARCHAR(100) NULL,
    PODAddress VARCHAR(500) NULL,
    PODCityTown VARCHAR(100) NULL,
    PODPostalCode VARCHAR(20) NULL,
    PODStateCode VARCHAR(20) NULL,
    PODCountryCode VARCHAR(2) NULL,
    PODTelephone_StdCode VARCHAR(10) NULL,
    PODTelephone_PhoneNo VARCHAR(20) NULL,
    PODMobile VARCHAR(20) NULL,
    PODFax_StdCode VARCHAR(10) NULL,
    PODFax_PhoneNo VARCHAR(20) NULL,
    PODEmail VARCHAR(200) NULL
);

CREATE TABLE IF NOT EXISTS PartBReportDetails (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ADReportSerialNumber VARCHAR(50) NOT NULL,
    ADOriginalReportSerialNumber VARCHAR(50) NULL,
    ADAccountCategory VARCHAR(20) NULL,
    ADAccountType VARCHAR(20) NULL,
    ADAccountNumber VARCHAR(100) NULL,
    ADAccountNumberType VARCHAR(20) NULL,
    ADAccountHolderName VARCHAR(200) NULL,
    ADAccountStatus VARCHAR(20) NULL,
    ADAccountTreatment VARCHAR(20) NULL,
    ADSelfCertification VARCHAR(20) NULL,
    ADDocumentationStatus VARCHAR(20) NULL,
    ADDateClosureAccount DATE NULL,
    BDBranchNumberType VARCHAR(20) NULL,
    BDBranchReferenceNumber VARCHAR(50) NULL,
    BDBranchName VARCHAR(200) NULL,
    BDBranchAddress VARCHAR(500) NULL,
    BDCityTown VARCHAR(100) NULL,
    BDStateCode VARCHAR(20) NULL,
    BDPostalCode VARCHAR(20) NULL,
    BDCountryCode VARCHAR(2) NULL,
    BDTelephone_StdCode VARCHAR(10) NULL,
    BDTelephone_PhoneNo VARCHAR(20) NULL,
    BDMobile VARCHAR(20) NULL,
    BDFax_StdCode VARCHAR(10) NULL,
    BDFax_PhoneNo VARCHAR(20) NULL,
    BDEmail VARCHAR(200) NULL,
    ASAccCurrCode VARCHAR(3) NULL,
    ASAccountBalance DECIMAL(20,2) NULL,
    ASAggregateGrossInterest DECIMAL(20,2) NULL,
    ASAggregateGrossDividend DECIMAL(20,2) NULL,
    ASGrossProceedsSaleProperty DECIMAL(20,2) NULL,
    ASAggregateGrossOtherIncome DECIMAL(20,2) NULL,
    ASAggregateGrossAmountCreditedAcc DECIMAL(20,2) NULL,
    ASAggregateGrossAmountDebitedAcc DECIMAL(20,2) NULL
);

CREATE TABLE IF NOT EXISTS IndividualDtls (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PartBReportDetails_Id VARCHAR(50) NOT NULL,
    IDName VARCHAR(200) NULL,
    IDNameType VARCHAR(20) NULL,
    IDPrecedingTitle VARCHAR(50) NULL,
    IDTitle VARCHAR(50) NULL,
    IDFirstName VARCHAR(100) NULL,
    IDMiddleName VARCHAR(100) NULL,
    IDNamePrefix VARCHAR(50) NULL,
    IDLastName VARCHAR(100) NULL,
    IDGenerationIdentifier VARCHAR(50) NULL,
    IDSuffix VARCHAR(50) NULL,
    IDGeneralSuffix VARCHAR(50) NULL,
    IDCustomerID VARCHAR(50) NULL,
    IDFatherName VARCHAR(200) NULL,
    IDSpouseName VARCHAR(200) NULL,
    IDGender VARCHAR(10) NULL,
    IDPAN VARCHAR(20) NULL,
    IDAadhaarNumber VARCHAR(20) NULL,
    IDIdentificationType VARCHAR(20) NULL,
    IDIdentificationNumber VARCHAR(50) NULL,
    IDOccupationType VARCHAR(20) NULL,
    IDOccupation VARCHAR(100) NULL,
    IDBirthDate DATE NULL,
    IDNationality VARCHAR(2) NULL,
    IDCountryOfResidence VARCHAR(2) NULL,
    IDPlaceOfBirth VARCHAR(100) NULL,
    IDCitySubEntityOfBirth VARCHAR(100) NULL,
    IDCountryOfBirth VARCHAR(2) NULL,
    IDFormerCountryName VARCHAR(100) NULL,
    IDTIN VARCHAR(50) NULL,
    IDTINIssuingCountry VARCHAR(2) NULL,
    IDAddressType VARCHAR(20) NULL,
    IDAddressFree VARCHAR(500) NULL,
    IDStreet VARCHAR(200) NULL,
    IDBuildingIdentifier VARCHAR(100) NULL,
    IDSuiteIdentifier VARCHAR(100) NULL,
    IDFloorIdentifier VARCHAR(100) NULL,
    IDDistrictName VARCHAR(100) NULL,
    IDPOB VARCHAR(50) NULL,
    IDCity VARCHAR(100) NULL,
    IDPostCode VARCHAR(20) NULL,
    IDState VARCHAR(50) NULL,
    IDCountryCode VARCHAR(2) NULL,
    Pri_StdCode VARCHAR(10) NULL,
    Pri_PhoneNo VARCHAR(20) NULL,
    Pri_Mobile VARCHAR(20) NULL,
    Oth_StdCode VARCHAR(10) NULL,
    Oth_PhoneNo VARCHAR(20) NULL,
    Oth_Mobile VARCHAR(20) NULL,
    IDRemarks VARCHAR(500) NULL
);

CREATE TABLE IF NOT EXISTS LegalEntityDtls (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PartBReportDetails_Id VARCHAR(50) NOT NULL,
    LEDNameOfTheEntity VARCHAR(200) NULL,
    LEDNameType VARCHAR(20) NULL,
    LEDCustomerID VARCHAR(50) NULL,
    LEDAccountHolderTypeForUSReportablePerson VARCHAR(20) NULL,
    LEDAccountHolderTypeForOtherReportablePerson VARCHAR(20) NULL,
    LEDEntityConstitutionType VARCHAR(20) NULL,
    LEDDateOfIncorporation DATE NULL,
    LEDNatureOfBusiness VARCHAR(200) NULL,
    LEDBussinessCode VARCHAR(20) NULL,
    LEDPAN VARCHAR(20) NULL,
    LEDIdentificationType VARCHAR(20) NULL,
    LEDIdentificationNo VARCHAR(50) NULL,
    LEDIdentificationIissuingCountry VARCHAR(2) NULL,
    LEDPlaceOfIncorporation VARCHAR(100) NULL,
    LEDCountryOfIncorporation VARCHAR(2) NULL,
    LEDCountryOfResidence VARCHAR(2) NULL,
    LEDTIN VARCHAR(50) NULL,
    LEDTINIssuingCountry VARCHAR(2) NULL,
    LEDAddressType VARCHAR(20) NULL,
    LEDAddressFree VARCHAR(500) NULL,
    LEDStreet VARCHAR(200) NULL,
    LEDBuildingIdentifier VARCHAR(100) NULL,
    LEDSuiteIdentifier VARCHAR(100) NULL,
    LEDFloorIdentifier VARCHAR(100) NULL,
    LEDDistrictName VARCHAR(100) NULL,
    LEDPOB VARCHAR(50) NULL,
    LEDCity VARCHAR(100) NULL,
    LEDPostCode VARCHAR(20) NULL,
    LEDState VARCHAR(50) NULL,
    LEDCountryCode VARCHAR(2) NULL,
    LED_Pri_StdCode VARCHAR(10) NULL,
    LED_Pri_PhoneNo VARCHAR(20) NULL,
    LED_Pri_Mobile VARCHAR(20) NULL,
    LED_Oth_StdCode VARCHAR(10) NULL,
    LED_Oth_PhoneNo VARCHAR(20) NULL,
    LED_Oth_Mobile VARCHAR(20) NULL,
    LEDOtherContactNumber VARCHAR(20) NULL,
    LEDRemarks VARCHAR(500) NULL
);

CREATE TABLE IF NOT EXISTS ControlPersonDtls (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    PartBReportDetails_Id VARCHAR(50) NOT NULL,
    CPDControllingPersonType VARCHAR(20) NULL,
    CPDName VARCHAR(200) NULL,
    CPDNameType VARCHAR(20) NULL,
    CPDPrecedingTitle VARCHAR(50) NULL,
    CPDTitle VARCHAR(50) NULL,
    CPDFirstName VARCHAR(100) NULL,
    CPDMiddleName VARCHAR(100) NULL,
    CPDNamePrefix VARCHAR(50) NULL,
    CPDLastName VARCHAR(100) NULL,
    CPDGenerationIdentifier VARCHAR(50) NULL,
    CPDSuffix VARCHAR(50) NULL,
    CPDGeneralSuffix VARCHAR(50) NULL,
    CPDCustomerID VARCHAR(50) NULL,
    CPDFatherName VARCHAR(200) NULL,
    CPDSpouseName VARCHAR(200) NULL,
    CPDGender VARCHAR(10) NULL,
    CPDPan VARCHAR(20) NULL,
    CPDAadhaarNumber VARCHAR(20) NULL,
    CPDIdentificationType VARCHAR(20) NULL,
    CPDIdentificationNumber VARCHAR(50) NULL,
    CPDOccupationType VARCHAR(20) NULL,
    CPDOccupation VARCHAR(100) NULL,
    CPDBirthDate DATE NULL,
    CPDNationality VARCHAR(2) NULL,
    CPDCountryOfResidence VARCHAR(2) NULL,
    CPDPlaceOfBirth VARCHAR(100) NULL,
    CPDCountryOfBirth VARCHAR(2) NULL,
    CPDFormerCountryName VARCHAR(100) NULL,
    CPDTIN VARCHAR(50) NULL,
    CPDTINIssuingCountry VARCHAR(2) NULL,
    CPDAddressType VARCHAR(20) NULL,
    CPDAddressFree VARCHAR(500) NULL,
    CPDStreet VARCHAR(200) NULL,
    CPDBuildingIdentifier VARCHAR(100) NULL,
    CPDSuiteIdentifier VARCHAR(100) NULL,
    CPDFloorIdentifier VARCHAR(100) NULL,
    CPDDistrictName VARCHAR(100) NULL,
    CPDPOB VARCHAR(50) NULL,
    CPDCity VARCHAR(100) NULL,
    CPDPostCode VARCHAR(20) NULL,
    CPDState VARCHAR(50) NULL,
    CPDCountryCode VARCHAR(2) NULL,
    CPD_Pri_StdCode VARCHAR(10) NULL,
    CPD_Pri_PhoneNo VARCHAR(20) NULL,
    CPD_Pri_Mobile VARCHAR(20) NULL,
    CPD_Oth_StdCode VARCHAR(10) NULL,
    CPD_Oth_PhoneNo VARCHAR(20) NULL,
    CPD_Oth_Mobile VARCHAR(20) NULL,
    CPDRemarks VARCHAR(500) NULL
);
