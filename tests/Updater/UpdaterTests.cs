using System;
using System.IO;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests.Updater
{
    // Update.exe's job: a newer version served on 127.0.0.1 is downloaded, checked and unpacked over the install.
    public class UpdaterTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "upd" + Guid.NewGuid().ToString("N"));
        readonly Tests.Scrape.PageServer server = new Tests.Scrape.PageServer();

        public UpdaterTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "Data"));
        }

        void Publish(int version, string md5)
        {
            var ms = new MemoryStream();
            using (var z = new ZipOutputStream(ms))
            {
                z.PutNextEntry(new ZipEntry("empty.txt"));
                z.PutNextEntry(new ZipEntry("bin/app.txt"));
                byte[] data = System.Text.Encoding.UTF8.GetBytes("patched");
                z.Write(data, 0, data.Length);
                z.PutNextEntry(new ZipEntry("../" + Path.GetFileName(root) + ".txt"));
                z.Write(data, 0, data.Length);
            }
            byte[] zip = ms.ToArray();
            md5 = md5 ?? BitConverter.ToString(MD5.Create().ComputeHash(zip)).Replace("-", "");
            server.Files["/patch.zip"] = zip;
            server.Pages["/version.txt"] = version + "|" + server.Address + "patch.zip|" + md5;
        }

        global::Update.Updater NewUpdater()
        {
            return new global::Update.Updater(server.Address + "version.txt", Path.Combine(root, "Data"), @"\startpage\version.txt");
        }

        [Fact]
        public void NewerVersionIsUnpackedAndWritten()
        {
            Publish(5, null);
            NewUpdater().Upgrade();
            Assert.Equal("patched", File.ReadAllText(Path.Combine(root, "bin", "app.txt")));
            Assert.True(File.Exists(Path.Combine(root, "empty.txt")));
            // An entry naming a place outside the install is not written.
            Assert.False(File.Exists(root + ".txt"));
            Assert.Equal("5", File.ReadAllText(Path.Combine(root, "Data", "startpage", "version.txt")));
        }

        [Fact]
        public void WrongMd5LeavesVersionUnchanged()
        {
            Directory.CreateDirectory(Path.Combine(root, "Data", "startpage"));
            File.WriteAllText(Path.Combine(root, "Data", "startpage", "version.txt"), "3");
            Publish(5, "00000000000000000000000000000000");
            Assert.False(NewUpdater().UpgradeNewVersion());
            Assert.Equal("3", File.ReadAllText(Path.Combine(root, "Data", "startpage", "version.txt")));
            Assert.False(File.Exists(Path.Combine(root, "bin", "app.txt")));
        }

        public void Dispose()
        {
            server.Dispose();
            try { Directory.Delete(root, true); } catch { }
        }
    }
}
