-- Tables behind the database stand-ins in this folder (Common.cs, Database.cs).
CREATE TABLE IF NOT EXISTS general_params (
  group_key   varchar(100) NOT NULL,
  subject_key varchar(100) NOT NULL,
  value       text,
  PRIMARY KEY (group_key, subject_key)
);

CREATE TABLE IF NOT EXISTS service_status (
  service_name varchar(100) NOT NULL,
  local_ip     varchar(50)  NOT NULL,
  status       varchar(20)  NOT NULL,
  standby      boolean      NOT NULL,
  version      varchar(50),
  updated      timestamp    NOT NULL DEFAULT now(),
  PRIMARY KEY (service_name, local_ip)
);
