-- 日報出力が読むテーブル（何度流しても同じ形になる）
CREATE TABLE IF NOT EXISTS 社員マスター (
    社員ID         integer PRIMARY KEY,
    社員コード     varchar(20),
    姓             varchar(50),
    名             varchar(50),
    姓カナ         varchar(50),
    名カナ         varchar(50),
    入社年月日     date,
    退社年月日     date,
    氏名           varchar(100),
    氏名カナ       varchar(100),
    部署コード     varchar(20),
    電話番号       varchar(20),
    メールアドレス varchar(100)
);

CREATE TABLE IF NOT EXISTS 社員情報 (
    社員ID     integer PRIMARY KEY,
    権限コード varchar(1) NOT NULL
);

CREATE TABLE IF NOT EXISTS 色マスター (
    色ID varchar(10),
    区分 varchar(1),
    色名 varchar(50) NOT NULL,
    PRIMARY KEY (色ID, 区分)
);

CREATE TABLE IF NOT EXISTS 工程マスター (
    工程ID integer PRIMARY KEY,
    工程名 varchar(50) NOT NULL,
    色ID   varchar(10)
);

CREATE TABLE IF NOT EXISTS 日報データテーブル (
    社員ID   integer,
    工程ID   integer NOT NULL,
    開始時刻 timestamp,
    終了時刻 timestamp,
    PRIMARY KEY (社員ID, 開始時刻)
);
