/*
 * Checks the rules the jobs rely on: batched database calls, keyword search, decoding of keys
 * encrypted the way a NAS does, confinement of key folders, and reading and writing settings. The
 * constructor calls Layout.Reset, and xUnit creates a new instance for each test. Every test
 * therefore starts from a new database, an empty key folder and settings for port 7010 with
 * limitProcess 10.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DataBaseUtil;
using KeyEncDecUtil;
using KeyManageCommon;
using Xunit;

namespace Tests
{
    /// <summary>The rules that the jobs rest on: data layer, decryption, key folders, settings.</summary>
    public class RulesTests
    {
        public RulesTests()
        {
            Layout.Reset();
        }

        [Fact]
        public void DbUtilBatchesMoreThan999Ids()
        {
            // A recursive CTE inserts 2500 rows, N00001 to N02500, in one statement. printf pads
            // each id to five digits to match the ids built below.
            Layout.Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 2500) "
                + "INSERT INTO nasManage SELECT printf('N%05d', i), 'nas', '', '', '', ?, '', '', 1, '', '', '' FROM n",
                DateTime.Now.ToString());
            List<string> ids = Enumerable.Range(1, 2500).Select(i => "N" + i.ToString("00000")).ToList();
            DbUtil db = new DbUtil();

            List<NasManageEntity> rows = db.NasSelect(ids);
            // Rows come back in id order, and none is lost across batches.
            Assert.Equal(ids, rows.Select(r => r.nas_id));

            // The first 2000 ids span more than 999. The count of status 4 shows STATUS_NOT_MANAGE
            // is stored as 4.
            db.StatusUpdate(ids.Take(2000).ToList(), DbUtil.STATUS_NOT_MANAGE);
            Assert.Equal("2000", Layout.Query("SELECT count(*) FROM nasManage WHERE status = 4"));

            db.NasDelete(ids);
            Assert.Equal("0", Layout.Query("SELECT count(*) FROM nasManage"));
        }

        [Fact]
        public void KeyWordSelectMatchesNameAndBothDescriptionsAnywhere()
        {
            Layout.AddNas("A1", name: "tokyo-01");
            Layout.AddNas("A2", description2: "大阪支店");
            Layout.AddNas("A3");
            Layout.Sql("UPDATE nasManage SET description1 = 'kyoto office' WHERE nas_id = 'A3'");
            DbUtil db = new DbUtil();

            // Matching is by substring: "kyo-" hits only tokyo-01, because "kyoto office" has no
            // hyphen.
            Assert.Equal(new[] { "A1" }, db.KeyWordSelect("kyo-").Select(r => r.nas_id));
            Assert.Equal(new[] { "A2" }, db.KeyWordSelect("大阪").Select(r => r.nas_id));
            Assert.Equal(new[] { "A3" }, db.KeyWordSelect("office").Select(r => r.nas_id));
            // An empty keyword matches every row.
            Assert.Equal(3, db.KeyWordSelect("").Count);
        }

        [Fact]
        public void KeyDecodingNeedsTheRightKeyAndAFolderName()
        {
            // The key folder for A1 must exist before its keys are decoded.
            new FileCommon().CreateKeyFolder("A1");
            EncDecUtil util = new EncDecUtil();

            Assert.Equal("disk-key-A", util.KeyABDecode("A1", Layout.Encrypt("disk-key-A", "secretB"), "secretB"));
            Assert.Equal("PASS-1234", util.KeyCDDecode("A1", Layout.Encrypt("PASS-1234", "secretD"), "secretD"));
            // With a wrong password, KeyABDecode throws while KeyCDDecode returns an empty string.
            Assert.ThrowsAny<Exception>(() => util.KeyABDecode("A1", Layout.Encrypt("disk-key-A", "secretB"), "wrong"));
            Assert.Equal("", util.KeyCDDecode("A1", Layout.Encrypt("PASS-1234", "secretD"), "wrong"));
            // ".." as a NAS id is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => util.KeyABDecode("..", "AAAA", "secretB"));
        }

        [Fact]
        public void KeyFoldersStayInsideTheKeyFolder()
        {
            FileCommon files = new FileCommon();

            files.CreateKeyFolder("A1");
            Assert.True(Directory.Exists(Layout.Base + "key/A1"));
            // Ids that would leave the key folder, and empty ids, throw ArgumentException. The
            // settings.txt check shows nothing outside the key folder was deleted.
            Assert.Throws<ArgumentException>(() => files.CreateKeyFolder("../outside"));
            Assert.Throws<ArgumentException>(() => files.CreateKeyFolder(""));
            Assert.Throws<ArgumentException>(() => files.DeleteKeyFile("A1", "../../conf/settings.txt"));
            Assert.True(File.Exists(Layout.Base + "conf/settings.txt"));

            // A2 has no folder, yet deleting a list that contains it does not throw.
            files.DeleteKeyFolders(new List<string> { "A1", "A2" });
            Assert.False(Directory.Exists(Layout.Base + "key/A1"));
        }

        [Fact]
        public void SettingsAreReadByKeyAndWrittenWithDefaults()
        {
            SettingUtil util = new SettingUtil();
            // Reads the settings.txt that Reset wrote, giving 10, 7010 and the service name.
            SettingObj settings = util.SettingInit();
            Assert.Equal(10, settings.LimitProcess);
            Assert.Equal(7010, settings.PortNumber);
            Assert.Equal(Layout.ServiceName, settings.HttpsServiceName);
            Assert.Throws<FormatException>(() => util.setSettingObj(settings, "portNumber=x"));

            // A new SettingObj writes its defaults, 10, 443 and httpsService, with each line
            // ending in \n.
            util.WriteSettingsFile(new SettingObj());
            Assert.Equal("limitProcess=10\nportNumber=443\nserviceName=httpsService\n", File.ReadAllText(Layout.Base + "conf/settings.txt"));

            File.Delete(Layout.Base + "conf/settings.txt");
            // With no settings file, SettingInit throws a plain Exception.
            Assert.Throws<Exception>(() => util.SettingInit());
        }
    }
}
