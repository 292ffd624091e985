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
            CyvoVo kanded = new CyvoVo(folder, "KANNE", "DOKLIIK='ARVE' AND AASTA > 2005");
            Assert.Equal(new[] { "101", "101", "101", "101", "102", "102" }, kanded.DT.Rows.Cast<DataRow>().Select(r => r["DOKNR"].ToString().TrimEnd()));
            Assert.Equal("Riiul", new CyvoVo(folder, "arves", "ARVENR='A''3'").DT.Rows.Cast<DataRow>().Single()["NIMETUS"].ToString().TrimEnd());
            Assert.StartsWith("Müüja OÜ", new CyvoVo(folder, "ISIK", "KOOD=1255").DT.Rows.Cast<DataRow>().Single()[1].ToString());
        }

        [Fact]
        public void FieldsAreReadByTheirTypeAndBlankFieldsAreNull()
        {
            string folder = Gui.Data();
            DataRow rida = new CyvoVo(folder, "XARVE").DT.Rows[0];
            Assert.Equal("Laud".PadRight(40), rida["NIMETUS1"]);
            Assert.Equal(2.0, rida["KOGUS"]);
            Assert.Equal(DBNull.Value, rida["ARVELISA1"]);
            DataRow ostja = new CyvoVo(folder, "XOSTJA").DT.Rows[0];
            Assert.Equal(new DateTime(2008, 3, 17), ostja["MTAHTAEG"]);
            Assert.Equal(DBNull.Value, ostja["KM05PRGA"]);
        }

        [Fact]
        public void ATableThatIsNotThereThrows()
        {
            string folder = Gui.Data();
            Assert.ThrowsAny<Exception>(() => new CyvoVo(folder, "PUUDU"));
        }
    }
}
