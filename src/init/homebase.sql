-- Starter database of HomeBase: the lookup list types and items the program needs to start, and its data version.
-- The build turns this file into init/homebase.sqlite.db (sqlite3); the ORM adds the other tables and columns.
CREATE TABLE LookupListType (OID INTEGER PRIMARY KEY AUTOINCREMENT, OptimisticLockField INTEGER, GCRecord INTEGER,
  isExtendableByUser INTEGER, isMappingRequired INTEGER, listTypeBelravelCode INTEGER);
CREATE TABLE LookupListItem (OID INTEGER PRIMARY KEY AUTOINCREMENT, OptimisticLockField INTEGER, GCRecord INTEGER,
  LogicalDelete INTEGER, ListType INTEGER, isRoot INTEGER, isLeaf INTEGER, isBelravelOwned INTEGER, isBelravelActive INTEGER,
  itemBelravelCode INTEGER, itemIsoCode2 TEXT, itemIsoCode3 TEXT, belravelSortSequence INTEGER, label_en TEXT);

-- List types: OID, extendable by the user, mapping required, list type code.
INSERT INTO LookupListType VALUES (1, 0, NULL, 0, 0, -1); -- Language
INSERT INTO LookupListType VALUES (2, 0, NULL, 0, 0, -2); -- Country
INSERT INTO LookupListType VALUES (3, 0, NULL, 0, 0, -3); -- Currency
INSERT INTO LookupListType VALUES (4, 0, NULL, 0, 0, -4); -- Category
INSERT INTO LookupListType VALUES (5, 0, NULL, 0, 0, -5); -- Listing type
INSERT INTO LookupListType VALUES (6, 0, NULL, 1, 0, -10); -- Catalog
INSERT INTO LookupListType VALUES (7, 0, NULL, 0, 0, -11); -- Weight units
INSERT INTO LookupListType VALUES (8, 0, NULL, 1, 0, -12); -- Location
INSERT INTO LookupListType VALUES (9, 0, NULL, 1, 0, -13); -- Size
INSERT INTO LookupListType VALUES (10, 0, NULL, 1, 0, -20); -- Client type
INSERT INTO LookupListType VALUES (11, 0, NULL, 1, 0, -21); -- Sales person
INSERT INTO LookupListType VALUES (12, 0, NULL, 1, 0, -22); -- Payment type
INSERT INTO LookupListType VALUES (13, 0, NULL, 1, 1, 1); -- Signature
INSERT INTO LookupListType VALUES (14, 0, NULL, 1, 1, 2); -- Jacket condition
INSERT INTO LookupListType VALUES (15, 0, NULL, 1, 1, 3); -- Book condition
INSERT INTO LookupListType VALUES (16, 0, NULL, 1, 1, 4); -- Printing
INSERT INTO LookupListType VALUES (17, 0, NULL, 1, 1, 5); -- Edition
INSERT INTO LookupListType VALUES (18, 0, NULL, 1, 1, 6); -- Binding

-- Items: OID, list type, code (for languages and countries made from the ISO3 code as the service does), ISO codes (countries have no ISO2 code from the service), sort sequence, English label (Soltebex-owned, active, root leaves).
INSERT INTO LookupListItem VALUES (100, 0, NULL, 0, 1, 1, 1, 1, 1, 3048, 'en', 'eng', 1, 'English');
INSERT INTO LookupListItem VALUES (101, 0, NULL, 0, 1, 1, 1, 1, 1, 2152, 'de', 'deu', 2, 'German');
INSERT INTO LookupListItem VALUES (102, 0, NULL, 0, 1, 1, 1, 1, 1, 3822, 'fr', 'fra', 3, 'French');
INSERT INTO LookupListItem VALUES (103, 0, NULL, 0, 1, 1, 1, 1, 1, 12558, 'es', 'spa', 4, 'Spanish');
INSERT INTO LookupListItem VALUES (104, 0, NULL, 0, 1, 1, 1, 1, 1, 5902, 'it', 'ita', 5, 'Italian');
INSERT INTO LookupListItem VALUES (200, 0, NULL, 0, 2, 1, 1, 1, 1, 13988, NULL, 'USA', 1, 'United States');
INSERT INTO LookupListItem VALUES (201, 0, NULL, 0, 2, 1, 1, 1, 1, 4099, NULL, 'GBR', 2, 'United Kingdom');
INSERT INTO LookupListItem VALUES (202, 0, NULL, 0, 2, 1, 1, 1, 1, 2152, NULL, 'DEU', 3, 'Germany');
INSERT INTO LookupListItem VALUES (203, 0, NULL, 0, 2, 1, 1, 1, 1, 3822, NULL, 'FRA', 4, 'France');
INSERT INTO LookupListItem VALUES (204, 0, NULL, 0, 2, 1, 1, 1, 1, 3187, NULL, 'ESP', 5, 'Spain');
INSERT INTO LookupListItem VALUES (205, 0, NULL, 0, 2, 1, 1, 1, 1, 5902, NULL, 'ITA', 6, 'Italy');
INSERT INTO LookupListItem VALUES (206, 0, NULL, 0, 2, 1, 1, 1, 1, 1365, NULL, 'CAN', 7, 'Canada');
INSERT INTO LookupListItem VALUES (300, 0, NULL, 0, 3, 1, 1, 1, 1, 1, NULL, 'USD', 1, 'US dollar');
INSERT INTO LookupListItem VALUES (301, 0, NULL, 0, 3, 1, 1, 1, 1, 2, NULL, 'EUR', 2, 'Euro');
INSERT INTO LookupListItem VALUES (302, 0, NULL, 0, 3, 1, 1, 1, 1, 3, NULL, 'GBP', 3, 'Pound sterling');
INSERT INTO LookupListItem VALUES (303, 0, NULL, 0, 3, 1, 1, 1, 1, 4, NULL, 'CAD', 4, 'Canadian dollar');
INSERT INTO LookupListItem VALUES (400, 0, NULL, 0, 4, 1, 1, 1, 1, 1, NULL, NULL, 1, 'Fiction');
INSERT INTO LookupListItem VALUES (401, 0, NULL, 0, 4, 1, 1, 1, 1, 2, NULL, NULL, 2, 'History');
INSERT INTO LookupListItem VALUES (402, 0, NULL, 0, 4, 1, 1, 1, 1, 3, NULL, NULL, 3, 'Children');
INSERT INTO LookupListItem VALUES (403, 0, NULL, 0, 4, 1, 1, 1, 1, 4, NULL, NULL, 4, 'Art');
INSERT INTO LookupListItem VALUES (500, 0, NULL, 0, 5, 1, 1, 1, 1, 1001, NULL, NULL, 1, 'Book');
INSERT INTO LookupListItem VALUES (501, 0, NULL, 0, 5, 1, 1, 1, 1, 1002, NULL, NULL, 2, 'Map');
INSERT INTO LookupListItem VALUES (502, 0, NULL, 0, 5, 1, 1, 1, 1, 1003, NULL, NULL, 3, 'Print');
INSERT INTO LookupListItem VALUES (600, 0, NULL, 0, 13, 1, 1, 1, 1, 1, NULL, NULL, 1, 'Signed by author');
INSERT INTO LookupListItem VALUES (601, 0, NULL, 0, 13, 1, 1, 1, 1, 2, NULL, NULL, 2, 'Inscribed by author');
INSERT INTO LookupListItem VALUES (602, 0, NULL, 0, 13, 1, 1, 1, 1, 3, NULL, NULL, 3, 'Signed by illustrator');
INSERT INTO LookupListItem VALUES (603, 0, NULL, 0, 13, 1, 1, 1, 1, 4, NULL, NULL, 4, 'Inscribed by illustrator');
INSERT INTO LookupListItem VALUES (700, 0, NULL, 0, 14, 1, 1, 1, 1, 13, NULL, NULL, 1, 'New');
INSERT INTO LookupListItem VALUES (701, 0, NULL, 0, 14, 1, 1, 1, 1, 14, NULL, NULL, 2, 'As new');
INSERT INTO LookupListItem VALUES (702, 0, NULL, 0, 14, 1, 1, 1, 1, 15, NULL, NULL, 3, 'Fine');
INSERT INTO LookupListItem VALUES (703, 0, NULL, 0, 14, 1, 1, 1, 1, 16, NULL, NULL, 4, 'Near fine');
INSERT INTO LookupListItem VALUES (704, 0, NULL, 0, 14, 1, 1, 1, 1, 17, NULL, NULL, 5, 'Very good');
INSERT INTO LookupListItem VALUES (705, 0, NULL, 0, 14, 1, 1, 1, 1, 18, NULL, NULL, 6, 'Good');
INSERT INTO LookupListItem VALUES (706, 0, NULL, 0, 14, 1, 1, 1, 1, 19, NULL, NULL, 7, 'Fair');
INSERT INTO LookupListItem VALUES (707, 0, NULL, 0, 14, 1, 1, 1, 1, 20, NULL, NULL, 8, 'Poor');
INSERT INTO LookupListItem VALUES (708, 0, NULL, 0, 14, 1, 1, 1, 1, 21, NULL, NULL, 9, 'No jacket');
INSERT INTO LookupListItem VALUES (709, 0, NULL, 0, 14, 1, 1, 1, 1, 38, NULL, NULL, 10, 'Jacket');
INSERT INTO LookupListItem VALUES (800, 0, NULL, 0, 15, 1, 1, 1, 1, 5, NULL, NULL, 1, 'New');
INSERT INTO LookupListItem VALUES (801, 0, NULL, 0, 15, 1, 1, 1, 1, 6, NULL, NULL, 2, 'As new');
INSERT INTO LookupListItem VALUES (802, 0, NULL, 0, 15, 1, 1, 1, 1, 7, NULL, NULL, 3, 'Fine');
INSERT INTO LookupListItem VALUES (803, 0, NULL, 0, 15, 1, 1, 1, 1, 8, NULL, NULL, 4, 'Near fine');
INSERT INTO LookupListItem VALUES (804, 0, NULL, 0, 15, 1, 1, 1, 1, 9, NULL, NULL, 5, 'Very good');
INSERT INTO LookupListItem VALUES (805, 0, NULL, 0, 15, 1, 1, 1, 1, 10, NULL, NULL, 6, 'Good');
INSERT INTO LookupListItem VALUES (806, 0, NULL, 0, 15, 1, 1, 1, 1, 11, NULL, NULL, 7, 'Fair');
INSERT INTO LookupListItem VALUES (807, 0, NULL, 0, 15, 1, 1, 1, 1, 12, NULL, NULL, 8, 'Poor');
INSERT INTO LookupListItem VALUES (900, 0, NULL, 0, 16, 1, 1, 1, 1, 31, NULL, NULL, 1, 'First printing');
INSERT INTO LookupListItem VALUES (901, 0, NULL, 0, 16, 1, 1, 1, 1, 32, NULL, NULL, 2, 'Second printing');
INSERT INTO LookupListItem VALUES (902, 0, NULL, 0, 16, 1, 1, 1, 1, 33, NULL, NULL, 3, 'Third printing');
INSERT INTO LookupListItem VALUES (903, 0, NULL, 0, 16, 1, 1, 1, 1, 34, NULL, NULL, 4, 'Fourth printing');
INSERT INTO LookupListItem VALUES (904, 0, NULL, 0, 16, 1, 1, 1, 1, 35, NULL, NULL, 5, 'Fifth printing or later');
INSERT INTO LookupListItem VALUES (905, 0, NULL, 0, 16, 1, 1, 1, 1, 43, NULL, NULL, 6, 'Printing unknown');
INSERT INTO LookupListItem VALUES (1000, 0, NULL, 0, 17, 1, 1, 1, 1, 22, NULL, NULL, 1, 'First edition');
INSERT INTO LookupListItem VALUES (1001, 0, NULL, 0, 17, 1, 1, 1, 1, 23, NULL, NULL, 2, 'Second edition');
INSERT INTO LookupListItem VALUES (1002, 0, NULL, 0, 17, 1, 1, 1, 1, 24, NULL, NULL, 3, 'Third edition');
INSERT INTO LookupListItem VALUES (1003, 0, NULL, 0, 17, 1, 1, 1, 1, 25, NULL, NULL, 4, 'Fourth edition');
INSERT INTO LookupListItem VALUES (1004, 0, NULL, 0, 17, 1, 1, 1, 1, 26, NULL, NULL, 5, 'Fifth edition or later');
INSERT INTO LookupListItem VALUES (1005, 0, NULL, 0, 17, 1, 1, 1, 1, 27, NULL, NULL, 6, 'Book club edition');
INSERT INTO LookupListItem VALUES (1006, 0, NULL, 0, 17, 1, 1, 1, 1, 28, NULL, NULL, 7, 'Special edition');
INSERT INTO LookupListItem VALUES (1007, 0, NULL, 0, 17, 1, 1, 1, 1, 29, NULL, NULL, 8, 'Limited edition');
INSERT INTO LookupListItem VALUES (1008, 0, NULL, 0, 17, 1, 1, 1, 1, 30, NULL, NULL, 9, 'Illustrated edition');
INSERT INTO LookupListItem VALUES (1100, 0, NULL, 0, 18, 1, 1, 1, 1, 36, NULL, NULL, 1, 'Hardcover');
INSERT INTO LookupListItem VALUES (1101, 0, NULL, 0, 18, 1, 1, 1, 1, 37, NULL, NULL, 2, 'Softcover');
INSERT INTO LookupListItem VALUES (1102, 0, NULL, 0, 18, 1, 1, 1, 1, 39, NULL, NULL, 3, 'Audio book cassette');
INSERT INTO LookupListItem VALUES (1103, 0, NULL, 0, 18, 1, 1, 1, 1, 40, NULL, NULL, 4, 'Audio book CD');
INSERT INTO LookupListItem VALUES (1104, 0, NULL, 0, 18, 1, 1, 1, 1, 41, NULL, NULL, 5, 'Audio book DVD');
INSERT INTO LookupListItem VALUES (1105, 0, NULL, 0, 18, 1, 1, 1, 1, 42, NULL, NULL, 6, 'No binding');
INSERT INTO LookupListItem VALUES (4408, 0, NULL, 0, 7, 1, 1, 1, 1, 1, NULL, NULL, 1, 'kg');
INSERT INTO LookupListItem VALUES (4409, 0, NULL, 0, 7, 1, 1, 1, 1, 2, NULL, NULL, 2, 'ounce');
INSERT INTO LookupListItem VALUES (4410, 0, NULL, 0, 7, 1, 1, 1, 1, 3, NULL, NULL, 3, 'g');
INSERT INTO LookupListItem VALUES (4411, 0, NULL, 0, 7, 1, 1, 1, 1, 4, NULL, NULL, 4, 'lb');
INSERT INTO LookupListItem VALUES (4412, 0, NULL, 0, 10, 1, 1, 1, 1, 1002, NULL, NULL, 1, 'Online customer');
INSERT INTO LookupListItem VALUES (4413, 0, NULL, 0, 10, 1, 1, 1, 1, 1001, NULL, NULL, 2, 'Customer');
INSERT INTO LookupListItem VALUES (4414, 0, NULL, 0, 10, 1, 1, 1, 1, 1003, NULL, NULL, 3, 'In store');
INSERT INTO LookupListItem VALUES (4415, 0, NULL, 0, 10, 1, 1, 1, 1, 1004, NULL, NULL, 4, 'Soltebex');
INSERT INTO LookupListItem VALUES (4416, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 1, 'Atlas folio');
INSERT INTO LookupListItem VALUES (4417, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 2, '48mo');
INSERT INTO LookupListItem VALUES (4418, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 3, '16mo');
INSERT INTO LookupListItem VALUES (4419, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 4, '12mo');
INSERT INTO LookupListItem VALUES (4420, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 5, '64mo');
INSERT INTO LookupListItem VALUES (4421, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 6, 'Double elephant');
INSERT INTO LookupListItem VALUES (4422, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 7, '8vo');
INSERT INTO LookupListItem VALUES (4423, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 8, '4to');
INSERT INTO LookupListItem VALUES (4424, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 9, 'Elephant folio');
INSERT INTO LookupListItem VALUES (4425, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 10, '32mo');
INSERT INTO LookupListItem VALUES (4426, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 11, '24mo');
INSERT INTO LookupListItem VALUES (4427, 0, NULL, 0, 9, 1, 1, 0, 1, NULL, NULL, NULL, 12, 'Folio');

-- A new database is at the current data version (SettingConstants.DATAVERSION_CURRENT), so no upgrade from an older release runs on it.
CREATE TABLE Setting (OID INTEGER PRIMARY KEY AUTOINCREMENT, OptimisticLockField INTEGER, GCRecord INTEGER, name TEXT, intValue INT);
INSERT INTO Setting (OID, OptimisticLockField, name, intValue) VALUES (1, 0, 'data.version', 1);
