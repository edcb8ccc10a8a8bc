-- Schema of the CRM application server's stand-in (stubs/CrmServer): the tables that the report service's own
-- SQL names, and the stand-in's own tables for users, templates, forms, controls, data packs, the DMS and the
-- CRM contacts of mailing lists.
CREATE TABLE krcompprops (lid INTEGER PRIMARY KEY, strcompany TEXT NOT NULL UNIQUE, strrootdir TEXT, strrooturl TEXT,
	lversion INTEGER, struploaddir TEXT, strapprootdir TEXT, strtemplrootdir TEXT);
CREATE TABLE kruser (lid INTEGER PRIMARY KEY, strcompany TEXT NOT NULL, strname TEXT NOT NULL, strpassword TEXT NOT NULL,
	llcid INTEGER NOT NULL DEFAULT 1033, UNIQUE (strcompany, strname));
CREATE TABLE krcompcfg (lid INTEGER PRIMARY KEY, lgroupid INTEGER NOT NULL, lsubid INTEGER NOT NULL, strname TEXT, strvalue TEXT);
CREATE TABLE krlang (lid INTEGER PRIMARY KEY, strname TEXT, strcode TEXT);
CREATE TABLE krapptempl (lid INTEGER PRIMARY KEY, lgroupid INTEGER, lsymbol INTEGER, strname TEXT, strgroupname TEXT,
	strdir TEXT, strglobalfile TEXT, strcreatetable TEXT);
CREATE TABLE krapp (lid INTEGER PRIMARY KEY, ltemplateid INTEGER NOT NULL REFERENCES krapptempl (lid), luserid INTEGER,
	lgroupid INTEGER, lmainformid INTEGER, lnavformid INTEGER, lsecuritymode INTEGER NOT NULL DEFAULT 0,
	ladload INTEGER NOT NULL DEFAULT 0, lapppropsonsave INTEGER NOT NULL DEFAULT 0, strautoviewbitmap TEXT, strname TEXT,
	strdir TEXT, strdescription TEXT, dteditdate DATETIME);
CREATE TABLE krform (lid INTEGER PRIMARY KEY, lappid INTEGER NOT NULL REFERENCES krapp (lid), strname TEXT, strtable TEXT NOT NULL);
CREATE TABLE krdatapack (lid INTEGER PRIMARY KEY, lappid INTEGER REFERENCES krapp (lid), lparentid INTEGER, linternalid INTEGER,
	lrecordrightsmask INTEGER, lsearchtargetid INTEGER, strname TEXT, strtable TEXT, strmltable TEXT, strcreatetable TEXT);
CREATE TABLE krcontrol (lid INTEGER PRIMARY KEY, lappid INTEGER NOT NULL REFERENCES krapp (lid), lformid INTEGER REFERENCES krform (lid),
	ldatapackid INTEGER REFERENCES krdatapack (lid), lorder INTEGER, lprecision INTEGER, ltype INTEGER NOT NULL,
	lsystem INTEGER NOT NULL DEFAULT 0, lsearch INTEGER NOT NULL DEFAULT 0, lsearchresult INTEGER NOT NULL DEFAULT 0,
	strname TEXT NOT NULL, strdatatype TEXT, strtitle TEXT);
CREATE TABLE kruploadfile (lid INTEGER PRIMARY KEY, strfilename TEXT NOT NULL, strphysicalpath TEXT);
CREATE TABLE krreports (lid INTEGER PRIMARY KEY, lreportid INTEGER NOT NULL, ldatapackid INTEGER, lappid INTEGER,
	lqueryid INTEGER, ldocumentid INTEGER REFERENCES kruploadfile (lid), txtrights TEXT);
CREATE TABLE krdmsfolder (lid INTEGER PRIMARY KEY, lparentid INTEGER NOT NULL DEFAULT 0, lcolor INTEGER, lsortkey INTEGER,
	ldeleted INTEGER NOT NULL DEFAULT 0, lapprovaltype INTEGER NOT NULL DEFAULT 0, strname TEXT, strdescription TEXT,
	txtrights TEXT, txtapproval TEXT);
CREATE TABLE krdmsdocument (lid INTEGER PRIMARY KEY, lfolderid INTEGER NOT NULL REFERENCES krdmsfolder (lid), lappid INTEGER,
	ldatapackid INTEGER, lrecordid INTEGER, txtrights TEXT);
CREATE TABLE krdmsdoctext (ldocumentid INTEGER NOT NULL REFERENCES krdmsdocument (lid), llcid INTEGER NOT NULL,
	strtitle TEXT, strdescription TEXT, strkeywords TEXT, PRIMARY KEY (ldocumentid, llcid));
CREATE TABLE krdmsrevision (ldocumentid INTEGER NOT NULL REFERENCES krdmsdocument (lid), lrevision INTEGER NOT NULL,
	strfilename TEXT NOT NULL, strfiletype TEXT, PRIMARY KEY (ldocumentid, lrevision));
CREATE TABLE krdmsright (txtkey TEXT NOT NULL, luserid INTEGER NOT NULL, lmask INTEGER NOT NULL, PRIMARY KEY (txtkey, luserid));
-- a mailing list: lcompany marks a company's own record, lmaincontact the main contact, lmailblock a mail block
CREATE TABLE krcontact (lid INTEGER PRIMARY KEY, strcompanyname TEXT, strfirstname TEXT, strlastname TEXT, strstreet TEXT,
	strcity TEXT, lcompany INTEGER NOT NULL DEFAULT 0, lmaincontact INTEGER NOT NULL DEFAULT 0, lmailblock INTEGER NOT NULL DEFAULT 0);
