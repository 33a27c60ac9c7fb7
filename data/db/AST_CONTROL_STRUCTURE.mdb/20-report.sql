-- Report prompts.
INSERT INTO [ErrorMessages] VALUES ('GUI', 'PRP', 27187, 'Bevelled cut'), ('UPS', 'PRP', 10235, '?'), ('GUI', 'PRP', 27060, 'Report template'), ('GUI', 'PRP', 27108, 'The template is used by a report of the project.'), ('GUI', 'PRP', 27140, 'The template {0} is too large.');
