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
-- The message the single field edit dialogs show for a name already in the list.
INSERT INTO fieldmetadata (metadataid, labelkey) VALUES (1757, 'Lookup.NameNotUnique');
INSERT INTO resourcestring (resourcekey, defaulttext) VALUES ('Lookup.NameNotUnique', 'This name is already in the list.');
-- The user lookup dialog (UserLookupCommonDialog: its own ids, 1751-1756), the example's category dialog
-- (SingleFieldEditDialog, 35001-35006), the lookups' "Show all" box and the grid lookup's links (BrariVanLookUpPopupForm,
-- BrariVanGridLookUpPopupForm), and the combo box's add button tooltip and its message for a text not in the list.
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (1751, 'Lookup.UserLookup'), (1752, 'Lookup.UserLookupText'), (1753, 'Lookup.Value'), (1754, 'Lookup.Help'),
    (1755, 'Lookup.OK'), (1756, 'Lookup.Cancel'),
    (35001, 'Lookup.Category'), (35002, 'Lookup.CategoryText'), (35003, 'Lookup.Name'), (35004, 'Lookup.Help'),
    (35005, 'Lookup.Cancel'), (35006, 'Lookup.OK'),
    (6347, 'Lookup.ShowAll'), (6917, 'Lookup.Refresh'), (6918, 'Lookup.Clear'), (766, 'Lookup.AddNew'), (750, 'Lookup.NotInList');
INSERT OR IGNORE INTO resourcestring (resourcekey, defaulttext) VALUES
    ('Lookup.UserLookup', 'User lookup value'), ('Lookup.UserLookupText', 'Enter a value for the list.'), ('Lookup.Value', 'Value'),
    ('Lookup.Category', 'Category'), ('Lookup.CategoryText', 'Enter the name of the category.'), ('Lookup.Name', 'Name'),
    ('Lookup.Help', '&Help'), ('Lookup.OK', '&OK'), ('Lookup.Cancel', '&Cancel'),
    ('Lookup.ShowAll', 'Show all'), ('Lookup.Refresh', 'Refresh'), ('Lookup.Clear', 'Clear'), ('Lookup.AddNew', 'Add a new one'),
    ('Lookup.NotInList', 'Choose an item of the list.');

-- The labels of the recurrence panels (RecurrenceControl and its Hourly/Daily/Weekly/Monthly panels) and of a
-- form's validation message.
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (9057, 'Recurrence.Daily'), (9058, 'Recurrence.Hourly'), (9059, 'Recurrence.Monthly'), (9060, 'Recurrence.Weekly'),
    (8447, 'Recurrence.Start'), (8448, 'Recurrence.RunEvery'), (8449, 'Recurrence.Hours'), (8450, 'Recurrence.End'),
    (8451, 'Recurrence.Start'), (8452, 'Recurrence.RunEvery'), (8453, 'Recurrence.Days'),
    (8454, 'Recurrence.Start'), (8455, 'Recurrence.RunOnDay'), (8456, 'Recurrence.OfEveryMonth'),
    (8850, 'Recurrence.Start'), (8851, 'Recurrence.RunEvery'), (8852, 'Recurrence.Weeks'),
    (8853, 'Recurrence.Sunday'), (8854, 'Recurrence.Monday'), (8855, 'Recurrence.Tuesday'), (8856, 'Recurrence.Wednesday'),
    (8857, 'Recurrence.Thursday'), (8858, 'Recurrence.Friday'), (8859, 'Recurrence.Saturday'), (9040, 'Recurrence.NoDays'),
    (619, 'Form.ValidationCaption'), (620, 'Form.ValidationMessage');
INSERT OR IGNORE INTO resourcestring (resourcekey, defaulttext) VALUES
    ('Recurrence.Daily', 'Daily'), ('Recurrence.Hourly', 'Hourly'), ('Recurrence.Monthly', 'Monthly'), ('Recurrence.Weekly', 'Weekly'),
    ('Recurrence.Start', 'Start'), ('Recurrence.RunEvery', 'Run every'), ('Recurrence.End', 'End'),
    ('Recurrence.Hours', 'hour(s)'), ('Recurrence.Days', 'day(s)'), ('Recurrence.Weeks', 'week(s)'),
    ('Recurrence.RunOnDay', 'Run on day'), ('Recurrence.OfEveryMonth', 'of every month'),
    ('Recurrence.Sunday', 'Sunday'), ('Recurrence.Monday', 'Monday'), ('Recurrence.Tuesday', 'Tuesday'),
    ('Recurrence.Wednesday', 'Wednesday'), ('Recurrence.Thursday', 'Thursday'), ('Recurrence.Friday', 'Friday'),
    ('Recurrence.Saturday', 'Saturday'), ('Recurrence.NoDays', 'Choose at least one day of the week.'),
    ('Form.ValidationCaption', 'Not saved'), ('Form.ValidationMessage', 'Some fields are not valid: see the marked fields.');

-- The wizard's buttons and step number (WizardDialog), and the page titles of the example's "New work order" wizard.
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (3565, 'Wizard.Help'), (3566, 'Wizard.Skip'), (3567, 'Wizard.Back'), (3568, 'Wizard.Next'), (3569, 'Wizard.Start'),
    (3570, 'Wizard.Stop'), (3571, 'Wizard.Finish'), (3580, 'Wizard.StepOf'),
    (90251, 'NewWorkOrder.Kind'), (90252, 'NewWorkOrder.Details'), (90253, 'NewWorkOrder.Summary');
INSERT OR IGNORE INTO resourcestring (resourcekey, defaulttext) VALUES
    ('Wizard.Help', '&Help'), ('Wizard.Skip', '&Skip'), ('Wizard.Back', '< &Back'), ('Wizard.Next', '&Next >'),
    ('Wizard.Start', 'S&tart'), ('Wizard.Stop', 'St&op'), ('Wizard.Finish', '&Finish'), ('Wizard.StepOf', 'Step {0} of {1}:'),
    ('NewWorkOrder.Kind', 'Kind and title'), ('NewWorkOrder.Details', 'Assignment and priority'), ('NewWorkOrder.Summary', 'Summary');

-- The example's guided task "Schedule the task": its steps' captions, descriptions and instructions.
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES (90260, 'Guide.Task'),
    (90261, 'Guide.Open'), (90262, 'Guide.OpenText'), (90263, 'Guide.OpenDo'),
    (90264, 'Guide.Frequency'), (90265, 'Guide.FrequencyText'), (90266, 'Guide.FrequencyDo'),
    (90267, 'Guide.Save'), (90268, 'Guide.SaveText'), (90269, 'Guide.SaveDo');
INSERT OR IGNORE INTO resourcestring (resourcekey, defaulttext) VALUES ('Guide.Task', 'Schedule the task'),
    ('Guide.Open', 'Step 1: open the schedule'), ('Guide.OpenText', 'The scheduled task''s window says when it runs.'),
    ('Guide.OpenDo', 'Click Edit schedule, or Do It.'),
    ('Guide.Frequency', 'Step 2: how often'), ('Guide.FrequencyText', 'Choose hourly, daily, weekly or monthly, and its times.'),
    ('Guide.FrequencyDo', 'Click Done when it is set.'),
    ('Guide.Save', 'Step 3: save'), ('Guide.SaveText', 'Saving keeps the schedule.'), ('Guide.SaveDo', 'Click Save, or Do It.');

-- The toolbars menu's Customize item (ToolbarManager) and the example's main toolbar.
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES (538, 'Toolbars.Customize'), (90281, 'Toolbars.Main');
INSERT OR IGNORE INTO resourcestring (resourcekey, defaulttext) VALUES ('Toolbars.Customize', '&Customize...'), ('Toolbars.Main', 'Main toolbar');
-- The search toolbar above the navigation bar (BrariVanSearchToolStripPanel): its button (then the search item) and name.
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES (586, 'Search.Button'), (4737, 'Search.Toolbar');
INSERT OR IGNORE INTO resourcestring (resourcekey, defaulttext) VALUES ('Search.Button', 'Search'), ('Search.Toolbar', 'Search');
-- The search dialogs (ModuleSearchDialog: title 205, Open 728, the message when a row is no longer there 4700/4701;
-- EntitySearchDialog) and the labels the example's work order search item gives them (34001-34011).
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES (205, 'Search'), (728, '&Open'),
    (4700, 'Search'), (4701, 'The selected item could not be opened: it may have been deleted.'),
    (34001, 'Search for work orders by title or status (* finds all).'), (34002, 'Search for'), (34003, 'Search in'),
    (34004, '&Search'), (34005, '&New'), (34006, 'Results:'), (34007, 'View'), (34008, '&Help'), (34009, 'OK'),
    (34010, '&Open'), (34011, 'Close');
-- The search dialog's title the example gives (34012), its message before a search (5080) and when nothing matches
-- ({0}: the search text), and the wait dialog while it searches (title, text, button).
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES (34012, 'Find a work order'),
    (5080, 'There are no items to show in this view.'), (5079, 'Nothing matches ''{0}''.'),
    (714, 'Searching'), (715, 'Searching...'), (716, 'Cancel');

-- The texts of the toolbar customizing dialogs (CustomizeToolStripForm, CustomToolStripButtonForm).
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (3711, 'CustomizeToolbar.3711'),
    (3712, 'CustomizeToolbar.3712'),
    (3713, 'CustomizeToolbar.3713'),
    (3714, 'CustomizeToolbar.3714'),
    (3715, 'CustomizeToolbar.3715'),
    (3716, 'CustomizeToolbar.3716'),
    (3717, 'CustomizeToolbar.3717'),
    (3718, 'CustomizeToolbar.3718'),
    (3719, 'CustomizeToolbar.3719'),
    (3720, 'CustomizeToolbar.3720'),
    (3721, 'CustomizeToolbar.3721'),
    (3722, 'CustomizeToolbar.3722'),
    (3723, 'CustomizeToolbar.3723'),
    (3724, 'CustomizeToolbar.3724'),
    (3725, 'CustomizeToolbar.3725'),
    (3726, 'CustomizeToolbar.3726'),
    (3727, 'CustomizeToolbar.3727'),
    (3728, 'CustomizeToolbar.3728'),
    (3729, 'CustomizeToolbar.3729'),
    (3730, 'CustomizeToolbar.3730'),
    (3731, 'CustomizeToolbar.3731'),
    (3733, 'CustomizeToolbar.3733'),
    (3734, 'CustomizeToolbar.3734'),
    (3735, 'CustomizeToolbar.3735'),
    (3736, 'CustomizeToolbar.3736'),
    (3737, 'CustomizeToolbar.3737'),
    (3869, 'CustomizeToolbar.3869'),
    (3870, 'CustomizeToolbar.3870'),
    (3871, 'CustomizeToolbar.3871'),
    (3872, 'CustomizeToolbar.3872'),
    (3873, 'CustomizeToolbar.3873'),
    (3874, 'CustomizeToolbar.3874'),
    (3875, 'CustomizeToolbar.3875'),
    (3876, 'CustomizeToolbar.3876'),
    (4785, 'CustomizeToolbar.4785'),
    (6434, 'CustomizeToolbar.6434'),
    (6682, 'CustomizeToolbar.6682'),
    (6683, 'CustomizeToolbar.6683'),
    (6684, 'CustomizeToolbar.6684'),
    (6685, 'CustomizeToolbar.6685'),
    (6686, 'CustomizeToolbar.6686'),
    (6690, 'CustomizeToolbar.6690'),
    (6691, 'CustomizeToolbar.6691'),
    (6736, 'CustomizeToolbar.6736'),
    (6737, 'CustomizeToolbar.6737');
INSERT OR IGNORE INTO resourcestring (resourcekey, defaulttext) VALUES
    ('CustomizeToolbar.3711', 'Customize toolbars'),
    ('CustomizeToolbar.3712', 'Toolbar'),
    ('CustomizeToolbar.3713', '&Available items'),
    ('CustomizeToolbar.3714', 'Separator'),
    ('CustomizeToolbar.3715', 'Add ->'),
    ('CustomizeToolbar.3716', '<- Remove'),
    ('CustomizeToolbar.3717', 'New...'),
    ('CustomizeToolbar.3718', 'Edit...'),
    ('CustomizeToolbar.3719', 'Current &items'),
    ('CustomizeToolbar.3720', 'Move up'),
    ('CustomizeToolbar.3721', 'Move down'),
    ('CustomizeToolbar.3722', '&Help'),
    ('CustomizeToolbar.3723', 'OK'),
    ('CustomizeToolbar.3724', 'Cancel'),
    ('CustomizeToolbar.3725', 'Custom button'),
    ('CustomizeToolbar.3726', 'Path'),
    ('CustomizeToolbar.3727', '...'),
    ('CustomizeToolbar.3728', 'Name'),
    ('CustomizeToolbar.3729', 'Parameters'),
    ('CustomizeToolbar.3730', 'Add parameter'),
    ('CustomizeToolbar.3731', 'Display icon'),
    ('CustomizeToolbar.3733', '&Select...'),
    ('CustomizeToolbar.3734', '&Clear'),
    ('CustomizeToolbar.3735', '&Help'),
    ('CustomizeToolbar.3736', 'OK'),
    ('CustomizeToolbar.3737', 'Cancel'),
    ('CustomizeToolbar.3869', 'Programs (*.exe)|*.exe|All files (*.*)|*.*'),
    ('CustomizeToolbar.3870', 'Icons (*.ico)|*.ico|All files (*.*)|*.*'),
    ('CustomizeToolbar.3871', 'Choose the program'),
    ('CustomizeToolbar.3872', 'Choose the icon'),
    ('CustomizeToolbar.3873', 'Enter the path of an existing program.'),
    ('CustomizeToolbar.3874', 'A parameter names a binding that does not exist.'),
    ('CustomizeToolbar.3875', 'Change toolbar'),
    ('CustomizeToolbar.3876', 'Save the changes to this toolbar first?'),
    ('CustomizeToolbar.4785', 'Enter a name no other button of the toolbar has.'),
    ('CustomizeToolbar.6434', 'Tooltip'),
    ('CustomizeToolbar.6682', 'Define a toolbar button that launches a program.'),
    ('CustomizeToolbar.6683', 'Appearance'),
    ('CustomizeToolbar.6684', 'Define the appearance of your new toolbar button.'),
    ('CustomizeToolbar.6685', 'Select the icon to display on your new toolbar button.'),
    ('CustomizeToolbar.6686', 'Display the text with the icon on the toolbar button.'),
    ('CustomizeToolbar.6690', 'Action'),
    ('CustomizeToolbar.6691', 'The program to run and its parameters; {binding} tokens take the values of the selected item.'),
    ('CustomizeToolbar.6736', 'These custom buttons will be removed: {0}'),
    ('CustomizeToolbar.6737', 'Save the changes to the toolbars?');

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

-- Two system views of the work order grid (example/Grid/WorkOrderGridForm.cs, ViewManager): their layouts as the grid
-- view writes them (columns by field; a hidden column has VisibleIndex -1).
INSERT INTO gridview (gridkey, name, type, tablename, displayorder, layout) VALUES
('Example.WorkOrders', 'All orders', 'System', 'workorder', 1, '<XtraSerializer version="1.0" application="View">
  <property name="Columns" iscollection="true">
    <column FieldName="title" Caption="title" VisibleIndex="0" Width="150" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="status" Caption="status" VisibleIndex="1" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="priority" Caption="priority" VisibleIndex="2" Width="90" SortOrder="Descending" SortIndex="0" GroupIndex="-1" />
    <column FieldName="duedate" Caption="duedate" VisibleIndex="3" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="assignedto" Caption="assignedto" VisibleIndex="4" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="categoryid" Caption="categoryid" VisibleIndex="-1" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="estimate" Caption="estimate" VisibleIndex="5" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="color" Caption="color" VisibleIndex="-1" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="description" Caption="description" VisibleIndex="-1" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
  </property>
</XtraSerializer>'),
('Example.WorkOrders', 'Open orders', 'System', 'workorder', 2, '<XtraSerializer version="1.0" application="View">
  <property name="ActiveFilterString">status|[status] = ''Open''||Custom</property>
  <property name="Columns" iscollection="true">
    <column FieldName="title" Caption="title" VisibleIndex="0" Width="150" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="status" Caption="status" VisibleIndex="1" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1"><filter Type="Custom" FilterString="[status] = ''Open''" /></column>
    <column FieldName="priority" Caption="priority" VisibleIndex="2" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="duedate" Caption="duedate" VisibleIndex="3" Width="90" SortOrder="Ascending" SortIndex="0" GroupIndex="-1" />
    <column FieldName="assignedto" Caption="assignedto" VisibleIndex="4" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="categoryid" Caption="categoryid" VisibleIndex="-1" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="estimate" Caption="estimate" VisibleIndex="-1" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="color" Caption="color" VisibleIndex="-1" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
    <column FieldName="description" Caption="description" VisibleIndex="-1" Width="90" SortOrder="None" SortIndex="-1" GroupIndex="-1" />
  </property>
</XtraSerializer>');

-- The texts of the wait dialog of the work order recount (example/WorkOrders/RecountWorkOrders.cs).
INSERT INTO fieldmetadata (metadataid, labelkey) VALUES (33001, 'WorkOrder.Recount'), (33002, 'WorkOrder.RecountWait');
INSERT INTO resourcestring (resourcekey, defaulttext) VALUES
    ('WorkOrder.Recount', 'Recount work orders'),
    ('WorkOrder.RecountWait', 'Counting the work orders...');
-- Labels (by metadata id; a label key with no resource text shows as itself): the grid's filter operators
-- (src/GridStringKeys.cs) and the action outcome dialog's title and buttons.
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (405, 'Blanks'), (406, 'Non blanks'), (408, 'Equals'), (409, 'Does not equal'), (410, 'Is greater than'),
    (411, 'Is greater than or equal to'), (412, 'Is less than'), (413, 'Is less than or equal to'), (414, 'Like'),
    (415, 'Not like'), (416, 'And'), (417, 'Or'), (4708, 'Action Outcome'), (4710, 'Help'), (4711, 'OK');
-- The action outcome dialog's action line ({0}: the action) and the outcomes and reasons the example's action gives.
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (4709, 'Action: {0}'), (4712, 'Succeeded'), (4713, 'Failed'), (4716, 'Error');
-- ==== Work order pages: notes, assigned users, texts of the change log and the notes list ====

CREATE TABLE workordernote (
    workordernoteid INTEGER PRIMARY KEY AUTOINCREMENT,
    workorderid INT NOT NULL REFERENCES workorder (workorderid),
    createddate DATETIME NOT NULL,
    author NVARCHAR(200) NOT NULL,
    subject NVARCHAR(400) NOT NULL,
    categoryid INT NULL REFERENCES workordernotecategory (workordernotecategoryid),
    text NTEXT NULL
);
CREATE INDEX workordernote_workorder ON workordernote (workorderid);

-- The technicians assigned to a work order.
CREATE TABLE workorderuser (
    workorderid INT NOT NULL REFERENCES workorder (workorderid),
    technicianid INT NOT NULL REFERENCES technician (technicianid),
    PRIMARY KEY (workorderid, technicianid)
);

INSERT INTO technician (username, fullname) VALUES ('jsmith', 'Jane Smith'), ('bmiller', 'Bob Miller'), ('kjones', 'Kim Jones');

INSERT INTO workordernote (workorderid, createddate, author, subject, categoryid, text) VALUES
    (1, strftime('%Y-%m-%d 08:15:00', 'now', '-3 days'), 'Administrator', 'Printer jams on tray 2', 4,
     'The printer on floor 2 jams when printing from tray 2. Driver notes: http://www.example.com/drivers'),
    (1, strftime('%Y-%m-%d 10:40:00', 'now', '-2 days'), 'Plain User', 'Replaced the roller', 1,
     'Replaced the pickup roller of tray 2. Test prints look fine.'),
    (1, strftime('%Y-%m-%d 16:05:00', 'now', '-1 days'), 'Administrator', 'Driver update', 2,
     'Installed the new driver from www.example.com on the print server; the roller was not the cause.'),
    (2, strftime('%Y-%m-%d 09:00:00', 'now', '-1 days'), 'Plain User', 'Switch port down', 3,
     'Port 12 of the switch in room 4 is down.');

-- Texts the change log (src/AutoLogControl.cs: {0} field, {1} old value, {2} new value) and the notes list
-- (src/DetailListControl.cs: sort button) show, by metadata id.
INSERT INTO fieldmetadata (metadataid, labelkey) VALUES
    (591, 'AutoLog.True'), (592, 'AutoLog.False'), (1425, 'AutoLog.ClickHere'), (1426, 'AutoLog.Header'),
    (1427, 'AutoLog.NewValueNode'), (1428, 'AutoLog.OldValueNode'), (1429, 'AutoLog.AddNode'), (1430, 'AutoLog.DeleteNode'),
    (1431, 'AutoLog.ChangeNode'), (1433, 'AutoLog.CreateAttribute'), (1434, 'AutoLog.DeleteAttribute'),
    (1435, 'AutoLog.SetAttribute'), (1436, 'AutoLog.ChangeAttribute'), (1437, 'AutoLog.ChangeToEmptyAttribute'),
    (1438, 'AutoLog.AddCollection'), (1439, 'AutoLog.DeleteCollection'), (1440, 'AutoLog.UpdateCollection'),
    (1441, 'AutoLog.SendAttribute'), (1662, 'DetailList.ArrangedBy'), (1663, 'DetailList.NewestFirst'),
    (1664, 'DetailList.OldestFirst'), (1665, 'DetailList.AToZ'), (1666, 'DetailList.ZToA'),
    (1667, 'DetailList.SmallestFirst'), (1668, 'DetailList.LargestFirst'), (3610, 'ListPicker.Add'), (3611, 'ListPicker.Remove');
INSERT INTO resourcestring (resourcekey, defaulttext) VALUES
    ('AutoLog.True', 'Yes'), ('AutoLog.False', 'No'), ('AutoLog.ClickHere', 'Click here to open'),
    ('AutoLog.Header', '{0}  {1}'), ('AutoLog.NewValueNode', 'New value: {0}'), ('AutoLog.OldValueNode', 'Old value: {0}'),
    ('AutoLog.AddNode', '{0} added'), ('AutoLog.DeleteNode', '{0} deleted'), ('AutoLog.ChangeNode', '{0} changed'),
    ('AutoLog.CreateAttribute', '{0} created: {2}'), ('AutoLog.DeleteAttribute', '{0} deleted (was ''{1}'')'),
    ('AutoLog.SetAttribute', '{0} set to ''{2}'''), ('AutoLog.ChangeAttribute', '{0} changed from ''{1}'' to ''{2}'''),
    ('AutoLog.ChangeToEmptyAttribute', '{0} cleared (was ''{1}'')'), ('AutoLog.AddCollection', '{0} added: {2}'),
    ('AutoLog.DeleteCollection', '{0} removed: {1}'), ('AutoLog.UpdateCollection', '{0} changed: {2}'),
    ('AutoLog.SendAttribute', '{0} sent to {2}'), ('DetailList.ArrangedBy', 'Arranged by: {0}'),
    ('DetailList.NewestFirst', 'Newest on top'), ('DetailList.OldestFirst', 'Oldest on top'), ('DetailList.AToZ', 'A on top'),
    ('DetailList.ZToA', 'Z on top'), ('DetailList.SmallestFirst', 'Smallest on top'), ('DetailList.LargestFirst', 'Largest on top'),
    ('ListPicker.Add', 'Add ->'), ('ListPicker.Remove', '<- Remove');
-- The change log's field names: a field's id is the negated hash of its name (AutoLogControl.BuildMetaDataId,
-- "WORKORDER.TITLE"), as Mono computes string hashes; the description is hidden.
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (-838153014, 'WorkOrder.Title'), (-1932369567, 'WorkOrder.Status'), (-513670373, 'WorkOrder.Priority'),
    (-363963413, 'WorkOrder.DueDate'), (-213070923, 'WorkOrder.AssignedTo'), (-2077240358, 'WorkOrder.Category'),
    (-1904733117, 'WorkOrder.Estimate'), (-1637471190, 'WorkOrder.Color');
INSERT OR IGNORE INTO resourcestring (resourcekey, defaulttext) VALUES ('WorkOrder.Category', 'Category');

-- ==== end of work order pages ====
-- ==== Grid preview (example/Grid): the work order preview's SQL, labels and XSL template (PreviewHelper) ====

INSERT INTO configuration (locatorkind, locatorname, sections, modifieddate) VALUES ('Component', 'Example.Preview',
'<section name="Example.Preview"><section name="Example"><section name="workorder"><section name="previewData"><parameter name="workorder" index="0" tableName="WORKORDER" sql="SELECT workorderid, title, status, priority, duedate, assignedto, description FROM workorder WHERE workorderid = {0}" /></section><section name="previewLocalization"><parameter name="fields">Title;Status;Priority;Due date;Assigned to</parameter></section></section></section></section>',
CURRENT_TIMESTAMP);
INSERT INTO configuration (locatorkind, locatorname, sections, content, modifieddate) VALUES ('PreviewPane', 'PreviewPaneConfig/workorder',
'<section name="workorder" />', CAST('<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"><xsl:output method="html" /><xsl:template match="/"><html><body><xsl:for-each select="NewDataSet/WORKORDER"><h3>Work order <xsl:value-of select="WORKORDERID" /></h3><table><tr><td>Title</td><td><xsl:value-of select="TITLE" /></td></tr><tr><td>Status</td><td><xsl:value-of select="STATUS" /></td></tr><tr><td>Priority</td><td><xsl:value-of select="PRIORITY" /></td></tr><tr><td>Due date</td><td><xsl:value-of select="DUEDATE" /></td></tr><tr><td>Assigned to</td><td><xsl:value-of select="ASSIGNEDTO" /></td></tr></table><p><xsl:value-of select="DESCRIPTION" /></p></xsl:for-each></body></html></xsl:template></xsl:stylesheet>' AS BLOB),
CURRENT_TIMESTAMP);
-- The preview's labels (PreviewHelper looks each field of "fields" up by GenerateIdForString: the negated hash of the
-- upper-cased field, as Mono computes it; the key shows as the text).
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (-956139861, 'Title'), (-391866748, 'Status'), (-1081888459, 'Priority'), (-1658216045, 'Due date'),
    (-359851496, 'Assigned to');
-- ==== Grid customizing and views: labels (by metadata id; the key shows as the text) of the grid's menus
-- (src/GridStringKeys.cs), the view bar and view dialogs, CustomizeGridDialog and FormatRuleDialog ====
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (385, 'Full Expand'), (386, 'Full Collapse'), (387, 'Clear Grouping'), (388, 'Sort Ascending'),
    (389, 'Sort Descending'), (390, 'Clear Sorting'), (391, 'Group By Box'), (392, 'Group By This Column'),
    (393, 'Customize Grid...'), (394, 'Best Fit'), (395, 'Filter'), (403, '(All)'), (404, '(Custom)'),
    (407, 'Drag a column header here to group by that column'), (444, 'UnGroup'), (445, '{0} of {1} records'),
    (653, 'System view'), (655, 'Public view'), (6924, 'User view'), (656, 'Is blank'), (657, 'Is not blank'),
    (658, 'This month'), (659, 'Last month'), (660, 'Next month'), (661, 'This week'), (662, 'Last week'),
    (663, 'Next week'), (664, 'Now'), (665, 'Today'), (666, 'Tomorrow'), (667, 'Yesterday'), (668, 'Current user'),
    (673, 'Current view'), (674, '<Default>'), (675, 'Auto Filter Row'), (676, 'Corrupted'),
    (639, 'Delete view'), (640, 'Delete the view ''{0}''?'), (641, 'Duplicate view'),
    (642, 'A view named ''{0}'' already exists.'), (643, 'View mismatch'), (644, 'The view ''{0}'' does not fit this grid.'),
    (693, 'Overwrite view'), (694, 'Overwrite the view ''{0}''?'), (695, 'View failure'),
    (696, 'The data of the active view is stale.'), (697, 'Reverting to the previous view.'),
    (5022, 'Count={0}'), (6101, 'Best Fit (all columns)'), (6473, '{0} records'),
    (350, 'Customize Grid'), (351, 'Help'), (352, 'OK'), (353, 'Cancel'), (354, 'Columns'), (355, 'Available columns'),
    (356, 'Add ->'), (357, '<- Remove'), (358, 'Shown columns'), (359, 'Move up'), (360, 'Move down'),
    (361, 'Format rules'), (363, 'Add...'), (364, 'Delete'), (626, 'Preferences'), (627, 'Visual'),
    (628, 'Show group box'), (629, 'Show auto filter row'), (630, 'Show indicator'), (631, 'Data'),
    (632, 'Rows to retrieve'), (633, 'Max rows'), (4855, 'Auto refresh'), (4856, 'Refresh every (minutes)'),
    (5029, 'Rule'), (5030, 'Column affected'), (5031, 'Sample'),
    (365, 'Format Rule'), (366, 'Rule name'), (367, 'Column'), (368, 'Criteria'), (342, 'Condition'),
    (369, 'Cell format'), (370, 'Text color'), (371, 'Text style'), (372, 'Cell color'), (373, 'Sample'),
    (375, 'Help'), (376, 'OK'), (377, 'Cancel'), (4945, 'Apply to row'), (6345, 'Is between'), (6346, 'Is not between'),
    (4853, 'Format rule'), (4854, 'Transparent is not a valid color selection'),
    (317, 'Save View As'), (319, 'View name'), (320, 'Help'), (321, 'OK'), (322, 'Cancel'), (6921, 'Kind'),
    (6922, 'Public view'), (6923, 'User view'), (645, 'Manage Views...'), (646, 'System Views'), (647, 'Public Views'),
    (648, 'Save Current View'), (649, 'Save Current View As...'), (650, 'Abandon Changes to Current View'),
    (330, 'Manage Views'), (331, 'To manage a view, select the view and click the appropriate action.'),
    (332, 'Rename'), (333, 'Delete'), (334, 'Copy'), (6925, 'Publish'), (335, 'Export'), (336, 'Import'),
    (337, 'Help'), (338, 'Close'),
    (4759, 'Too many views'), (4760, 'No more of the kind ''{0}'' can be saved: the licence allows {1}.');
-- A format rule names its column (FormatRuleDialog refuses one without: its validation message).
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES (316, '*');
INSERT INTO fieldvalidation (metadataid, kind, isscreenrequired) VALUES (367, 'Required', 1);
-- ==== Work order screens (example/WorkOrders): the labels and rules of the work order window ====

-- Texts of the library the window shows (save prompt, validation error dialog, required star); kept
-- if another section already has them.
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (316, 'Label.RequiredStar'), (383, 'Label.SaveChangesCaption'), (384, 'Label.SaveChangesMessage'),
    (619, 'Label.ValidationErrorCaption'), (620, 'Label.ValidationErrorMessage'),
    (748, 'Label.SaveWithWarningsCaption'), (749, 'Label.SaveWithWarningsMessage');
INSERT OR IGNORE INTO resourcestring (resourcekey, defaulttext) VALUES
    ('Label.RequiredStar', '*'), ('Label.SaveChangesCaption', 'Save changes'),
    ('Label.SaveChangesMessage', 'Do you want to save your changes?'),
    ('Label.ValidationErrorCaption', 'Validation'),
    ('Label.ValidationErrorMessage', 'Some fields have errors. Correct them before saving.'),
    ('Label.SaveWithWarningsCaption', 'Save with warnings'),
    ('Label.SaveWithWarningsMessage', 'Some fields have warnings: see the marked fields. Save anyway?');
-- A label's colon (BrariVanLabeledControl) and the tooltip of a tab whose page has errors (BrariVanTabPage).
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES (5168, '{0}:'), (446, 'This page has errors.');

-- The window (20000), its fields (20001-20008) and the messages of its own validators (20010-20016).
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
    (20014, 'WorkOrder.DescriptionError', 'None', NULL, NULL),
    (20015, 'WorkOrder.DueDatePassed', 'None', NULL, NULL),
    (20016, 'WorkOrder.NoAssignee', 'None', NULL, NULL);
INSERT INTO resourcestring (resourcekey, defaulttext) VALUES
    ('WorkOrder.Window', 'Work order'), ('WorkOrder.Title', 'Title'), ('WorkOrder.Status', 'Status'),
    ('WorkOrder.Priority', 'Priority'), ('WorkOrder.DueDate', 'Due date'), ('WorkOrder.AssignedTo', 'Assigned to'),
    ('WorkOrder.Estimate', 'Estimate (hours)'), ('WorkOrder.Color', 'Color'), ('WorkOrder.Description', 'Description'),
    ('WorkOrder.DueDateError', 'The due date must be in the year 2000 or later.'),
    ('WorkOrder.StatusError', 'Choose a status.'),
    ('WorkOrder.AssignedToError', 'A name (or a Windows user, DOMAIN\user) has letters, spaces, dots, apostrophes, hyphens and backslashes only.'),
    ('WorkOrder.EstimateError', 'The estimate is 0 to 100 hours.'),
    ('WorkOrder.DescriptionError', 'Describe the work.'),
    ('WorkOrder.DueDatePassed', 'The due date has passed and the work order is not closed.'),
    ('WorkOrder.NoAssignee', 'No one is assigned to this work order yet.'),
    ('WorkOrder.RequiredError', '{0} is required.'),
    ('WorkOrder.RangeError', 'Enter a value from {0} to {1}.'),
    ('WorkOrder.PatternError', '{0} must be a text of letters and digits.'),
    ('WorkOrder.TitlePattern', '^[\w\s.,#/-]*$');
-- The rules from metadata: Title required (screen) with a pattern, Priority 1-5. Every field has the rules its
-- panel of the metadata editor edits (String and Date: Required; Integer and Double: Required and Range); those
-- that are off (not required, no range) an administrator can turn on there.
INSERT INTO fieldvalidation (metadataid, kind, errorkey, regexkey, isserverrequired, isscreenrequired, isscreenrequireddefault,
        minvalue, maxvalue, minvaluedefault, maxvaluedefault) VALUES
    (20001, 'Required', 'WorkOrder.RequiredError', NULL, 0, 1, 1, NULL, NULL, NULL, NULL),
    (20001, 'RegularExpression', 'WorkOrder.PatternError', 'WorkOrder.TitlePattern', NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (20003, 'Range', 'WorkOrder.RangeError', NULL, NULL, NULL, NULL, '1', '5', '1', '5'),
    (20007, 'Required', 'WorkOrder.RequiredError', NULL, 0, 0, 0, NULL, NULL, NULL, NULL),
    (20002, 'Required', 'WorkOrder.RequiredError', NULL, 0, 0, 0, NULL, NULL, NULL, NULL),
    (20003, 'Required', 'WorkOrder.RequiredError', NULL, 0, 0, 0, NULL, NULL, NULL, NULL),
    (20004, 'Required', 'WorkOrder.RequiredError', NULL, 0, 0, 0, NULL, NULL, NULL, NULL),
    (20005, 'Required', 'WorkOrder.RequiredError', NULL, 0, 0, 0, NULL, NULL, NULL, NULL),
    (20006, 'Required', 'WorkOrder.RequiredError', NULL, 0, 0, 0, NULL, NULL, NULL, NULL),
    (20006, 'Range', 'WorkOrder.RangeError', NULL, NULL, NULL, NULL, NULL, NULL, NULL, NULL),
    (20008, 'Required', 'WorkOrder.RequiredError', NULL, 0, 0, 0, NULL, NULL, NULL, NULL);

-- The metadata editor (MetadataEditorDialog: title with the field's id and type, label box, rules group,
-- buttons; its String/Integer/Number/Currency/Date panels; the String panel's over-capacity message).
INSERT OR IGNORE INTO fieldmetadata (metadataid, labelkey) VALUES
    (3232, 'MetadataEditor.Title'), (3233, 'MetadataEditor.Label'), (3234, 'MetadataEditor.Rules'),
    (3235, 'MetadataEditor.Required'), (3237, 'MetadataEditor.Help'), (3238, 'MetadataEditor.OK'),
    (3239, 'MetadataEditor.Cancel'), (5164, 'MetadataEditor.RestoreDefaults'),
    (3240, 'MetadataEditor.DefaultValue'), (3241, 'MetadataEditor.MaxLength'),
    (3242, 'MetadataEditor.DefaultValue'), (3243, 'MetadataEditor.MinValue'), (3244, 'MetadataEditor.MaxValue'),
    (3245, 'MetadataEditor.DefaultValue'), (3246, 'MetadataEditor.MinValue'), (3247, 'MetadataEditor.MaxValue'),
    (3248, 'MetadataEditor.DefaultValue'), (3249, 'MetadataEditor.MinValue'), (3250, 'MetadataEditor.MaxValue'),
    (3251, 'MetadataEditor.UseCurrentDate'), (4889, 'MetadataEditor.CapacityExceeded');
INSERT OR IGNORE INTO resourcestring (resourcekey, defaulttext) VALUES
    ('MetadataEditor.Title', 'Edit field {0} ({1})'), ('MetadataEditor.Label', 'Label'),
    ('MetadataEditor.Rules', 'Input rules'), ('MetadataEditor.Required', 'Required'),
    ('MetadataEditor.Help', 'Help'), ('MetadataEditor.OK', 'OK'), ('MetadataEditor.Cancel', 'Cancel'),
    ('MetadataEditor.RestoreDefaults', 'Restore defaults'), ('MetadataEditor.DefaultValue', 'Default value'),
    ('MetadataEditor.MaxLength', 'Maximum length'), ('MetadataEditor.MinValue', 'Minimum value'),
    ('MetadataEditor.MaxValue', 'Maximum value'), ('MetadataEditor.UseCurrentDate', 'Use the current date'),
    ('MetadataEditor.CapacityExceeded', 'The length can be at most {0}.');

-- ==== end of work order screens ====
