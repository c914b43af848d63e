using System;
using System.IO;
using PokemonPartyCapture.Properties;
using Xunit;

namespace PokemonPartyCapture.Tests
{
    /// <summary>
    /// Saving: where FileOperation puts a picture and which folders it makes first.
    /// </summary>
    [Collection("Settings")]
    public class FileOperationTests
    {
        /// <summary>
        /// The GetFullPath tests expect their paths under this folder in the user's documents.
        /// </summary>
        private static readonly string RootFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\PokemonPartyCapture";

        [Fact]
        public void GetFullPathTakesTheExtensionFromIsBitmapEncoderUnlessOneIsPassed()
        {
            // Settings.Default is shared, so each test restores what it changes in finally. The
            // "Settings" collection keeps these tests from running in parallel with other classes
            // that touch it.
            var isBitmapEncoder = Settings.Default.IsBitmapEncoder;
            try
            {
                Settings.Default.IsBitmapEncoder = false;
                Assert.Equal(RootFolder + "\\party\\name.png", FileOperation.GetFullPath("party", "name"));

                Settings.Default.IsBitmapEncoder = true;
                Assert.Equal(RootFolder + "\\party\\name.bmp", FileOperation.GetFullPath("party", "name"));
                // A passed extension wins even when IsBitmapEncoder is true.
                Assert.Equal(RootFolder + "\\party\\name.jpg", FileOperation.GetFullPath("party", "name", ".jpg"));
            }
            finally
            {
                Settings.Default.IsBitmapEncoder = isBitmapEncoder;
            }
        }

        [Fact]
        public void GetFullPathNamesTheFileByTheTimeWhenNoNameIsGiven()
        {
            var isBitmapEncoder = Settings.Default.IsBitmapEncoder;
            try
            {
                // False makes the extension .png, matching TimeName.
                Settings.Default.IsBitmapEncoder = false;
                // Reading the clock before and after allows for the second changing during the
                // call, so either name passes.
                var before = DateTime.Now;
                var path = FileOperation.GetFullPath("party");
                var after = DateTime.Now;

                Assert.StartsWith(RootFolder + "\\party\\", path);
                var name = path.Substring((RootFolder + "\\party\\").Length);
                Assert.Contains(name, new[] { TimeName(before), TimeName(after) });
            }
            finally
            {
                Settings.Default.IsBitmapEncoder = isBitmapEncoder;
            }
        }

        [Fact]
        public void CreateFoldersMakesTheSaveFolderAndTheFoldersNamedByTheResources()
        {
            var saveFolderName = Settings.Default.SaveFolderName;
            // A fresh temp folder keeps the real save folder untouched. It is deleted in finally.
            var baseFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            try
            {
                Settings.Default.SaveFolderName = Path.Combine(baseFolder, "PokemonPartyCapture");

                FileOperation.CreateFolders();

                Assert.True(Directory.Exists(Settings.Default.SaveFolderName));
                Assert.True(Directory.Exists(Settings.Default.SaveFolderName + "\\" + Resources.StringEnemyParty));
                Assert.True(Directory.Exists(Settings.Default.SaveFolderName + "\\" + Resources.StringMyParty));
                Assert.True(Directory.Exists(Settings.Default.SaveFolderName + "\\" + Resources.StringBattleResult));
                Assert.True(Directory.Exists(Settings.Default.SaveFolderName + "\\temp"));
            }
            finally
            {
                Settings.Default.SaveFolderName = saveFolderName;
                if (Directory.Exists(baseFolder))
                {
                    Directory.Delete(baseFolder, true);
                }
            }
        }

        private static string TimeName(DateTime time)
        {
            // string.Join writes the fields without zero padding, so 9:05:07 ends the name in
            // "-9-5-7.png".
            return string.Join("-", time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second) + ".png";
        }
    }
}
