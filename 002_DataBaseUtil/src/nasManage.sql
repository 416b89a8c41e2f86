-- Table of the registered NAS, as DbUtil reads and writes it; NasInsert binds its twelve values in this column order.
CREATE TABLE IF NOT EXISTS nasManage (
    nas_id       TEXT PRIMARY KEY,
    name         TEXT,
    ip_addr      TEXT,
    description1 TEXT,
    description2 TEXT,
    last_access  TEXT,
    key_ab       TEXT,
    key_cd       TEXT,
    status       INTEGER,
    temp_ip_addr TEXT,
    create_date  TEXT,
    update_date  TEXT
);
