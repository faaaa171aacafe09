-- Stand-in for the host's ODBC database DSN "Composants" (SQLite through unixODBC's SQLite3 driver):
-- the schema and seed rows that the queries of AScAccesBDComposant and AScCompatibiliteCommandeBD read.
CREATE TABLE Symbole (ID INTEGER PRIMARY KEY, IDA INTEGER, IDF INTEGER, IDT INTEGER);
CREATE TABLE Composant (ID INTEGER PRIMARY KEY, IDA INTEGER, IDF INTEGER, IDT INTEGER, IDAtelier INTEGER,
	IDFamilleISO TEXT, IDComportement INTEGER, CommentaireNomAnglais TEXT, numSymbole INTEGER);
CREATE TABLE ListeProprietesDUnComposant (idComposant INTEGER, Nom TEXT, ValeurParDefaut TEXT);

-- Hydraulic commands (IDA 1027), symbols 1290 in ATEPNEU.
INSERT INTO Composant VALUES
	(1, 1027, 10, 16000021, 2, 'CMDP', 1, 'Pneumatic Pilot', 1),
	(2, 1027, 10, 16000022, 1, 'CMDH', 1, 'Hydraulic Pilot', 2),
	(3, 1027, 10, 16000023, 8, 'CMDME', 1, 'Spring Return', 3),
	(4, 1027, 10, 16000024, 3, 'CMDE', 1, 'Solenoid', 4),
	(5, 1027, 10, 16000025, 8, 'CMDMA-2', 1, 'Lever', 5),
	(6, 1027, 10, 16000026, 8, 'CMDMA-3', 1, 'Three Position Lever', 6),
	(7, 1027, 10, 16000027, 8, 'CMDME', 2, 'Detent', 7),
	(8, 1027, 10, 16000028, 8, 'CMDMA', 1, 'Push Button', 8);
INSERT INTO ListeProprietesDUnComposant VALUES
	(1, 'CommandeCompatible', '3-CMDE-1'),
	(2, 'CommandeCompatible', '3-CMDE-1'),
	(4, 'CommandeCompatible', '2-CMDP-1,1-CMDH-1,8-CMDMA-1'),
	(5, 'CommandeCompatible', '8-CMDME-2'),
	(8, 'CommandeCompatible', '8-CMDME-1');

-- Hydraulic and pneumatic spools (IDA 1027), symbols 1034 in ATEHYDR.
INSERT INTO Composant VALUES
	(20, 1027, 10, 16020401, 1, 'VDT2', 1, 'Spool 2/2 Closed', 20),
	(21, 1027, 10, 16020402, 1, 'VDT2', 1, 'Spool 2/2 Open', 21),
	(22, 1027, 10, 16030401, 1, 'VDT3', 1, 'Spool 3/2 Closed', 22),
	(23, 1027, 10, 16030402, 1, 'VDT3', 1, 'Spool 3/2 Open', 23),
	(24, 1027, 10, 16030403, 1, 'VDT3', 1, 'Spool 3/2 Throttled', 24),
	(25, 1027, 10, 16040401, 1, 'VDT4', 1, 'Spool 4/2 Parallel', 25),
	(26, 1027, 10, 16040402, 1, 'VDT4', 1, 'Spool 4/2 Crossed', 26),
	(27, 1027, 10, 16040403, 1, 'VDT4', 1, 'Spool 4/3 Closed Centre', 27),
	(28, 1027, 10, 16040404, 1, 'VDT4', 1, 'Spool 4/3 Tandem Centre', 28),
	(29, 1027, 10, 16050401, 1, 'VDT5', 1, 'Spool 5/2 Parallel', 29),
	(30, 1027, 10, 16050402, 1, 'VDT5', 1, 'Spool 5/2 Crossed', 30),
	(31, 1027, 10, 16050403, 1, 'VDT5', 1, 'Spool 5/3 Closed Centre', 31),
	(32, 1027, 10, 16130401, 1, 'VDT3-1', 1, 'Pneumatic Spool 3/2 Closed', 32),
	(33, 1027, 10, 16130402, 1, 'VDT3-1', 1, 'Pneumatic Spool 3/2 Open', 33),
	(34, 1027, 10, 16150401, 1, 'VDT5-1', 1, 'Pneumatic Spool 5/2 Parallel', 34),
	(35, 1027, 10, 16150402, 1, 'VDT5-1', 1, 'Pneumatic Spool 5/2 Crossed', 35),
	(36, 1027, 10, 16150403, 1, 'VDT5-1', 1, 'Pneumatic Spool 5/3 Closed Centre', 36),
	(37, 1027, 10, 16030502, 1, 'VDT3', 1, 'Spool 3/2 Crossed', 37);
INSERT INTO ListeProprietesDUnComposant SELECT ID, 'DisplayByDefault', '1' FROM Composant WHERE ID BETWEEN 20 AND 37;
UPDATE ListeProprietesDUnComposant SET ValeurParDefaut = '0' WHERE Nom = 'DisplayByDefault' AND idComposant IN (24, 28, 31, 36);

-- Proportional commands and spools (IDA 9731).
INSERT INTO Composant VALUES
	(40, 9731, 10, 16010001, 4, 'CMD-HP', 1, 'Proportional Solenoid', 40),
	(41, 9731, 10, 16010022, 4, 'CMD-HP', 2, 'Proportional Pilot', 41),
	(42, 9731, 10, 16010023, 4, 'CMD-HP', 3, 'Spring Centred', 42),
	(43, 9731, 10, 16030001, 4, 'CMD-HP', 4, 'Left Servo', 43),
	(44, 9731, 10, 16020001, 4, 'CMD-HP', 5, 'Right Servo', 44),
	(45, 9731, 10, 16110001, 4, 'CMD-HP', 6, 'Manual Override', 45),
	(46, 9731, 10, 16310001, 4, 'CMD-HP', 7, 'Left Stop', 46),
	(47, 9731, 10, 16210001, 4, 'CMD-HP', 8, 'Right Stop', 47),
	(50, 9731, 10, 16020101, 4, 'VDT2', 1, 'Proportional Spool 2/2 Closed', 50),
	(51, 9731, 10, 16020201, 4, 'VDT2', 1, 'Proportional Spool 2/2 Open', 51),
	(52, 9731, 10, 16030901, 4, 'VDT3', 1, 'Proportional Spool 3/2 Closed', 52),
	(53, 9731, 10, 16030902, 4, 'VDT3', 1, 'Proportional Spool 3/2 Open', 53),
	(54, 9731, 10, 16040409, 4, 'VDT4', 1, 'Proportional Spool 4/3 Parallel', 54),
	(55, 9731, 10, 16040311, 4, 'VDT4', 1, 'Proportional Spool 4/3 Crossed', 55),
	(56, 9731, 10, 16040410, 4, 'VDT4', 1, 'Proportional Spool 4/3 Float', 56);
INSERT INTO ListeProprietesDUnComposant SELECT ID, 'DisplayByDefault', '1' FROM Composant WHERE ID BETWEEN 50 AND 56;
UPDATE ListeProprietesDUnComposant SET ValeurParDefaut = '0' WHERE Nom = 'DisplayByDefault' AND idComposant = 56;
INSERT INTO ListeProprietesDUnComposant VALUES
	(50, 'Nominal Flows Spec', '<?xml version="1.0"?><TIROIR nbrDeCanaux="1" pressionDiffRef="500.0" /><CANAL index="1" grilleHorizontale="2" grilleVerticale="-1" type="P" debitNominal="0.00133" />'),
	(51, 'Nominal Flows Spec', '<?xml version="1.0"?><TIROIR nbrDeCanaux="1" pressionDiffRef="475.0" /><CANAL index="1" grilleHorizontale="2" grilleVerticale="5" type="P" debitNominal="0.00133" />'),
	(52, 'Nominal Flows Spec', '<?xml version="1.0"?><TIROIR nbrDeCanaux="2" pressionDiffRef="500.0" /><CANAL index="1" grilleHorizontale="1" grilleVerticale="-1" type="P" debitNominal="0.001" /><CANAL index="2" grilleHorizontale="2" grilleVerticale="3" type="I" debitNominal="0.002" />'),
	(53, 'Nominal Flows Spec', '<?xml version="1.0"?><TIROIR nbrDeCanaux="2" pressionDiffRef="500.0" /><CANAL index="1" grilleHorizontale="1" grilleVerticale="3" type="P" debitNominal="0.001" /><CANAL index="2" grilleHorizontale="2" grilleVerticale="-1" type="P" debitNominal="0.002" />'),
	(54, 'Nominal Flows Spec', '<?xml version="1.0"?><TIROIR nbrDeCanaux="3" pressionDiffRef="500.0" /><CANAL index="1" grilleHorizontale="1" grilleVerticale="-1" type="P" debitNominal="0.00133" /><CANAL index="2" grilleHorizontale="1" grilleVerticale="5" type="I" debitNominal="0.00133" /><CANAL index="3" grilleHorizontale="3" grilleVerticale="-1" type="P" debitNominal="0.00133" />'),
	(55, 'Nominal Flows Spec', '<?xml version="1.0"?><TIROIR nbrDeCanaux="2" pressionDiffRef="400.0" /><CANAL index="1" grilleHorizontale="1" grilleVerticale="-1" type="P" debitNominal="0.002" /><CANAL index="2" grilleHorizontale="3" grilleVerticale="-1" type="P" debitNominal="0.003" />'),
	(56, 'Nominal Flows Spec', '<?xml version="1.0"?><TIROIR nbrDeCanaux="2" pressionDiffRef="350.0" /><CANAL index="1" grilleHorizontale="1" grilleVerticale="3" type="P" debitNominal="0.001" /><CANAL index="2" grilleHorizontale="3" grilleVerticale="1" type="P" debitNominal="0.001" />');

-- One symbol per component, of the same IDT: 1290 for commands, 1034 for spools.
INSERT INTO Symbole SELECT numSymbole, CASE WHEN IDFamilleISO LIKE 'CMD%' THEN 1290 ELSE 1034 END, 11, IDT FROM Composant;
