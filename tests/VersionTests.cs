/*
 * Tests the student module's version check against the Version rows of its database, answering any
 * message box it shows and checking the box's text and the result.
 */
using System.Windows.Forms;
using VersionChecking;
using Xunit;

namespace Tests
{
    /// <summary>The test assembly stands for a module of version 1.1.0.</summary>
    public class VersionTests
    {
        public VersionTests()
        {
            // Each test starts from an empty Version table.
            Ui.Sql(DEFINE_VERSION.FILE_VEMIS_STUDENT, "DELETE FROM Version");
        }

        [Fact]
        public void DatabaseOfTheModulesVersionIsCompatible()
        {
            // A row holding the module's own 1.1.0, beside an older 0.5.0, must pass without any
            // box.
            Ui.Sql(DEFINE_VERSION.FILE_VEMIS_STUDENT, "INSERT INTO Version VALUES (@p0), (@p1)", "1.1.0", "0.5.0");
            bool result = false;
            Assert.Empty(Ui.Answering(DialogResult.No, () => result = DEFINE_VERSION.CheckCompatibility(DEFINE_VERSION.ID_VEMIS_STUDENT)));
            Assert.True(result);
        }

        [Theory]
        [InlineData("1.2.0", "1.2.0", DialogResult.Yes, true, "Chương trình cũ hơn CSDL")]
        [InlineData("0.9.0", "1.0.0", DialogResult.No, false, "CSDL cũ hơn chương trình")]
        public void DifferentVersionsAskWhetherToGoOn(string newest, string read, DialogResult answer, bool expected, string older)
        {
            // The newest row differs from the module's version; the single box must name the read
            // version and say which side is older, and the answer given becomes the result.
            Ui.Sql(DEFINE_VERSION.FILE_VEMIS_STUDENT, "INSERT INTO Version VALUES (@p0), (@p1)", "0.5.0", newest);
            bool result = !expected;
            string shown = Assert.Single(Ui.Answering(answer, () => result = DEFINE_VERSION.CheckCompatibility(DEFINE_VERSION.ID_VEMIS_STUDENT)));
            Assert.Contains("version " + read, shown);
            Assert.Contains(older, shown);
            Assert.Equal(expected, result);
        }

        [Fact]
        public void UnreachableDatabaseShowsAnErrorAndRefuses()
        {
            bool result = true;
            // The library's connection file is expected to yield no version: one error box, then
            // false.
            string shown = Assert.Single(Ui.Answering(DialogResult.OK, () => result = DEFINE_VERSION.CheckCompatibility(DEFINE_VERSION.ID_VEMIS_LIBRARY)));
            Assert.Contains("Không tìm thấy version của CSDL", shown);
            Assert.False(result);
        }
    }
}
