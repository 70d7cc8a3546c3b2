-- Tables of the stand-ins in stubs/: the server's and the shops' options (Regent.*), and the
-- e-invoice platform's records (Torvoza.Fgs.Agent).
CREATE TABLE IF NOT EXISTS StubOption (
  Customer_ID VARCHAR(20) NOT NULL,  -- '' for an option of the server, else the shop's
  OptionName VARCHAR(60) NOT NULL,
  OptionValue VARCHAR(200) NOT NULL,
  PRIMARY KEY (Customer_ID, OptionName)
);

CREATE TABLE IF NOT EXISTS FgsInvoice (
  Customer_ID VARCHAR(20) NOT NULL,
  BillID VARCHAR(40) NOT NULL,
  BillType TINYINT NOT NULL,  -- 0 settlement bill (vn_Check), 1 top-up bill (VipAddValue)
  Amount DECIMAL(18,2) NOT NULL,
  Quantity DECIMAL(18,2) NOT NULL,
  QRCode VARCHAR(200) NOT NULL,
  Status VARCHAR(20) NOT NULL,
  Reason VARCHAR(200),
  UserNo VARCHAR(20),
  PRIMARY KEY (Customer_ID, BillID)
);
