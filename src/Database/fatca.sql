-- Tables of the FATCA_Return database. Safe to load again: it creates what is missing and keeps
-- the rows that are there. MariaDB runs with lower_case_table_names=1, since the code spells some
-- table names in several cases.

CREATE TABLE IF NOT EXISTS UserDetails (
    LOGINID VARCHAR(100) NOT NULL PRIMARY KEY,
    PASSWORD VARCHAR(255) NOT NULL,
    NAME VARCHAR(200) NULL,
    QUESTIONID INT NULL,
    ANSWER VARCHAR(200) NULL
);

CREATE TABLE IF NOT EXISTS TBLQUESTIONS (
    QUESTIONID INT NOT NULL PRIMARY KEY,
    QUESTION VARCHAR(200) NOT NULL
);

INSERT IGNORE INTO TBLQUESTIONS (QUESTIONID, QUESTION) VALUES
    (1, 'What is the name of your first school?'),
    (2, 'In which city were you born?'),
    (3, 'What was the name of your first pet?'),
    (4, 'What is your mother''s maiden name?');

-- One row; REGKEY stays NULL until the program is registered.
CREATE TABLE IF NOT EXISTS tblintroinformation (
    REGKEY TEXT NULL
);

INSERT INTO tblintroinformation (REGKEY)
    SELECT NULL FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM tblintroinformation);

CREATE TABLE IF NOT EXISTS TBL_HISTORY (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    USERID VARCHAR(100) NULL,
    REPORTING_DATE DATETIME NULL,
    RETURN_NAME VARCHAR(200) NULL,
    STATUS VARCHAR(50) NULL,
    OUTPUT_FILE VARCHAR(255) NULL,
    File_Path VARCHAR(1000) NULL
);

CREATE TABLE IF NOT EXISTS TBLLOG (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    USER VARCHAR(100) NULL,
    DATE_TIME DATETIME NULL,
    ERROR_MESSAGE TEXT NULL,
    FUNCTION_NAME VARCHAR(200) NULL,
    FUNCTION_DESCRIPTION TEXT NULL
);

CREATE TABLE IF NOT EXISTS RETURNDTL (
    ReturnID INT NOT NULL PRIMARY KEY,
    ReturnName VARCHAR(200) NOT NULL,
    ACTIVE TINYINT NOT NULL DEFAULT 1
);

INSERT IGNORE INTO RETURNDTL (ReturnID, ReturnName, ACTIVE) VALUES (1001, 'Form 61B', 1);

-- Form 61B data, read by the queries of Config/1001/XML_Query.xml.
