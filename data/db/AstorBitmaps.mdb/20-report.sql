-- Saw cut pictures by the signs of the two cut angles; '#' = any profile class.
CREATE TABLE [SawCutBitmaps] ([AngleSign1] INTEGER, [AngleSign2] INTEGER, [ProfileTypeClass] VARCHAR(16), [WebFileName] VARCHAR(64), [FlangeFileName] VARCHAR(64));
INSERT INTO [SawCutBitmaps] VALUES (0, 0, '#', 'SawWeb00.bmp', 'SawFlange00.bmp'), (1, 1, '#', 'SawWeb11.bmp', 'SawFlange11.bmp'), (-1, -1, '#', 'SawWeb22.bmp', 'SawFlange22.bmp');
