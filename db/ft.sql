-- Exchanges and index data read by the Index Details page, with sample rows; safe to load again.
drop table if exists exchanges, indexdata;

-- nMappedSegmentId: the market segment whose indices the exchange shows.
create table exchanges (nSegmentId int primary key, vcExchange text, vcShortName text, nMappedSegmentId int);
insert into exchanges values
  (1, 'National Cash Market', 'NCM', 1),
  (2, 'National Derivatives', 'NFO', 1),
  (3, 'Bombay Cash Market', 'BCM', 3),
  (4, 'Commodity Exchange', 'COM', 4),
  (5, 'Repurchase Agreement', 'REPO', 5),
  (6, 'Ladders Intraday', 'LAD', 6),
  (7, 'KASE', 'KASE', 7),
  (8, 'Class A', 'CLA', 8);

-- Values are raw integers; divide by nMultiplyingFactor to show them.
create table indexdata (vcLongDescription text, vcShortDesc text, vcToken text, curValue bigint, curHigh bigint,
  curLow bigint, curOpen bigint, curYearlyHigh bigint, curPercentChange bigint, nMultiplyingFactor int, nMarketSegmentId int);
insert into indexdata values
  ('National 50', 'N50', '101', 1234567, 1240000, 1230000, 1231000, 1300000, 125, 100, 1),
  ('National Bank', 'NBANK', '102', 4567890, 4570000, 4550000, 4560000, 4800000, -80, 100, 1),
  ('Bombay 30', 'B30', '301', 6543210, 6550000, 6530000, 6540000, 6900000, 45, 100, 3),
  ('Commodity Gold', 'CGOLD', '401', 1234567, 1240000, 1230000, 1231000, 1300000, 12500, 10000, 4),
  ('Other Market', 'OTH', '901', 1000000, 1000000, 1000000, 1000000, 1000000, 0, 100, 9);
