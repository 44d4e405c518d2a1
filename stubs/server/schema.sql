-- The stand-in sync server's own data (see ixrovan_server.py). The client data tables are those of
-- ixrovan.sql, with the client each row belongs to where its parent does not tell it.
CREATE TABLE client (id INTEGER PRIMARY KEY, name VARCHAR NOT NULL, registrationCode VARCHAR NOT NULL);
CREATE TABLE user (userid INTEGER PRIMARY KEY, client_id BIGINT NOT NULL, userName VARCHAR NOT NULL, password VARCHAR NOT NULL, firstName VARCHAR, lastName VARCHAR);
CREATE TABLE extrausersyncinfo (user_id BIGINT, roleName VARCHAR);
CREATE TABLE userrolemcs (user_id BIGINT, mcs_id BIGINT);
CREATE TABLE userrolelocation (user_id BIGINT, location_id BIGINT);
CREATE TABLE location (id INTEGER PRIMARY KEY, name VARCHAR, parentLocation_id BIGINT, locationOrder INTEGER, healthAndSafetyRisks VARCHAR, client_id BIGINT NOT NULL, riskRating INTEGER, locationTypeText VARCHAR);
CREATE TABLE assettype (id INTEGER PRIMARY KEY, client_id BIGINT NOT NULL, aname VARCHAR, assettypedescription VARCHAR);
CREATE TABLE asset (id INTEGER PRIMARY KEY, name VARCHAR, assetStatus VARCHAR, barcode VARCHAR, assetIdentifier VARCHAR, assettype_id BIGINT, location_id BIGINT, riskRating INTEGER, groupcode1 VARCHAR, groupcode2 VARCHAR);
CREATE TABLE assetattributedefinition (id INTEGER PRIMARY KEY, assettype_id BIGINT, attributeName VARCHAR, dtype VARCHAR);
CREATE TABLE fixedchoiceassetattributedef (id BIGINT, optionsString VARCHAR);
CREATE TABLE simpleassetattributedefnition (id BIGINT, attrType VARCHAR);
CREATE TABLE assetattributedetail (id INTEGER PRIMARY KEY, asset_id BIGINT, assetattributedefinition_id BIGINT, attributetext VARCHAR);
CREATE TABLE test (id INTEGER PRIMARY KEY, assettype_id BIGINT, name VARCHAR, description VARCHAR, measureUnits VARCHAR, dtype VARCHAR, ResultComplianceRequiringNote VARCHAR, testOrder INTEGER, masterComplianceScheme BIGINT, isHourlySchedule BOOLEAN NOT NULL DEFAULT 0, minTolerance DOUBLE NOT NULL DEFAULT 0, maxTolerance DOUBLE NOT NULL DEFAULT 0);
CREATE TABLE computationtesttype (id BIGINT, expression VARCHAR, outerMin DOUBLE, midMin DOUBLE, midMax DOUBLE, outerMax DOUBLE, decimalPlaces INTEGER);
CREATE TABLE numbertesttype (id BIGINT, numResults INTEGER, testResultOption VARCHAR, individualResults BOOLEAN, outerMin DOUBLE, midMin DOUBLE, midMax DOUBLE, outerMax DOUBLE, probeType VARCHAR, decimalPlaces INTEGER, probeDurationInSeconds INTEGER);
CREATE TABLE texttesttype (id BIGINT, minLength INTEGER, maxLength INTEGER, regexExpression VARCHAR, regexDescription VARCHAR, content VARCHAR);
CREATE TABLE optiongroup (test_id BIGINT, comment VARCHAR, status VARCHAR);
CREATE TABLE testschedule (test_id BIGINT, asset_id BIGINT, testDateString VARCHAR, mintolerancedate VARCHAR, maxtolerancedate VARCHAR);
CREATE TABLE autonote (id INTEGER PRIMARY KEY, client_id BIGINT NOT NULL, note VARCHAR);
-- Registered handhelds: each may load the clients that share its registration code.
CREATE TABLE handheld (handheldID VARCHAR PRIMARY KEY, friendlyName VARCHAR, registrationCode VARCHAR, user_id BIGINT, registered VARCHAR);
-- Rows uploaded by handhelds: what each upload uuid became here, and the results kept.
CREATE TABLE upload (uuid VARCHAR PRIMARY KEY, kind VARCHAR, server_id BIGINT);
CREATE TABLE result (uuid VARCHAR PRIMARY KEY, handheldID VARCHAR, asset_id BIGINT, test_id BIGINT, takenByUserId BIGINT, resultCompliance VARCHAR, resultNumber DOUBLE, resultDate BIGINT, resultText VARCHAR, barcodeScanned INT, probeCaptured INT, couldNotTest INT, testDate BIGINT, testDateString VARCHAR, resultDateString VARCHAR);
CREATE TABLE resultnote (result_id VARCHAR, watchUserList VARCHAR, immediateActionRequired BOOLEAN, text VARCHAR, status VARCHAR);
CREATE TABLE document (submissionUuid VARCHAR PRIMARY KEY, result_id VARCHAR, filename VARCHAR, description VARCHAR, keywords VARCHAR, bytes BLOB);
