/*
 * Tests that FileRegistry numbers its entries one after another in the order they are created.
 * Also tests that its Operation text changes from "Open" to "Save" once IsOpen is set.
 */
using Trade_Lanlerix_VPN;
using Xunit;

namespace Trade_Lanlerix_VPN.Tests
{
    public class FileRegistryTests
    {
        [Fact]
        public void EachOpenedFileGetsTheNextFileId()
        {
            FileRegistry first = new FileRegistry("a.csv", "01/12/2026 10:00:00", "120", "C:\\Data\\a.csv");
            FileRegistry second = new FileRegistry("b.txt", "02/12/2026 11:00:00", "80", "C:\\Data\\b.txt");

            // Holds only if no other FileRegistry is created between these two constructions.
            Assert.Equal(first.FileId + 1, second.FileId);
        }

        [Fact]
        public void OperationIsOpenUntilTheFileIsOpenedThenSave()
        {
            FileRegistry entry = new FileRegistry("a.csv", "01/12/2026 10:00:00", "120", "C:\\Data\\a.csv");
            Assert.Equal("Open", entry.Operation);

            entry.IsOpen = true;
            Assert.Equal("Save", entry.Operation);
        }
    }
}
