-- 試しに起動するためのデータ（社員ID 1 が管理者、2 が一般）
INSERT INTO 社員マスター (社員ID, 社員コード, 姓, 名, 氏名) VALUES
    (1, 'S001', '山田', '太郎', '山田太郎'),
    (2, 'S002', '佐藤', '花子', '佐藤花子')
ON CONFLICT DO NOTHING;
INSERT INTO 社員情報 (社員ID, 権限コード) VALUES (1, '1'), (2, '2') ON CONFLICT DO NOTHING;
INSERT INTO 色マスター (色ID, 区分, 色名) VALUES ('01', '0', 'SkyBlue'), ('02', '0', 'Orange') ON CONFLICT DO NOTHING;
INSERT INTO 工程マスター (工程ID, 工程名, 色ID) VALUES (1, '設計', '01'), (2, '製造', '02') ON CONFLICT DO NOTHING;
INSERT INTO 日報データテーブル (社員ID, 工程ID, 開始時刻, 終了時刻) VALUES
    (1, 1, date_trunc('week', now()) + interval '9 hours 30 minutes', date_trunc('week', now()) + interval '12 hours'),
    (1, 2, date_trunc('week', now()) + interval '13 hours', date_trunc('week', now()) + interval '17 hours 30 minutes')
ON CONFLICT DO NOTHING;
