/*
 * Each test reads a fresh copy of the shipped tables through CyvoVo and checks values known to be
 * in them: filtering, typed fields, writing back, row lookup and a missing table.
 */
using System;
using System.Data;
using System.Linq;
using belmevel;
using Xunit;

namespace belmevel.Tests
{
    /// <summary>The rules of the dBASE tables that the windows rely on, read through CyvoVo.</summary>
    public class CyvoVoTests
    {
        [Fact]
        public void WhereKeepsTheMatchingRows()
        {
            string folder = Gui.Data();
            // The third argument filters the rows; quoted text, a comparison and AND are used
            // here.
            CyvoVo kanded = new CyvoVo(folder, "KANNE", "DOKLIIK='ARVE' AND AASTA > 2005");
            Assert.Equal(new[] { "101", "101", "101", "101", "102", "102" }, kanded.DT.Rows.Cast<DataRow>().Select(r => r["DOKNR"].ToString().TrimEnd()));
            // A lowercase table name still finds ARVES, and the doubled quote stands for one quote
            // inside the text A'3.
            Assert.Equal("Riiul", new CyvoVo(folder, "arves", "ARVENR='A''3'").DT.Rows.Cast<DataRow>().Single()["NIMETUS"].ToString().TrimEnd());
            Assert.StartsWith("Müüja OÜ", new CyvoVo(folder, "ISIK", "KOOD=1255").DT.Rows.Cast<DataRow>().Single()[1].ToString());
        }

        [Fact]
        public void FieldsAreReadByTheirTypeAndBlankFieldsAreNull()
        {
            string folder = Gui.Data();
            DataRow rida = new CyvoVo(folder, "XARVE").DT.Rows[0];
            // Text fields keep their trailing blanks up to the field width, here 40, while blank
            // fields of any type read as DBNull.
            Assert.Equal("Laud".PadRight(40), rida["NIMETUS1"]);
            Assert.Equal(2.0, rida["KOGUS"]);
            Assert.Equal(DBNull.Value, rida["ARVELISA1"]);
            DataRow ostja = new CyvoVo(folder, "XOSTJA").DT.Rows[0];
            Assert.Equal(new DateTime(2008, 3, 17), ostja["MTAHTAEG"]);
            Assert.Equal(DBNull.Value, ostja["KM05PRGA"]);
        }

        [Fact]
        public void UpdateWritesAColumnThatIsBlankInTheFirstRow()
        {
            string folder = Gui.Data();
            CyvoVo arves = new CyvoVo(folder, "ARVES", "ARVENR='A1'");
            // Blanking HIND in the first row checks that the write handles DBNull ahead of a
            // number in the same column.
            arves.DT.Rows[0]["HIND"] = DBNull.Value;
            arves.DT.Rows[1]["HIND"] = 30.0;
            // Update runs on Gui's thread so that any message box it opens is caught; none is
            // expected.
            Assert.Empty(Gui.Run(() => arves.Update()));
            DataTable uus = new CyvoVo(folder, "ARVES").DT;
            Assert.Equal(DBNull.Value, uus.Rows[0]["HIND"]);
            Assert.Equal(30.0, uus.Rows[1]["HIND"]);
        }

        [Fact]
        public void RidaFindsNoRowForAValueOrColumnThatIsNotThere()
        {
            CyvoVo isik = new CyvoVo(Gui.Data(), "ISIK");
            // Rida gives null for a missing value whether the key is a number or text, and for a
            // column that does not exist.
            Assert.Null(isik.Rida("KOOD", 9999));
            Assert.Null(isik.Rida("KOOD", "9999"));
            Assert.Null(isik.Rida("PUUDU", "1255"));
        }

        [Fact]
        public void ATableThatIsNotThereThrows()
        {
            string folder = Gui.Data();
            // Any exception passes; its type is not pinned.
            Assert.ThrowsAny<Exception>(() => new CyvoVo(folder, "PUUDU"));
        }
    }
}
