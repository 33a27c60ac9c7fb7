-- Profile catalogue rows read by the profile classes of 006: the default section of a profile class
-- per unit system, and the DSTV dimensions of sections (DSTVType: eDSTVType value).
CREATE TABLE [ProfileClassDefaults] ([ClassName] VARCHAR(64), [Metric] BIT, [TypeNameText] VARCHAR(64), [SectionName] VARCHAR(64));
INSERT INTO [ProfileClassDefaults] VALUES ('I', 1, 'HEA', 'HEA300');
CREATE TABLE [DSTVValues] ([TypeNameText] VARCHAR(64), [SectionName] VARCHAR(64), [DSTVType] INTEGER,
 [H1] DOUBLE, [H2] DOUBLE, [H3] DOUBLE, [B1] DOUBLE, [B2] DOUBLE, [B3] DOUBLE, [TS] DOUBLE, [T1] DOUBLE, [TG] DOUBLE,
 [C] DOUBLE, [R1] DOUBLE, [R2] DOUBLE, [R3] DOUBLE, [K] DOUBLE, [F1] DOUBLE, [F2] DOUBLE, [F3] DOUBLE,
 [ALPHA_S] DOUBLE, [ALPHA_G] DOUBLE, [EY] DOUBLE, [EZ] DOUBLE, [A] DOUBLE, [G] DOUBLE, [GH] DOUBLE, [U] DOUBLE,
 [W1] DOUBLE, [W2] DOUBLE, [W3] DOUBLE);
INSERT INTO [DSTVValues] ([TypeNameText], [SectionName], [DSTVType], [H1], [B1], [TS], [T1], [R1], [A])
 VALUES ('HEA', 'HEA200', 0, 190, 200, 6.5, 10, 18, 5383), ('HEA', 'HEA300', 0, 290, 300, 8.5, 14, 27, 11250);
