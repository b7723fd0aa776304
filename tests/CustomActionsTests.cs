/*
 * Calls the private UnZipFile method of UserDigestAccess on archives built in fresh temp folders,
 * then checks its bool result and the files left behind. A password-protected archive of two store
 * entries must replace the store folder's contents. A plain text file named like the archive must
 * give false.
 */
using System.IO;
using System.Reflection;
using CustomActions;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests
{
    public class CustomActionsTests
    {
        private static bool UnZip(string zipPath)
        {
            // UnZipFile is a non-public instance method, so it is reached by reflection; if it is
            // renamed, GetMethod returns null and both tests throw.
            MethodInfo unZip = typeof(UserDigestAccess).GetMethod("UnZipFile", BindingFlags.NonPublic | BindingFlags.Instance);
            return (bool)unZip.Invoke(new UserDigestAccess(), new object[] { zipPath });
        }

        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void UnZipFile_ReplacesTheStoredAdfFiles()
        {
            string dir = NewFolder();
            string store = Path.Combine(dir, "Accent_ADF_STORE");
            Directory.CreateDirectory(store);
            // This file is not in the archive, so the last assertion shows that extraction clears
            // the old store instead of merging into it.
            File.WriteAllText(Path.Combine(store, "old.eadf"), "old");
            string zipPath = Path.Combine(dir, "Accent_ADF_STORE.zip");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipPath)))
            {
                zip.Password = "ZIP_PASSWORD_PLACEHOLDER";
                foreach (string name in new[] { "a", "b" })
                {
                    // The folder prefix in each entry name puts the extracted files inside the
                    // store folder beside the archive.
                    zip.PutNextEntry(new ZipEntry("Accent_ADF_STORE/" + name + ".eadf"));
                    byte[] data = System.Text.Encoding.ASCII.GetBytes("content " + name);
                    zip.Write(data, 0, data.Length);
                }
            }

            Assert.True(UnZip(zipPath));
            Assert.Equal("content a", File.ReadAllText(Path.Combine(store, "a.eadf")));
            Assert.Equal("content b", File.ReadAllText(Path.Combine(store, "b.eadf")));
            Assert.False(File.Exists(Path.Combine(store, "old.eadf")));
        }

        [Fact]
        public void UnZipFile_FailsOnAFileThatIsNotAZip()
        {
            string zipPath = Path.Combine(NewFolder(), "Accent_ADF_STORE.zip");
            File.WriteAllText(zipPath, "not a zip");
            Assert.False(UnZip(zipPath));
        }
    }
}
