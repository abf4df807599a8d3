-- Stand-in seed for JTL-Wawi's SQL Server (SQLite SQL): invented data, no real persons.
CREATE TABLE tVersion (cVersion NVARCHAR(20));
INSERT INTO tVersion VALUES ('1.6.46.2');
CREATE TABLE tFirma (kFirma INT, cName NVARCHAR(255));
INSERT INTO tFirma VALUES (1, 'BrataVan Zweitmandant KG');
CREATE TABLE tKundenGruppe (kKundenGruppe INT, cName NVARCHAR(255));
INSERT INTO tKundenGruppe VALUES (1, 'Endkunden'), (2, 'Händler'), (3, 'Großkunden');
CREATE TABLE tkunde (kKunde INTEGER PRIMARY KEY, cKundenNr NVARCHAR(30), kKundenGruppe INT, cHerkunft NVARCHAR(255) COLLATE NOCASE, dErstellt DATETIME);
CREATE TABLE tAdresse (kAdresse INTEGER PRIMARY KEY, kKunde INT, nStandard INT, cFirma NVARCHAR(255), cAnrede NVARCHAR(30),
  cVorname NVARCHAR(255), cName NVARCHAR(255), cStrasse NVARCHAR(255), cPLZ NVARCHAR(24), cOrt NVARCHAR(255), cLand NVARCHAR(255),
  cISO NVARCHAR(5), cTel NVARCHAR(255), cMobil NVARCHAR(255), cFax NVARCHAR(255), cMail NVARCHAR(255));
CREATE TABLE tBestellung (kBestellung INTEGER PRIMARY KEY, tKunde_kKunde INT, cBestellNr NVARCHAR(40), dErstellt DATETIME, fGesamtsumme DECIMAL(18,2));

INSERT INTO tkunde VALUES
  (1, '20001', 1, 'Onlineshop', '2023-04-03 10:00:00'),
  (2, '20002', 2, 'Amazon', '2024-08-19 15:30:00'),
  (3, '20003', 1, 'Onlineshop', '2025-06-07 09:45:00');
INSERT INTO tAdresse VALUES
  (1, 1, 1, '', 'Herr', 'Matthis', 'Ebersbacher', 'Rosenstraße 9', '90402', 'Nürnberg', 'Deutschland', 'DE', '0911 555409', '', '', 'matthis.ebersbacher@example.com'),
  (2, 2, 1, 'Kellerei Weinhold OHG', 'Frau', 'Carla', 'Weinhold', 'Weinbergweg 21', '55116', 'Mainz', 'Deutschland', 'DE', '06131 555210', '', '06131 555219', 'carla@kellerei-weinhold.example.org'),
  (3, 3, 1, '', 'Frau', 'Ida', 'Lorenzen', 'Fördeblick 6', '24103', 'Kiel', 'Deutschland', 'DE', '', '0175 555607', '', 'ida.lorenzen@example.net');
INSERT INTO tBestellung VALUES
  (1, 1, 'ZM2023-0001', '2023-04-13 11:00:00', 281.35),
  (2, 1, 'ZM2023-0002', '2023-05-30 16:00:00', 397.90),
  (3, 2, 'ZM2024-0003', '2024-08-30 17:30:00', 131.95);
