-- A small sample company for the CRM application server's stand-in (stubs/CrmServer), loaded after schema.sql.
-- Its directories are set by whoever loads it (see README's start command).
INSERT INTO krcompprops VALUES (1, 'demo', 'demo', 'http://127.0.0.1:8080/demo', 600, 'demo', 'demo\apps', 'demo\templates');
INSERT INTO kruser VALUES (1, 'demo', 'admin', 'secret', 1033);
INSERT INTO kruser VALUES (2, 'demo', 'guest', 'guest', 1031);
INSERT INTO krlang VALUES (1031, 'Deutsch', 'de');
INSERT INTO krlang VALUES (1033, 'English', 'en');
INSERT INTO krcompcfg VALUES (1, 10, 0, 'WordIntegration', '');
INSERT INTO krcompcfg VALUES (2, 10, 2, 'ManifestPath', 'http://{0}/{1}rep/');
INSERT INTO krcompcfg VALUES (3, 10, 3, 'DocumentPath', '{0}reports\{1}');
INSERT INTO krcompcfg VALUES (4, 10, 4, 'SolutionName', 'wordreport');
INSERT INTO krcompcfg VALUES (5, 10, 5, 'SolutionVersion', '1.0.0.0');
INSERT INTO krcompcfg VALUES (6, 10, 6, 'WebServiceURL', 'http://127.0.0.1:8080/{1}/ReportService.asmx');
INSERT INTO krapptempl VALUES (12, 1, 3, 'Projects', 'Business', 'UpProject', 'project.glb', 'krproject');
INSERT INTO krapptempl VALUES (40, 2, 7, 'Document Center', 'System', 'UpDMS', 'dms.glb', '');
INSERT INTO krapptempl VALUES (47, 1, 5, 'CRM', 'Business', 'UpCRM', 'crm.glb', 'krcontact');
INSERT INTO krapp VALUES (108, 40, 1, 2, 0, 0, 0, 0, 0, '', 'DocumentCenter', 'dms', 'Documents of the company', '2026-01-05 10:00:00');
INSERT INTO krapp VALUES (200, 12, 1, 1, 300, 0, 0, 1, 0, 'project.bmp', 'Projects', 'projects', 'Projects and their meetings', '2026-02-01 08:15:00');
INSERT INTO krapp VALUES (201, 12, 1, 1, 301, 0, 0, 1, 0, '', 'Archive', 'archive', 'Closed projects', '2026-02-02 08:15:00');
INSERT INTO krapp VALUES (210, 47, 1, 1, 310, 0, 0, 1, 0, '', 'Contacts', 'contacts', 'Customers and partners', '2026-03-01 09:00:00');
INSERT INTO krform VALUES (300, 200, 'Project', 'krproject');
INSERT INTO krform VALUES (301, 200, 'Project meeting', 'krproject');
INSERT INTO krform VALUES (310, 210, 'Contact', 'krcontact');
INSERT INTO krdatapack VALUES (400, 200, NULL, 1, 0, 0, 'Projects', 'krproject', '', 'krproject');
INSERT INTO krdatapack VALUES (401, 200, 400, 2, 0, 0, 'Project meetings', 'krproject', '', '');
INSERT INTO krdatapack VALUES (410, 210, NULL, 1, 0, 0, 'Contacts', 'krcontact', '', 'krcontact');
INSERT INTO krcontrol VALUES (500, 200, 300, 400, 1, 0, 0, 1, 0, 0, 'lid', 'LONG', '');
INSERT INTO krcontrol VALUES (501, 200, 300, 400, 2, 0, 1, 0, 1, 1, 'strname', 'TEXT', 'Project');
INSERT INTO krcontrol VALUES (502, 200, 300, 400, 3, 0, 1, 0, 0, 1, 'strmanager', 'TEXT', 'Project manager');
INSERT INTO krcontrol VALUES (503, 200, 300, 400, 4, 0, 1, 0, 0, 0, 'dtstart', 'DATE', 'Start');
INSERT INTO krcontrol VALUES (504, 200, 300, 400, 5, 0, 1, 0, 0, 0, 'tmmeeting', 'TIME', 'Meeting');
INSERT INTO krcontrol VALUES (505, 200, 301, 401, 1, 0, 1, 0, 0, 0, 'tmmeeting', 'TIME', 'Meeting');
INSERT INTO kruploadfile VALUES (1, 'Project Report.doc', 'reports');
INSERT INTO kruploadfile VALUES (2, 'Salaries.doc', 'reports');
INSERT INTO krreports VALUES (1, 1, 400, 200, 0, 1, '');
INSERT INTO krreports VALUES (2, 2, 400, 200, 0, 2, 'confidential');
INSERT INTO krdmsfolder VALUES (1, 0, 255, 1, 0, 0, 'Documents', 'All documents', '', '');
INSERT INTO krdmsfolder VALUES (2, 1, 65280, 1, 0, 0, 'Letters', 'Letters to customers', '', '');
INSERT INTO krdmsfolder VALUES (3, 1, 16711680, 2, 0, 0, 'Contracts', 'Signed contracts', 'confidential', '');
INSERT INTO krdmsright VALUES ('confidential', 1, 1);

CREATE TABLE krproject (lid INTEGER PRIMARY KEY, strname TEXT, strmanager TEXT, dtstart DATE, tmmeeting TIME);
INSERT INTO krproject VALUES (1, 'Apollo', 'Ada Muster', '2026-03-01 00:00:00', '2026-03-01 09:30:00');
INSERT INTO krproject VALUES (2, 'Zephyr', 'Linus Beispiel', '2026-11-15 00:00:00', '2026-11-15 14:05:00');

INSERT INTO krcontact VALUES (1, 'Muster AG', '', '', 'Bahnhofstrasse 1', 'Zürich', 1, 0, 0);
INSERT INTO krcontact VALUES (2, 'Muster AG', 'Ada', 'Muster', 'Bahnhofstrasse 1', 'Zürich', 0, 1, 0);
INSERT INTO krcontact VALUES (3, 'Muster AG', 'Hans', 'Keller', 'Bahnhofstrasse 1', 'Zürich', 0, 0, 1);
INSERT INTO krcontact VALUES (4, 'Beispiel GmbH', '', '', 'Marktgasse 7', 'Bern', 1, 0, 1);
INSERT INTO krcontact VALUES (5, 'Beispiel GmbH', 'Linus', 'Beispiel', 'Marktgasse 7', 'Bern', 0, 1, 0);

INSERT INTO krdmsdocument VALUES (1, 2, 108, 400, 1, '');
INSERT INTO krdmsdoctext VALUES (1, 1033, 'Letter', 'Letter to a project manager', 'letter');
INSERT INTO krdmsrevision VALUES (1, 1, 'Letter.doc', 'application/msword');
