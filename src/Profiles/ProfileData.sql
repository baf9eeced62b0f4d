-- The profile data: schema and seed, run into Profiles/DPSProfileData when its tables are absent.
CREATE TABLE manufacturers(id INTEGER PRIMARY KEY, name TEXT NOT NULL);
CREATE TABLE content_types(id INTEGER PRIMARY KEY, name TEXT NOT NULL);
CREATE TABLE profiles(id INTEGER PRIMARY KEY, manufacturer_id INTEGER NOT NULL REFERENCES manufacturers(id),
  output_type INTEGER NOT NULL, model_name TEXT NOT NULL, description TEXT NOT NULL, image_name TEXT NOT NULL,
  content_type1_id INTEGER NOT NULL REFERENCES content_types(id), content_type2_id INTEGER NOT NULL REFERENCES content_types(id));
-- Each preset is the key=value text that the driver reads.
CREATE TABLE presets(profile_id INTEGER NOT NULL REFERENCES profiles(id), content_type_id INTEGER NOT NULL REFERENCES content_types(id),
  data TEXT NOT NULL, PRIMARY KEY(profile_id, content_type_id));

INSERT INTO manufacturers VALUES (1, 'Lorsaren'), (2, 'Acme Audio'), (3, 'Northwind Sound');
INSERT INTO content_types VALUES (1, 'Music'), (2, 'Movies'), (3, 'Gaming'), (4, 'Voice');
INSERT INTO profiles VALUES
 (1, 1, 0, 'Generic Headphones', 'Balanced tuning for most wired and wireless headphones.', 'headphones.png', 1, 2),
 (2, 2, 0, 'Acme Studio 200', 'Closed-back studio headphones with a flat response.', 'headphones.png', 1, 2),
 (3, 3, 0, 'Northwind Gamer X', 'Gaming headset tuned for effects and voice chat.', 'headphones.png', 3, 4),
 (4, 1, 1, 'Generic Laptop Speakers', 'Fuller sound from small built-in laptop speakers.', 'builtin.png', 1, 2),
 (5, 2, 1, 'Acme Book 13', 'Tuned for the speakers of the Acme Book 13 laptop.', 'builtin.png', 1, 2),
 (6, 3, 1, 'Northwind Slim 15', 'Tuned for the speakers of the Northwind Slim 15 laptop.', 'builtin.png', 1, 2),
 (7, 1, 2, 'Generic Desktop Speakers', 'Wide, clear sound for most desktop speakers.', 'external.png', 1, 2),
 (8, 2, 2, 'Acme Monitor 5', 'Near-field monitors with a tight low end.', 'external.png', 1, 2),
 (9, 3, 2, 'Northwind Bar 2', 'Sound bar tuned for dialog and effects.', 'external.png', 1, 2);
INSERT INTO presets VALUES
 (1, 1, replace('StereoWidenEnabled=0\nStereoWidenGain=1.0\nHeadphonesEnabled=1\nHeadphonesMode=0\nBassQ=0\nTrebleQ=15\nLimiterEnabled=1\nLimiterThreshold=-3\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (1, 2, replace('StereoWidenEnabled=0\nStereoWidenGain=1.0\nHeadphonesEnabled=1\nHeadphonesMode=1\nBassQ=7\nTrebleQ=8\nLimiterEnabled=1\nLimiterThreshold=-4\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (2, 1, replace('StereoWidenEnabled=0\nStereoWidenGain=1.0\nHeadphonesEnabled=1\nHeadphonesMode=1\nBassQ=1\nTrebleQ=14\nLimiterEnabled=1\nLimiterThreshold=-3\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (2, 2, replace('StereoWidenEnabled=0\nStereoWidenGain=1.0\nHeadphonesEnabled=1\nHeadphonesMode=2\nBassQ=8\nTrebleQ=7\nLimiterEnabled=1\nLimiterThreshold=-4\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (3, 3, replace('StereoWidenEnabled=0\nStereoWidenGain=1.0\nHeadphonesEnabled=1\nHeadphonesMode=5\nBassQ=2\nTrebleQ=13\nLimiterEnabled=1\nLimiterThreshold=-3\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (3, 4, replace('StereoWidenEnabled=0\nStereoWidenGain=1.0\nHeadphonesEnabled=1\nHeadphonesMode=6\nBassQ=9\nTrebleQ=6\nLimiterEnabled=1\nLimiterThreshold=-4\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (4, 1, replace('StereoWidenEnabled=1\nStereoWidenGain=1.6\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=3\nTrebleQ=12\nLimiterEnabled=1\nLimiterThreshold=-3\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (4, 2, replace('StereoWidenEnabled=1\nStereoWidenGain=1.9\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=10\nTrebleQ=5\nLimiterEnabled=1\nLimiterThreshold=-4\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (5, 1, replace('StereoWidenEnabled=1\nStereoWidenGain=2.0\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=4\nTrebleQ=11\nLimiterEnabled=1\nLimiterThreshold=-3\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (5, 2, replace('StereoWidenEnabled=1\nStereoWidenGain=2.3\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=11\nTrebleQ=4\nLimiterEnabled=1\nLimiterThreshold=-4\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (6, 1, replace('StereoWidenEnabled=1\nStereoWidenGain=1.8\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=5\nTrebleQ=10\nLimiterEnabled=1\nLimiterThreshold=-3\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (6, 2, replace('StereoWidenEnabled=1\nStereoWidenGain=2.1\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=12\nTrebleQ=3\nLimiterEnabled=1\nLimiterThreshold=-4\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (7, 1, replace('StereoWidenEnabled=1\nStereoWidenGain=2.2\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=6\nTrebleQ=9\nLimiterEnabled=1\nLimiterThreshold=-3\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (7, 2, replace('StereoWidenEnabled=1\nStereoWidenGain=2.5\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=13\nTrebleQ=2\nLimiterEnabled=1\nLimiterThreshold=-4\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (8, 1, replace('StereoWidenEnabled=1\nStereoWidenGain=1.4\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=7\nTrebleQ=8\nLimiterEnabled=1\nLimiterThreshold=-3\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (8, 2, replace('StereoWidenEnabled=1\nStereoWidenGain=1.7\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=14\nTrebleQ=1\nLimiterEnabled=1\nLimiterThreshold=-4\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (9, 1, replace('StereoWidenEnabled=1\nStereoWidenGain=2.8\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=8\nTrebleQ=7\nLimiterEnabled=1\nLimiterThreshold=-3\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10))),
 (9, 2, replace('StereoWidenEnabled=1\nStereoWidenGain=3.1\nHeadphonesEnabled=0\nHeadphonesMode=0\nBassQ=15\nTrebleQ=0\nLimiterEnabled=1\nLimiterThreshold=-4\nLimiterCeiling=-0.1\nLimiterRelease=50', '\n', char(10)));
