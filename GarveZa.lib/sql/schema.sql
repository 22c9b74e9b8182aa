-- The database that MoteView reads (database task): one result table per sensor board, as the
-- connection wizard offers them, the node health table and the motes' own settings. Each result
-- table holds the node id, the time, the parent, the epoch, the voltage and the raw readings of
-- that board's sensors, named as the unit conversions name them. setup.sh loads this file; it can
-- be loaded again without harm.

CREATE TABLE IF NOT EXISTS mts300_results (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(),
  parent integer, epoch integer, voltage integer,
  temp integer, light integer, mic integer);

CREATE TABLE IF NOT EXISTS mts310_results (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(),
  parent integer, epoch integer, voltage integer,
  temp integer, light integer, mic integer,
  accel_x integer, accel_y integer, mag_x integer, mag_y integer);

CREATE TABLE IF NOT EXISTS mts400_results (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(),
  parent integer, epoch integer, voltage integer,
  humid integer, humtemp integer, prtemp integer, press integer,
  taosch0 integer, taosch1 integer, accel_x integer, accel_y integer);

CREATE TABLE IF NOT EXISTS mts410_results (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(),
  parent integer, epoch integer, voltage integer,
  adc0 integer, adc1 integer, adc2 integer, adc3 integer);

CREATE TABLE IF NOT EXISTS mts420_results (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(),
  parent integer, epoch integer, voltage integer,
  humid integer, humtemp integer, prtemp integer, press integer,
  taosch0 integer, taosch1 integer, accel_x integer, accel_y integer,
  hours integer, minutes integer, seconds integer,
  latitudedegree integer, latitudeminutes integer,
  longitudedegree integer, longitudeminute integer, fixed integer, nsewind integer);

CREATE TABLE IF NOT EXISTS mts510_results (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(),
  parent integer, epoch integer, voltage integer,
  temp integer, light integer, mic integer, accel_x integer, accel_y integer);

CREATE TABLE IF NOT EXISTS mda100_results (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(),
  parent integer, epoch integer, voltage integer,
  temp integer, light integer,
  adc2 integer, adc3 integer, adc4 integer, adc5 integer, adc6 integer);

CREATE TABLE IF NOT EXISTS mda300_results (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(),
  parent integer, epoch integer, voltage integer,
  humid integer, humtemp integer, adc0 integer, adc1 integer, adc2 integer,
  digi0 integer, digi1 integer, digi2 integer);

CREATE TABLE IF NOT EXISTS mda320_results (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(),
  parent integer, epoch integer, voltage integer,
  adc0 integer, adc1 integer, adc2 integer, adc3 integer,
  digi0 integer, digi1 integer, digi2 integer, digi3 integer);

CREATE TABLE IF NOT EXISTS mda500_results (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(),
  parent integer, epoch integer, voltage integer,
  temp integer, light integer,
  adc2 integer, adc3 integer, adc4 integer, adc5 integer, adc6 integer, adc7 integer);

CREATE TABLE IF NOT EXISTS mep_results (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(),
  parent integer, epoch integer, voltage integer, board_id integer,
  humidity integer, temp_hum integer, pressure integer, temp_pr integer, thermister integer,
  inthum integer, inttemp integer,
  par_bottom integer, tsr_bottom integer, par_top integer, tsr_top integer);

CREATE TABLE IF NOT EXISTS node_health (
  nodeid integer NOT NULL, result_time timestamp NOT NULL DEFAULT now(), parent integer,
  quality_tx integer, quality_rx integer, path_cost integer, parent_rssi integer,
  health_pkts integer, node_pkts integer, forwarded integer, dropped integer, retries integer,
  battery integer, power_sum integer);

-- The motes' names and map positions, and the sensor board with its calibration words (four
-- little-endian 16-bit words in 8 bytes).
CREATE TABLE IF NOT EXISTS motes (
  nodeid integer PRIMARY KEY, name varchar(64),
  x integer, y integer, z integer,
  board_id integer, calib bytea);
