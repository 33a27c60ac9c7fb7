-- Captions of the template copy dialog (frmCloneTemplate).
INSERT INTO [ErrorMessages] VALUES ('GUI', 'PRP', 27000, 'Save template as'), ('GUI', 'PRP', 27001, 'Template name'), ('GUI', 'PRP', 27002, 'Standard'), ('GUI', 'PRP', 27003, 'User'), ('GUI', 'PRP', 27004, 'Project'), ('GUI', 'PRP', 27005, 'OK'), ('GUI', 'PRP', 27006, 'Cancel');
