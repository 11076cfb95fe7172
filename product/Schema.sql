-- The database schema (SQLite), applied once when the database file is new.
-- Types follow the SQL Server types the product expects: INT columns read back as int, BIGINT as long,
-- BIT as bool, DATETIME as DateTime, NVARCHAR/NTEXT as string, IMAGE as byte[].
-- Each part of the product keeps its tables in its own section below.

-- ==== Core: data access, configuration, localization, file storage, grid views ====

-- Settings kept in the database (BrariVan.Core.Configuration): one document per locator (kind + name),
-- its sections as XML, and the content bytes of its root section (templates, dictionaries).
CREATE TABLE configuration (
    configurationid INTEGER PRIMARY KEY AUTOINCREMENT,
    locatorkind NVARCHAR(100) NOT NULL,
    locatorname NVARCHAR(400) NOT NULL,
    sections NTEXT NOT NULL,
    content IMAGE NULL,
    modifieddate DATETIME NOT NULL,
    UNIQUE (locatorkind, locatorname)
);

-- Texts by key (BrariVan.Core.Localization): the default text, and the customer's own text if set.
CREATE TABLE resourcestring (
    resourcekey NVARCHAR(400) NOT NULL PRIMARY KEY,
    defaulttext NTEXT NULL,
    customtext NTEXT NULL
);

-- The texts shown with a field of the user interface, by metadata id (the field and its label key
-- are a row of fieldmetadata, the label's text is the resourcestring of that key).
CREATE TABLE localizedmetadata (
    metadataid INT NOT NULL PRIMARY KEY,
    tooltip NTEXT NULL,
    help NTEXT NULL,
    accessiblename NVARCHAR(400) NULL,
    accessibledefaultactiondescription NVARCHAR(400) NULL,
    mask NVARCHAR(200) NULL
);

-- Files kept in the database (BrariVan.Core.FileStorage), by storage type and path.
CREATE TABLE filestorage (
    storagetype NVARCHAR(200) NOT NULL,
    path NVARCHAR(800) NOT NULL,
    content IMAGE NOT NULL,
    createddate DATETIME NOT NULL,
    PRIMARY KEY (storagetype, path)
);

-- Saved grid views (src/ViewManager.cs): layouts by grid key; TechnicianId set for a user's own views.
CREATE TABLE gridview (
    gridviewid INTEGER PRIMARY KEY AUTOINCREMENT,
    gridkey NVARCHAR(400) NOT NULL,
    name NVARCHAR(400) NOT NULL,
    type NVARCHAR(50) NOT NULL,
    technicianid INT NULL,
    metadataid INT NOT NULL DEFAULT -1,
    linkedviewid INT NOT NULL DEFAULT -1,
    tablename NVARCHAR(400) NULL,
    version INT NOT NULL DEFAULT 0,
    displayorder INT NOT NULL DEFAULT 0,
    module NVARCHAR(400) NULL,
    rendertype NVARCHAR(50) NULL,
    active BIT NOT NULL DEFAULT 0,
    layout NTEXT NULL
);
CREATE INDEX gridview_gridkey ON gridview (gridkey);

-- ==== Security: users of the database and their rights (BrariVan.Core.Security, TDE.Start) ====

-- The users who can sign in (a technician's id is the TechnicianId of the tables above). An
-- administrator holds every right.
CREATE TABLE technician (
    technicianid INTEGER PRIMARY KEY AUTOINCREMENT,
    username NVARCHAR(100) NOT NULL UNIQUE COLLATE NOCASE,
    fullname NVARCHAR(200) NOT NULL,
    isadministrator BIT NOT NULL DEFAULT 0
);

-- Rights: the technician may do the securable operation (by name) with the permission (a name of
-- BrariVan.Core.Security.SecurableOperationPermission: Read, AllowAccess, New, Create, Execute).
CREATE TABLE technicianright (
    technicianid INT NOT NULL REFERENCES technician (technicianid),
    operationname NVARCHAR(200) NOT NULL,
    permission NVARCHAR(50) NOT NULL,
    PRIMARY KEY (technicianid, operationname, permission)
);

INSERT INTO technician (username, fullname, isadministrator) VALUES ('admin', 'Administrator', 1);
INSERT INTO technician (username, fullname, isadministrator) VALUES ('user', 'Plain User', 0);

-- ==== Core.BOM entities (BrariVan.Core.BOM.*, read by BrariVan.Core.DAO.*) ====

-- The change log of the stored entities (AutoLogEntryDAO, src/AutoLogControl.cs): one row per changed
-- column. insertupdatedeletecode: Insert, Update or Delete; datatype (which value pair holds the
-- change): DateTime, Int, String or Text. An Int change with string values shows those texts.
CREATE TABLE dbchangelog (
    dbchangelogid INTEGER PRIMARY KEY AUTOINCREMENT,
    createdtime DATETIME NOT NULL,
    principalname NVARCHAR(200) NOT NULL,
    activitysystemresourceid INT NULL,
    insertupdatedeletecode NVARCHAR(10) NOT NULL,
    tablename NVARCHAR(200) NULL,
    columnname NVARCHAR(200) NOT NULL,
    pktablename NVARCHAR(200) NOT NULL,
    pkvalue INT NOT NULL,
    datatype NVARCHAR(10) NOT NULL,
    intvalueold INT NULL,
    intvaluenew INT NULL,
    stringvalueold NVARCHAR(400) NULL,
    stringvaluenew NVARCHAR(400) NULL,
    textvalueold NTEXT NULL,
    textvaluenew NTEXT NULL,
    datevalueold DATETIME NULL,
    datevaluenew DATETIME NULL
);
CREATE INDEX dbchangelog_entity ON dbchangelog (pktablename, pkvalue);

-- What is known of the files attached to entities (BaseAttachment); the content is in filestorage.
-- Dates are UTC.
CREATE TABLE attachment (
    attachmentid INTEGER PRIMARY KEY AUTOINCREMENT,
    entityid INT NOT NULL,
    attachmenttype NVARCHAR(200) NOT NULL,
    name NVARCHAR(400) NOT NULL,
    size BIGINT NOT NULL DEFAULT 0,
    creationdate DATETIME NOT NULL,
    createdby NVARCHAR(200) NULL,
    lastmodifieddate DATETIME NOT NULL,
    lastmodifiedby NVARCHAR(200) NULL
);
CREATE INDEX attachment_entity ON attachment (attachmenttype, entityid);

-- When scheduled tasks run (Recurrence): frequency 0 Hourly, 1 Daily, 2 Weekly, 3 Monthly;
-- periodicity is the interval (Monthly: the day of the month); weekdays a set of flags Sun=1 ... Sat=64.
CREATE TABLE recurrence (
    recurrenceid INTEGER PRIMARY KEY AUTOINCREMENT,
    frequency INT NOT NULL,
    starttime DATETIME NOT NULL,
    endtime DATETIME NULL,
    periodicity INT NOT NULL DEFAULT 1,
    weekdays INT NULL
);

-- The rules of the fields of the screens (BrariVan.Core.BOM.Metadata.Metadata), by metadata id; the
-- ...default columns hold the shipped values. datatype: None, String, Integer, Double, Currency, Date.
CREATE TABLE fieldmetadata (
    metadataid INT NOT NULL PRIMARY KEY,
    labelkey NVARCHAR(400) NULL,
    datatype NVARCHAR(20) NOT NULL DEFAULT 'None',
    defaultvalue NVARCHAR(400) NULL,
    defaultvaluedefault NVARCHAR(400) NULL,
    maxfieldlength INT NULL,
    maxfieldcapacity INT NULL
);

-- A field's validations. kind: Range (min/max values), Required and RequiredWhenListNotEmpty
-- (is...required), RegularExpression (regexkey: the resource key of the expression).
CREATE TABLE fieldvalidation (
    validationid INTEGER PRIMARY KEY AUTOINCREMENT,
    metadataid INT NOT NULL REFERENCES fieldmetadata (metadataid),
    kind NVARCHAR(30) NOT NULL,
    errorkey NVARCHAR(400) NULL,
    regexkey NVARCHAR(400) NULL,
    isserverrequired BIT NULL,
    isscreenrequired BIT NULL,
    isscreenrequireddefault BIT NULL,
    minvalue NVARCHAR(100) NULL,
    maxvalue NVARCHAR(100) NULL,
    minvaluedefault NVARCHAR(100) NULL,
    maxvaluedefault NVARCHAR(100) NULL
);

-- Lists of names users keep (NamedCategory): categories of work order notes, the values of user lookup 1.
CREATE TABLE workordernotecategory (
    workordernotecategoryid INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(200) NOT NULL COLLATE NOCASE
);

CREATE TABLE userlookup1 (
    userlookup1id INTEGER PRIMARY KEY AUTOINCREMENT,
    name NVARCHAR(200) NOT NULL COLLATE NOCASE
);

-- ==== end of Core.BOM entities ====

-- ==== Work orders: the entities the start's screens show ====

CREATE TABLE workorder (
    workorderid INTEGER PRIMARY KEY AUTOINCREMENT,
    title NVARCHAR(200) NOT NULL,
    status NVARCHAR(50) NOT NULL DEFAULT 'Open',
    priority INT NOT NULL DEFAULT 1,
    duedate DATETIME NULL,
    assignedto NVARCHAR(200) NULL,
    categoryid INT NULL,
    estimate DECIMAL(10,2) NULL,
    color INT NULL,
    description NTEXT NULL
);

INSERT INTO workordernotecategory (name) VALUES ('Hardware'), ('Software'), ('Network'), ('Printing');

-- 300 sample work orders: statuses, priorities 1-5 and due dates spread over the days around the database's creation.
WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 300)
INSERT INTO workorder (title, status, priority, duedate, assignedto, categoryid, estimate, description)
SELECT 'Work order ' || i,
       CASE i % 4 WHEN 0 THEN 'Open' WHEN 1 THEN 'In progress' WHEN 2 THEN 'Closed' ELSE 'On hold' END,
       1 + i % 5,
       strftime('%Y-%m-%d 09:00:00', 'now', ((i % 21) - 10) || ' days'),
       CASE i % 3 WHEN 0 THEN 'Administrator' WHEN 1 THEN 'Plain User' ELSE NULL END,
       1 + i % 4,
       (i % 17) * 0.5,
       'Sample work order number ' || i || '.'
FROM n;

-- ==== Work order screens (example/WorkOrders): the labels and rules of the work order window ====

-- Texts of the library the window shows (save prompt, validation error dialog, required star); kept
-- if another section already has them.
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (316, 'Label.RequiredStar'), (383, 'Label.SaveChangesCaption'), (384, 'Label.SaveChangesMessage'),
    (619, 'Label.ValidationErrorCaption'), (620, 'Label.ValidationErrorMessage');
INSERT OR IGNORE INTO resourcestring (resourcekey, defaulttext) VALUES
    ('Label.RequiredStar', '*'), ('Label.SaveChangesCaption', 'Save changes'),
    ('Label.SaveChangesMessage', 'Do you want to save your changes?'),
    ('Label.ValidationErrorCaption', 'Validation'),
    ('Label.ValidationErrorMessage', 'Some fields have errors. Correct them before saving.');

-- The window (20000), its fields (20001-20008) and the messages of its own validators (20010-20014).
INSERT INTO fieldmetadata (metadataid, labelkey, datatype, maxfieldlength, maxfieldcapacity) VALUES
    (20000, 'WorkOrder.Window', 'None', NULL, NULL),
    (20001, 'WorkOrder.Title', 'String', 200, 200),
    (20002, 'WorkOrder.Status', 'String', 50, 50),
    (20003, 'WorkOrder.Priority', 'Integer', NULL, NULL),
    (20004, 'WorkOrder.DueDate', 'Date', NULL, NULL),
    (20005, 'WorkOrder.AssignedTo', 'String', 200, 200),
    (20006, 'WorkOrder.Estimate', 'Double', NULL, NULL),
    (20007, 'WorkOrder.Color', 'String', NULL, NULL),
    (20008, 'WorkOrder.Description', 'String', NULL, NULL),
    (20010, 'WorkOrder.DueDateError', 'None', NULL, NULL),
    (20011, 'WorkOrder.StatusError', 'None', NULL, NULL),
    (20012, 'WorkOrder.AssignedToError', 'None', NULL, NULL),
    (20013, 'WorkOrder.EstimateError', 'None', NULL, NULL),
    (20014, 'WorkOrder.DescriptionError', 'None', NULL, NULL);
INSERT INTO resourcestring (resourcekey, defaulttext) VALUES
    ('WorkOrder.Window', 'Work order'), ('WorkOrder.Title', 'Title'), ('WorkOrder.Status', 'Status'),
    ('WorkOrder.Priority', 'Priority'), ('WorkOrder.DueDate', 'Due date'), ('WorkOrder.AssignedTo', 'Assigned to'),
    ('WorkOrder.Estimate', 'Estimate (hours)'), ('WorkOrder.Color', 'Color'), ('WorkOrder.Description', 'Description'),
    ('WorkOrder.DueDateError', 'The due date must be in the year 2000 or later.'),
    ('WorkOrder.StatusError', 'Choose a status.'),
    ('WorkOrder.AssignedToError', 'A name has letters, spaces, dots, apostrophes and hyphens only.'),
    ('WorkOrder.EstimateError', 'The estimate is 0 to 100 hours.'),
    ('WorkOrder.DescriptionError', 'Describe the work.'),
    ('WorkOrder.RequiredError', '{0} is required.'),
    ('WorkOrder.RangeError', 'Enter a value from {0} to {1}.'),
    ('WorkOrder.PatternError', '{0} must be a text of letters and digits.'),
    ('WorkOrder.TitlePattern', '^[\w\s.,#/-]*$');
-- The rules from metadata: Title required (screen) with a pattern, Priority 1-5;
-- Color has a required rule that is off (an administrator can turn it on in the metadata editor).
INSERT INTO fieldvalidation (metadataid, kind, errorkey, regexkey, isserverrequired, isscreenrequired, isscreenrequireddefault,
        minvalue, maxvalue, minvaluedefault, maxvaluedefault) VALUES
    (20001, 'Required', 'WorkOrder.RequiredError', NULL, 0, 1, 1, NULL, NULL, NULL, NULL),
    (20001, 'RegularExpression', 'WorkOrder.PatternError', 'WorkOrder.TitlePattern', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (20003, 'Range', 'WorkOrder.RangeError', NULL, NULL, NULL, NULL, '1', '5', '1', '5'),
    (20007, 'Required', 'WorkOrder.RequiredError', NULL, 0, 0, 0, NULL, NULL, NULL, NULL);

-- ==== end of work order screens ====
