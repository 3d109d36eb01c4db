-- The phone's picture package WLT_Pic.db: the table UpdateWltDatabase.UpdateWltPicDatabases writes.
-- LanvaTro.SQLiteFill.CreatePackage makes the package file from this script.
CREATE TABLE PtypeImage (PtypeID_, NubCount, Image BLOB);
