-- The AutoConnection configuration tables, as 011's Settings _SQL_CREATE_AUTOCONNECTION* statements create them.
.read data/db/autoconnection-tables.sql
