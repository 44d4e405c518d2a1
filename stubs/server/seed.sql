-- The stand-in sync server's seed data. Schedule dates are set around the day the data is made.
INSERT INTO client VALUES (1, 'Harbour Foods', 'QV-7781'), (2, 'Harbour Foods Depot', 'QV-7781'), (3, 'Northgate Care', 'QV-5530');

-- Passwords are MD5 hex: inspect1, view1, site1, depot1, care1.
INSERT INTO user VALUES
 (1, 1, 'inspector@harbour.example', '88bd7f3f7144dc842b999f87ed849937', 'Ivy', 'Inspector'),
 (2, 1, 'viewer@harbour.example', 'b8ad05882cac692d2e4112921863bdee', 'Vic', 'Viewer'),
 (3, 1, 'site@harbour.example', 'a7e7b5f96eaa537578e8445651d49d30', 'Sam', 'Site'),
 (4, 2, 'depot@harbour.example', '4ff862cb426f796285fdde264c46115e', 'Dee', 'Depot'),
 (5, 3, 'care@northgate.example', '5e71bac3e79ddf7f99f3004cf462c846', 'Cara', 'Carer');
INSERT INTO extrausersyncinfo VALUES (1, 'Inspector'), (2, 'Read-Only User'), (3, 'Inspector'), (4, 'Inspector'), (5, 'Inspector');
-- Sam may open only the Cold Store and what is in it.
INSERT INTO userrolelocation VALUES (3, 3);

INSERT INTO location VALUES
 (1, 'Main Site', NULL, 1, 'Wear hi-vis on the yard', 1, 2, 'Site'),
 (2, 'Kitchen', 1, 1, NULL, 1, 2, 'Room'),
 (3, 'Cold Store', 1, 2, 'Freezer work: 20 minutes at most', 1, 3, 'Room'),
 (4, 'Warehouse', NULL, 2, NULL, 1, 1, 'Building'),
 (10, 'Depot', NULL, 1, NULL, 2, 1, 'Site'),
 (20, 'Care Home', NULL, 1, NULL, 3, 1, 'Site');

INSERT INTO assettype VALUES
 (1, 1, 'Fridge', 'Refrigerated storage for chilled food'),
 (2, 1, 'Oven', 'Commercial cooking oven'),
 (3, 1, 'Fire Door', 'Self-closing fire door'),
 (4, 2, 'Van', 'Delivery vehicle'),
 (5, 3, 'Hoist', 'Patient lifting hoist');

INSERT INTO asset VALUES
 (1, 'Walk-in Fridge', 'Active', 'HF0001', 'FR-01', 1, 3, 3, 'Chilled', NULL),
 (2, 'Combi Oven', 'Active', 'HF0002', 'OV-01', 2, 2, 2, NULL, NULL),
 (3, 'Old Fridge', 'Inactive', 'HF0003', 'FR-02', 1, 2, 1, NULL, NULL),
 (4, 'Fire Door East', 'Active', 'HF0004', 'FD-01', 3, 4, 2, NULL, NULL),
 (10, 'Delivery Van', 'Active', 'HD0010', 'VN-01', 4, 10, 1, NULL, NULL),
 (20, 'Ceiling Hoist', 'Active', 'NC0020', 'HO-01', 5, 20, 1, NULL, NULL);

INSERT INTO assetattributedefinition VALUES
 (1, 1, 'Capacity (litres)', 'SimpleAssetAttributeDefnition'),
 (2, 1, 'Refrigerant', 'OptionGroupAssetAttributeDef'),
 (3, 1, 'Installed', 'SimpleAssetAttributeDefnition'),
 (4, 3, 'Rating (minutes)', 'SimpleAssetAttributeDefnition');
INSERT INTO simpleassetattributedefnition VALUES (1, 'NUMBER'), (3, 'DATE'), (4, 'NUMBER');
INSERT INTO fixedchoiceassetattributedef VALUES (2, 'R404A,R134a,R290');
INSERT INTO assetattributedetail VALUES (1, 1, 1, '1200'), (2, 1, 2, 'R404A');

INSERT INTO test (id, assettype_id, name, description, measureUnits, dtype, ResultComplianceRequiringNote, testOrder, masterComplianceScheme) VALUES
 (1, 1, 'Core temperature', 'Probe the core of a stored item', 'C', 'NumberTestType', '0', 6, 1),
 (2, 1, 'Seal condition', 'Look along the whole door seal', NULL, 'OptionGroupTestType', '0', 5, 1),
 (3, 1, 'Next service', 'Date on the service sticker', NULL, 'DateTestType', '', 4, 1),
 (4, 1, 'Engineer notes', 'Anything the engineer should know', NULL, 'TextTestType', '', 3, 1),
 (5, 1, 'Core temperature in F', 'Worked out from the core temperature', 'F', 'ComputationTestType', '0', 2, 1),
 (6, 1, 'Door label', 'Scan the label on the door', NULL, 'TextTestType', '', 1, 1),
 (7, 2, 'Oven clean', 'Inside and seals', NULL, 'OptionGroupTestType', '0', 1, 1),
 (8, 3, 'Door closes fully', 'Open fully and let go', NULL, 'OptionGroupTestType', '0', 1, 1),
 (9, 4, 'Tyre pressure', 'Front left', 'psi', 'NumberTestType', '', 1, 1),
 (10, 5, 'Sling condition', NULL, NULL, 'OptionGroupTestType', '0', 1, 1);
INSERT INTO numbertesttype VALUES
 (1, 1, 'Average', 0, -2, 0, 5, 8, 'TEMPERATURE', 1, 5),
 (9, 1, 'Average', 0, 28, 30, 36, 40, '', 0, 0);
INSERT INTO computationtesttype VALUES (5, '[1]*1.8+32', 28.4, 32, 41, 46.4, 1);
INSERT INTO texttesttype VALUES (4, 0, 200, NULL, NULL, 'TEXT'), (6, 4, 20, NULL, NULL, 'BARCODE');
INSERT INTO optiongroup VALUES
 (2, 'Good', 'Green'), (2, 'Worn', 'Amber'), (2, 'Damaged', 'Red'),
 (7, 'Clean', 'Green'), (7, 'Dirty', 'Red'),
 (8, 'Closes', 'Green'), (8, 'Sticks', 'Amber'), (8, 'Stays open', 'Red'),
 (10, 'Good', 'Green'), (10, 'Frayed', 'Red');

INSERT INTO testschedule VALUES
 (1, 1, strftime('%Y-%m-%d 09:00:00', 'now', 'localtime'), strftime('%Y-%m-%d 00:00:00', 'now', 'localtime', '-2 days'), strftime('%Y-%m-%d 23:59:59', 'now', 'localtime', '+2 days')),
 (2, 1, strftime('%Y-%m-%d 09:00:00', 'now', 'localtime'), strftime('%Y-%m-%d 00:00:00', 'now', 'localtime', '-2 days'), strftime('%Y-%m-%d 23:59:59', 'now', 'localtime', '+2 days')),
 (7, 2, strftime('%Y-%m-%d 10:00:00', 'now', 'localtime', '+1 day'), strftime('%Y-%m-%d 00:00:00', 'now', 'localtime'), strftime('%Y-%m-%d 23:59:59', 'now', 'localtime', '+3 days')),
 (8, 4, strftime('%Y-%m-%d 08:00:00', 'now', 'localtime', '-1 day'), strftime('%Y-%m-%d 00:00:00', 'now', 'localtime', '-3 days'), strftime('%Y-%m-%d 23:59:59', 'now', 'localtime', '+1 day')),
 (9, 10, strftime('%Y-%m-%d 09:00:00', 'now', 'localtime', '+3 days'), strftime('%Y-%m-%d 00:00:00', 'now', 'localtime', '+2 days'), strftime('%Y-%m-%d 23:59:59', 'now', 'localtime', '+5 days'));

INSERT INTO autonote VALUES
 (1, 1, 'Checked and working'),
 (2, 1, 'Reported to the site manager'),
 (3, 1, 'Needs an engineer visit'),
 (4, 3, 'Family informed');
