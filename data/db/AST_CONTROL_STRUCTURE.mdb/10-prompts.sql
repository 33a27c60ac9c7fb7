CREATE TABLE [ErrorMessages] ([ErrorClass] VARCHAR(8), [ErrorType] VARCHAR(8), [ErrorNumber] INTEGER, [ErrorText] VARCHAR(255));
