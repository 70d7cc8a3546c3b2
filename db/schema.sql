-- The till's tables and view that the invoice module reads.
CREATE TABLE IF NOT EXISTS vn_Check (
  CheckID VARCHAR(40) NOT NULL PRIMARY KEY,
  Customer_ID VARCHAR(20) NOT NULL,
  UserNo VARCHAR(20) NOT NULL,
  BillDate DATETIME NOT NULL,
  Manual_ID VARCHAR(40),
  VIP VARCHAR(40),
  SourceBillID VARCHAR(40)  -- the bill that this bill reverses
);

CREATE TABLE IF NOT EXISTS vn_CheckGoods (
  CheckID VARCHAR(40) NOT NULL,
  DiscountPrice DECIMAL(18,2) NOT NULL,
  Quantity DECIMAL(18,2) NOT NULL
);

CREATE OR REPLACE VIEW vnInvoiceCheckGoods AS
  SELECT CheckID, DiscountPrice * Quantity AS Amount FROM vn_CheckGoods;

CREATE TABLE IF NOT EXISTS VipAddValue (
  VipAddValueID VARCHAR(40) NOT NULL PRIMARY KEY,
  Customer_ID VARCHAR(20) NOT NULL,
  UserNo VARCHAR(20) NOT NULL,
  BillDate DATETIME NOT NULL,
  Manual_ID VARCHAR(40),
  VIP VARCHAR(40),
  Amount DECIMAL(18,2) NOT NULL,
  SourceBillID VARCHAR(40)  -- the bill that this bill reverses
);

CREATE TABLE IF NOT EXISTS InvoiceData (
  CheckID VARCHAR(40),
  VipAddValueID VARCHAR(40),
  Customer_ID VARCHAR(20) NOT NULL,
  Amount DECIMAL(18,2) NOT NULL,
  QRCode VARCHAR(200),
  InvoiceStatus VARCHAR(20) NOT NULL,
  Posted TINYINT(1) NOT NULL DEFAULT 0
);
