-- Demo data: one customer, three items, a sales order with two lines, two delivery orders and their lines.
INSERT INTO BPNRTBM VALUES ('C001', 'Acme Trading Co.');
INSERT INTO PARTBLM VALUES ('P-100', 'Steel bolt M8', 'Zinc plated, 40 mm', 'PCS'), ('P-200', 'Hex nut M8', 'Zinc plated', 'PCS'),
  ('P-300', 'Washer 8 mm', 'Stainless', 'BOX');
INSERT INTO SORHDTM VALUES ('SO0001', 'C001');
INSERT INTO SORDTLM VALUES ('SO00010001', 'SO0001', 'P-100'), ('SO00010002', 'SO0001', 'P-200');
INSERT INTO DORHDTM VALUES ('DO0001'), ('DO0002');
INSERT INTO DORDTLM (DO_DT, DO_NO, SERIAL_NO, SO_DT, SO_NO, ITEM_NO, DO_REQ_QTY, DO_REQ_DATE, DO_DT_RMKS, ZADD_DATE, ZADD_USER, ZSECURITY_CODE1, ZSECURITY_RIGHT) VALUES
  ('DO00010001', 'DO0001', 1, 'SO00010001', 'SO0001', 'P-100', 100, '2026-12-20', 'Morning slot', '2026-12-01 09:00:00', 'ADMIN', 'HQ', 50),
  ('DO00010002', 'DO0001', 2, 'SO00010002', 'SO0001', 'P-200', 50, '2026-12-21', 'Pallet', '2026-12-01 09:05:00', 'ADMIN', 'HQ', 50),
  ('DO00020001', 'DO0002', 1, 'SO00010001', 'SO0001', 'P-100', 20, '2026-12-28', 'Rush order', '2026-12-02 10:00:00', 'ADMIN', 'HQ', 50),
  ('DO00020002', 'DO0002', 2, 'SO00010002', 'SO0001', 'P-200', 5, '2026-12-29', 'Branch stock', '2026-12-02 10:10:00', 'ADMIN', 'BR', 50);

-- DEMO: a user with every right and the HQ security code; VIEW: a user with ACCESS only.
INSERT INTO ZZLIVEBLOCK VALUES ('DEMO', 'ADMIN', 'EN'), ('VIEW', 'VIEWER', 'EN');
INSERT INTO ZZRIGHT VALUES ('UID02804B', 'ADMIN', 'ACCESS'), ('UID02804B', 'ADMIN', 'ADDNEW'), ('UID02804B', 'ADMIN', 'UPDATE'),
  ('UID02804B', 'ADMIN', 'DELETE'), ('UID02804B', 'ADMIN', 'SECURITY_CODE'), ('UID02804B', 'VIEWER', 'ACCESS');
INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('ADMIN', 'DORDTLM', 'HQ', 50);

INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'YES'), ('ZZLOOKUP_ANY_COLUMN', 'YES');
INSERT INTO ZZDEFAULT VALUES ('UID02804B', 'DO_REQ_QTY', '1'), ('UID02804B', 'DO_DT_RMKS', 'Standard delivery');
INSERT INTO ZZCDF VALUES ('UID02804B', 'PACK_NOTE', 'T', 'Packing note', 'lbl_PACK_NOTE', 40, 0, 'ADDNEW,UPDATE', 'YES', 114500),
  ('UID02804B', 'DOCK_DATE', 'D', 'Dock date', '', 0, 0, 'ADDNEW,UPDATE', 'NO', 115500);
INSERT INTO ZZUSQL VALUES ('QID02804B', 'SELECT DORDTLM.DO_NO, DORDTLM.DO_DT, DORDTLM.SERIAL_NO, DORDTLM.SO_DT, DORDTLM.SO_NO, DORDTLM.ITEM_NO, DORDTLM.DO_REQ_QTY, DORDTLM.DO_REQ_DATE, DORDTLM.DO_DT_RMKS FROM DORDTLM ORDER BY DORDTLM.DO_DT');

INSERT INTO ZZBUTTON VALUES ('BASIC', 1, 'First', 'RETRIEVE:FIRST', 'VIEW', 'NO'), ('BASIC', 2, 'Previous', 'RETRIEVE:PREV', 'VIEW', 'NO'),
  ('BASIC', 3, 'Next', 'RETRIEVE:NEXT', 'VIEW', 'NO'), ('BASIC', 4, 'Last', 'RETRIEVE:LAST', 'VIEW', 'NO'),
  ('BASIC', 5, 'New', 'DEFAULT', 'ADDNEW', 'NO'), ('BASIC', 6, 'Edit', 'RETRIEVE', 'UPDATE', 'YES'),
  ('BASIC', 7, 'Save new', 'ADDNEW', 'VIEW', 'NO'), ('BASIC', 8, 'Save changes', 'UPDATE', 'VIEW', 'YES'),
  ('BASIC', 9, 'Delete', 'DELETE', 'VIEW', 'YES'), ('BASIC', 10, 'Cancel', 'RETRIEVE:CANCEL', 'VIEW', 'NO');

INSERT INTO ZZCAPTION VALUES
  ('UID02804B', 'lbl_DO_NO', 'Delivery order'), ('UID02804B', 'lbl_DO_DT', 'Line key'), ('UID02804B', 'lbl_SERIAL_NO', 'Line no.'),
  ('UID02804B', 'lbl_SO_DT', 'Sales order line'), ('UID02804B', 'lbl_SO_NO', 'Sales order'), ('UID02804B', 'lbl_BPN_CODE', 'Customer'),
  ('UID02804B', 'lbl_BPN_NAME01', 'Customer name'), ('UID02804B', 'lbl_ITEM_NO', 'Item'), ('UID02804B', 'lbl_ITEM_NAME01', 'Item name'),
  ('UID02804B', 'lbl_ITEM_NAME02', 'Item description'), ('UID02804B', 'lbl_UOM_CODE', 'Unit'), ('UID02804B', 'lbl_DO_REQ_QTY', 'Requested quantity'),
  ('UID02804B', 'lbl_DO_REQ_DATE', 'Requested date'), ('UID02804B', 'lbl_DO_DT_RMKS', 'Remarks'), ('UID02804B', 'lbl_UXDIR_CODE', 'Folder'),
  ('UID02804B', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any column'), ('UID02804B', 'lbl_XUID_CODE', 'Screen'), ('UID02804B', 'lbl_PACK_NOTE', 'Packing note (custom)'),
  ('UID02804B', 'lbl_USECURITY_CODE1', 'Security code 1'), ('UID02804B', 'lbl_USECURITY_CODE2', 'Security code 2'),
  ('UID02804B', 'lbl_USECURITY_CODE3', 'Security code 3'), ('UID02804B', 'lbl_USECURITY_CODE4', 'Security code 4'),
  ('UID02804B', 'lbl_USECURITY_CODE5', 'Security code 5'), ('UID02804B', 'lbl_USECURITY_CODE6', 'Security code 6'),
  ('UID02804B', 'lbl_USECURITY_RIGHT', 'Security right'), ('UID02804B', 'lbl_USTAGE_CODE', 'Stage'),
  ('UID02804B', 'lbl_UZADD_DATE', 'Added on'), ('UID02804B', 'lbl_UZADD_USER', 'Added by'),
  ('UID02804B', 'lbl_UZCHG_DATE', 'Changed on'), ('UID02804B', 'lbl_UZCHG_USER', 'Changed by'),
  ('', 'lbl_Date_Column_Title', 'yyyy-mm-dd'), ('', 'lbl_ZZSEARCH', 'Search'), ('', 'lbl_ZZPREV_PAGE', 'Previous page'),
  ('', 'lbl_ZZNEXT_PAGE', 'Next page'), ('', 'DataMiss', 'is required'), ('', 'DataNotFd', 'was not found'),
  ('', 'DataExist', 'exists already'), ('', 'DataEOF', 'no line after this one'), ('', 'DataBOF', 'no line before this one'),
  ('', 'DataBlank', 'no lines'), ('', 'NotAccessRight', 'you may not open this screen'), ('', 'NotAddnewRight', 'you may not add lines'),
  ('', 'NotUpdateRight', 'you may not change lines'), ('', 'NotDeleteRight', 'you may not delete lines');
