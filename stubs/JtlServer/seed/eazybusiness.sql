-- Stand-in seed for JTL-Wawi's SQL Server (SQLite SQL): invented data, no real persons.
CREATE TABLE tMandant (kMandant INT, cName NVARCHAR(255), cDB NVARCHAR(255));
INSERT INTO tMandant VALUES (1, 'BrataVan Demo GmbH', 'eazybusiness'), (2, 'BrataVan Zweitmandant KG', 'eazybusiness_tm2');
CREATE TABLE tVersion (cVersion NVARCHAR(20));
INSERT INTO tVersion VALUES ('1.6.46.2');
CREATE TABLE tFirma (kFirma INT, cName NVARCHAR(255));
INSERT INTO tFirma VALUES (1, 'BrataVan Demo GmbH');
CREATE TABLE tKundenGruppe (kKundenGruppe INT, cName NVARCHAR(255));
INSERT INTO tKundenGruppe VALUES (1, 'Endkunden'), (2, 'Händler'), (3, 'Großkunden');
CREATE TABLE tkunde (kKunde INTEGER PRIMARY KEY, cKundenNr NVARCHAR(30), kKundenGruppe INT, cHerkunft NVARCHAR(255) COLLATE NOCASE, dErstellt DATETIME);
CREATE TABLE tAdresse (kAdresse INTEGER PRIMARY KEY, kKunde INT, nStandard INT, cFirma NVARCHAR(255), cAnrede NVARCHAR(30),
  cVorname NVARCHAR(255), cName NVARCHAR(255), cStrasse NVARCHAR(255), cPLZ NVARCHAR(24), cOrt NVARCHAR(255), cLand NVARCHAR(255),
  cISO NVARCHAR(5), cTel NVARCHAR(255), cMobil NVARCHAR(255), cFax NVARCHAR(255), cMail NVARCHAR(255));
CREATE TABLE tBestellung (kBestellung INTEGER PRIMARY KEY, tKunde_kKunde INT, cBestellNr NVARCHAR(40), dErstellt DATETIME, fGesamtsumme DECIMAL(18,2));

INSERT INTO tkunde VALUES
  (1, '10001', 1, 'Onlineshop', '2021-03-14 09:12:00'),
  (2, '10002', 2, 'Amazon', '2022-07-02 14:30:00'),
  (3, '10003', 1, 'eBay', '2025-11-20 18:05:00'),
  (4, '10004', 3, 'Onlineshop', '2020-01-08 08:00:00'),
  (5, '10005', 1, '', '2024-05-17 11:45:00'),
  (6, '10006', 1, 'Amazon', '2023-09-30 16:20:00'),
  (7, '10007', 2, 'eBay', '2025-02-11 10:10:00'),
  (8, '10008', 3, 'Onlineshop', '2019-06-25 13:00:00');
INSERT INTO tAdresse VALUES
  (1, 1, 1, '', 'Frau', 'Sabine', 'Kranzfeld', 'Lindenweg 12', '04109', 'Leipzig', 'Deutschland', 'DE', '0341 5550112', '0170 5550112', '', 'sabine.kranzfeld@example.com'),
  (2, 2, 1, 'Holzwerk Tannbach GmbH', 'Herr', 'Jörg', 'Lindemaier', 'Am Sägewerk 3', '83022', 'Rosenheim', 'Deutschland', 'DE', '08031 555020', '', '08031 555029', 'einkauf@holzwerk-tannbach.example.com'),
  (3, 3, 1, '', 'Frau', 'Mira', 'Oswaldt', 'Kastanienallee 41', '10435', 'Berlin', 'Deutschland', 'DE', '', '0152 5553041', '', 'mira.oswaldt@example.org'),
  (4, 4, 1, 'Frerich & Söhne KG', 'Frau', 'Almut', 'Frerich', 'Hafenstraße 7', '28195', 'Bremen', 'Deutschland', 'DE', '0421 555700', '0171 555701', '0421 555709', 'almut.frerich@frerich-soehne.example.com'),
  (5, 5, 1, '', 'Frau', 'Luise', 'Brammertz', 'Mühlgasse 5', '52062', 'Aachen', 'Deutschland', 'DE', '0241 5551905', '', '', 'l.brammertz@example.net'),
  (6, 6, 1, '', 'Herr', 'Tobias', 'Quendler', 'Kaiserstraße 88', '5020', 'Salzburg', 'Österreich', 'AT', '+43 662 555188', '+43 664 555188', '', 'tobias.quendler@example.com'),
  (7, 7, 1, 'Ostwind Bürobedarf e.K.', 'Herr', 'Henrik', 'Ostwald', 'Deichweg 19', '25813', 'Husum', 'Deutschland', 'DE', '04841 555190', '', '04841 555199', 'info@ostwind-buero.example.org'),
  (8, 8, 1, '', 'Frau', 'Greta', 'Wohlfahrt', 'Schillerplatz 2', '70173', 'Stuttgart', 'Deutschland', 'DE', '0711 555822', '0160 555822', '', 'greta.wohlfahrt@example.net'),
  (9, 2, 0, 'Holzwerk Tannbach GmbH', 'Herr', 'Jörg', 'Lindemaier', 'Industriering 14', '83026', 'Rosenheim', 'Deutschland', 'DE', '', '', '', ''),
  (10, 4, 0, 'Frerich & Söhne KG', 'Herr', 'Bendix', 'Frerich', 'Lagerhaus 2, Überseestadt', '28217', 'Bremen', 'Deutschland', 'DE', '', '', '', ''),
  (11, 6, 0, '', 'Herr', 'Tobias', 'Quendler', 'Bergstraße 3', '5400', 'Hallein', 'Österreich', 'AT', '', '', '', '');
INSERT INTO tBestellung VALUES
  (1, 8, 'AU2019-0001', '2019-07-12 21:00:00', 57.25),
  (2, 8, 'AU2019-0002', '2019-08-28 17:00:00', 173.80),
  (3, 8, 'AU2019-0003', '2019-10-14 13:00:00', 290.35),
  (4, 8, 'AU2019-0004', '2019-11-30 18:00:00', 406.90),
  (5, 4, 'AU2020-0005', '2020-01-21 12:00:00', 244.00),
  (6, 4, 'AU2020-0006', '2020-03-08 08:00:00', 360.55),
  (7, 4, 'AU2020-0007', '2020-04-24 13:00:00', 66.25),
  (8, 4, 'AU2020-0008', '2020-06-10 09:00:00', 182.80),
  (9, 4, 'AU2020-0009', '2020-07-27 14:00:00', 299.35),
  (10, 4, 'AU2020-0010', '2020-09-12 10:00:00', 415.90),
  (11, 1, 'AU2021-0011', '2021-03-24 10:12:00', 281.35),
  (12, 1, 'AU2021-0012', '2021-05-10 15:12:00', 397.90),
  (13, 1, 'AU2021-0013', '2021-06-26 11:12:00', 103.60),
  (14, 1, 'AU2021-0014', '2021-08-12 16:12:00', 220.15),
  (15, 1, 'AU2021-0015', '2021-09-28 12:12:00', 336.70),
  (16, 2, 'AU2022-0016', '2022-07-13 16:30:00', 131.95),
  (17, 2, 'AU2022-0017', '2022-08-29 21:30:00', 248.50),
  (18, 2, 'AU2022-0018', '2022-10-15 17:30:00', 365.05),
  (19, 2, 'AU2022-0019', '2022-12-01 22:30:00', 70.75),
  (20, 2, 'AU2023-0020', '2023-01-17 18:30:00', 187.30),
  (21, 2, 'AU2023-0021', '2023-03-05 14:30:00', 303.85),
  (22, 2, 'AU2023-0022', '2023-04-21 19:30:00', 420.40),
  (23, 6, 'AU2023-0023', '2023-10-15 22:20:00', 356.05),
  (24, 6, 'AU2023-0024', '2023-12-01 18:20:00', 61.75),
  (25, 6, 'AU2024-0025', '2024-01-17 23:20:00', 178.30),
  (26, 5, 'AU2024-0026', '2024-05-31 16:45:00', 94.60),
  (27, 7, 'AU2025-0027', '2025-02-27 17:10:00', 206.65),
  (28, 7, 'AU2025-0028', '2025-04-15 13:10:00', 323.20);
