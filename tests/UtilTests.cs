/*
 * Tests the Util helpers. ListBox items should come back as strings in insertion order, and the
 * three checks should accept existing folders, valid file names and paths made of both, while
 * rejecting blank input.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace ObsaLor.Tests
{
    public class UtilTests
    {
        /// <summary>
        /// The temp folder is taken to exist, and the fixed name inside it is taken to be absent.
        /// </summary>
        private static readonly string existing = Path.GetTempPath();
        private static readonly string missing = Path.Combine(existing, "obsalor-missing");

        [Fact]
        public void ListBoxItemsComeAsStringsInOrder()
        {
            ListBox listBox = new ListBox();
            listBox.Items.AddRange(new object[] { "b", "a", "c" });

            Assert.Equal(new[] { "b", "a", "c" }, Util.GetListBoxItemsAsStrings(listBox));
        }

        [Fact]
        public void ChecksAcceptOnlyExistingFoldersAndValidNames()
        {
            // Spaces around an existing folder still pass.
            Assert.True(Util.IsValidPath(" " + existing + " "));
            Assert.False(Util.IsValidPath(missing));
            Assert.True(Util.IsValidFilename("engine.exe"));
            // Appending the first invalid file-name character makes the name fail.
            Assert.False(Util.IsValidFilename("a" + Path.GetInvalidFileNameChars()[0]));
            Assert.True(Util.IsValidPathAndFile(Path.Combine(existing, "engine.exe")));
            Assert.False(Util.IsValidPathAndFile(Path.Combine(missing, "engine.exe")));

            foreach (string blank in new[] { null, "", " " })
            {
                Assert.False(Util.IsValidPath(blank));
                Assert.False(Util.IsValidFilename(blank));
                Assert.False(Util.IsValidPathAndFile(blank));
            }
        }
    }
}
