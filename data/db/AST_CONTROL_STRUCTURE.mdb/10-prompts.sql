CREATE TABLE [ErrorMessages] ([ErrorClass] VARCHAR(8), [ErrorType] VARCHAR(8), [ErrorNumber] INTEGER, [ErrorText] VARCHAR(255));
-- Labels of the units dialog (UPS prompts).
INSERT INTO [ErrorMessages] VALUES ('UPS', 'PRP', 32300, 'Distance'), ('UPS', 'PRP', 32301, 'Unit'),
 ('UPS', 'PRP', 32302, 'Format'), ('UPS', 'PRP', 32303, 'Precision'), ('UPS', 'PRP', 32304, 'Alternate units'),
 ('UPS', 'PRP', 32305, 'Units on sheets'), ('UPS', 'PRP', 32400, 'Weight'), ('UPS', 'PRP', 32401, 'Unit'),
 ('UPS', 'PRP', 32451, 'Weight per length'), ('UPS', 'PRP', 32452, 'Weight per length precision'),
 ('UPS', 'PRP', 32453, 'Area per length'), ('UPS', 'PRP', 32454, 'Area per length precision'),
 ('UPS', 'PRP', 32500, 'Angle'), ('UPS', 'PRP', 32501, 'Format'), ('UPS', 'PRP', 32550, 'Area');
