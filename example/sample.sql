-- Sample company data for the example's pay, print and label commands; load it after the setup has run.
INSERT INTO OCRD (CardCode, CardName, Country, Phone1, Cellular, E_Mail) VALUES
 ('C001', 'Brasserie Lambiek', 'BE', '+32 2 555 01 01', NULL, 'info@lambiek.example'),
 ('C002', 'Pharmacie Ocean', 'FR', '+262 262 55 01 02', '+262 692 55 01 02', 'contact@ocean.example'),
 ('C003', 'Maison Lumiere', 'FR', '+33 1 55 01 03', NULL, 'bonjour@lumiere.example'),
 ('C004', 'Kurhaus Alpen', 'CH', '+41 44 555 01 04', NULL, 'kurhaus@alpen.example');

INSERT INTO OITM (ItemCode, ItemName, SWeight1, U_BNComCod) VALUES
 ('A100', 'Massage oil 250 ml', 300, '3304 99 00 10'),
 ('A200', 'Sample sachet', 10, '3304 99 00 90');

INSERT INTO OINV (DocEntry, DocNum, CardCode, DocCur, DocTotal, GroupNum, ShipToCode, U_Bankcode, U_Cheque, U_Visacard) VALUES
 (1, 5001, 'C001', 'EUR', 60.5, 1, NULL, 'BE-KBC', '123456', NULL),
 (2, 5002, 'C002', 'EUR', 40, 5, 'Pharmacie Ocean Saint-Denis', NULL, NULL, 'VISA-7781'),
 (3, 5003, 'C003', 'EUR', 0, 15, NULL, NULL, NULL, NULL),
 (4, 5004, 'C004', 'CHF', 80, 10, NULL, NULL, NULL, NULL);

INSERT INTO INV1 (DocEntry, ItemCode, Quantity, LineTotal) VALUES
 (1, 'A100', 2, 50), (1, 'A200', 1, 10.5),
 (2, 'A100', 1, 40), (2, 'A200', 5, 0),
 (3, 'A100', 1, 12.5),
 (4, 'A100', 2, 80);

INSERT INTO INV12 (DocEntry, StreetS, BlockS, ZipCodeS, CityS, CountryS, StreetB, BlockB, ZipCodeB, CityB, CountryB) VALUES
 (1, NULL, NULL, NULL, NULL, NULL, 'Rue Haute 12', NULL, '1000', 'Bruxelles', 'BE'),
 (2, '5 Rue de Paris', 'Bat. B', '97400', 'Saint-Denis', 'FR', '5 Rue de Paris', NULL, '97400', 'Saint-Denis', 'FR'),
 (3, NULL, NULL, NULL, NULL, NULL, '8 Rue de Rivoli', NULL, 'FR-75001', 'Paris', 'FR'),
 (4, 'Bahnhofstrasse 1', NULL, '8001', 'Zurich', 'CH', 'Bahnhofstrasse 1', NULL, '8001', 'Zurich', 'CH');

INSERT INTO [@TORDENIA_EN_CN23] (Code, Name) VALUES ('RE', 'Reunion'), ('CH', 'Switzerland'), ('US', 'United States');
