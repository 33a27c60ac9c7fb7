CREATE TABLE [Defaults] ([Key] VARCHAR(64) PRIMARY KEY, [Value] VARCHAR(255));
INSERT INTO [Defaults] VALUES ('ODBC_NewKeyValueStart', '1000000');
INSERT INTO [Defaults] VALUES ('ODBC_OwnerKey', 'USER');
-- Cosmetic defaults of feet-inch display (Unit.GetDisplayString with UseCosmeticDefaults).
INSERT INTO [Defaults] VALUES ('C40_SuppressZeroFeet', '1'), ('C40_SuppressZeroInch', '0'), ('C40_ShowMinusBetweenFeetAndInch', '1');
