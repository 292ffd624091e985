/*
 * Loads one table of a dBASE IV database through the Jet OLE DB provider into a DataSet when the
 * object is constructed, and lets callers edit it and write the edits back. Each constructor
 * builds the connection string and a SELECT, then Connect fills _ds and _dt and closes the
 * connection. Update splits pending changes into added, modified and deleted rows. Added rows go
 * through a command builder, while modified and deleted rows go through hand-built parameterized
 * SQL keyed on an ID column; the DataSet is then reloaded. Rida and Positsioon find columns by
 * name through skeem, which GetSchema builds on first use from the first row of _dt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;


namespace belmevel
{
    public class CyvoVo
    {
        #region Private Memebers
        private OleDbConnection _connection;
        private OleDbCommand _selectCmd;
        private string _selectSql;
        private OleDbDataAdapter _da;
        private DataSet _ds;
        private DataTable _dt;
        private string _conString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=@p1;Extended Properties=dBASE IV;User ID=Admin;Password=;";
        private string _tabeliNimi;
        #endregion

        #region Assesorid

        public OleDbDataAdapter DA { get { return _da; } set { _da = value; } }

        public OleDbConnection dbConnection { get { return _connection; } }
        public DataSet DS { get { return _ds; } set { _ds = value; } }

        public string ConString { set { _conString = value; } }
        public string selectSql { set { _selectSql = value; } }

        public DataTable DT { get { return _dt; } set { _dt = value; } }

        public string TabeliNimi { get { return _tabeliNimi; } set { _tabeliNimi = value; } }

        /// <summary>
        /// Pairs a column name with the runtime type of that column's value in the first loaded
        /// row, so a null cell there yields System.DBNull.
        /// </summary>
        public struct skeemiOsa
        {
            public string nimi;
            public Type tüüp;
        };
        /// <summary>
        /// Stays null until GetSchema runs, which Rida and Positsioon trigger on first use; Skeem
        /// returns this same list.
        /// </summary>
        public List<skeemiOsa> skeem;

        public List<skeemiOsa> Skeem { get { return skeem; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Loads nothing, so _connection, _ds and _dt stay null. An empty table name here is what
        /// lets looUpdateSql fall back to its default table.
        /// </summary>
        public CyvoVo()
        {
            _conString = string.Empty;
            _selectSql = string.Empty;
            _tabeliNimi = string.Empty;
        }



        /// <summary>
        /// The table name is upper-cased only in the SELECT, so tabel "arve" gives "SELECT * FROM
        /// ARVE" while _tabeliNimi keeps "arve".
        /// </summary>
        public CyvoVo(string dbLoc, string tabel)
        {

            _tabeliNimi = tabel;

            _conString = _conString.Replace("@p1",dbLoc);

            _selectSql = "SELECT * FROM " + _tabeliNimi.ToUpper();

            try
            {
                Connect();

            }
            catch
            {
                
                // Closes the connection if the failure left it open, then rethrows the original
                // exception unchanged.
                if (_connection.State == ConnectionState.Open)
                {
                    _connection.Close();
                }
                throw;
            }
        }


        /// <summary>
        /// The where text is inserted as-is after WHERE, and here the table name keeps its original
        /// case.
        /// </summary>
        public CyvoVo(string dbLoc, string tabel,string where)
        {

            _tabeliNimi = tabel;

            _conString = _conString.Replace("@p1", dbLoc);

            _selectSql = "SELECT * FROM " + _tabeliNimi + " WHERE " + where;

            try
            {
                Connect();
            }
            catch
            {

                if (_connection.State == ConnectionState.Open)
                {
                    _connection.Close();
                }
                throw;
            }
        }

        #endregion

        #region Meetodid

        /// <summary>
        /// Only Tables[0] is kept in _dt. The adapter stored in _da is reused by Update for inserts
        /// and for the reload, so its SelectCommand must remain this single-table SELECT.
        /// </summary>
        private void Connect()
        {
            try
            {
                _connection = new OleDbConnection(_conString);


                _da = new OleDbDataAdapter();

                _selectCmd = new OleDbCommand(_selectSql, _connection);

                _da.SelectCommand = _selectCmd;

                _ds = new DataSet();

                _da.Fill(_ds);

                _dt = _ds.Tables[0];

                _connection.Close();

            }
            catch
            {
                throw;
            }

        }

        public void Update()
        {

            // GetChanges returns null when no row is in that state, which is why each result is
            // null-checked before its rows are counted.
            DataSet dsAdd = _ds.GetChanges(DataRowState.Added);
            DataSet dsMod = _ds.GetChanges(DataRowState.Modified);
            DataSet dsDel = _ds.GetChanges(DataRowState.Deleted);
            int addRows = 0;
            int modRows = 0;
            int delRows = 0;
            if (dsAdd != null)
            {
                addRows = dsAdd.Tables[0].Rows.Count;
            }

            if (dsMod != null)
            {
                modRows = dsMod.Tables[0].Rows.Count;
            }

            if (dsDel != null)
            {
                // Deleted rows cannot be read through ItemArray, so this copy is restored to its
                // original values to expose the ID of each row to delete; _ds itself still holds
                // the deletions.
                dsDel.RejectChanges();
                delRows = dsDel.Tables[0].Rows.Count;
            }

            string Sql = "";

            // Returns before the connection is opened when nothing changed.
            if (addRows == 0 && modRows == 0 && delRows == 0)
            { return; }

            List<string> tulpadeNimed = new List<string>();
            List<object> reaOsad = new List<object>();
            List<Type> reaTüübid = new List<Type>();

            DataRow dr;
            // Types come from the column definitions, not from row values as in GetSchema.
            foreach (DataColumn o in _ds.Tables[0].Columns) 
            {
                reaTüübid.Add(o.DataType);
            }


            int i;
            int j;
            
            
            for (i = 0; i < _ds.Tables[0].Columns.Count; i++)
                    {
                        tulpadeNimed.Add(_ds.Tables[0].Columns[i].ToString());
                    }

                    // Opened explicitly so that the adapter insert and every UPDATE and DELETE
                    // share one open connection.
                    _connection.Open();

                    if (addRows > 0)
                    {

                        // The builder derives the INSERT from _da's SELECT, which is why that
                        // SELECT must target a single table.
                        OleDbCommandBuilder oleDbCB = new OleDbCommandBuilder(_da);
                        _da.InsertCommand = oleDbCB.GetInsertCommand();

                        try
                        {
                            _da.Update(dsAdd);
                        }
                        catch
                        {
                            // An insert failure closes the connection and rethrows, so updates,
                            // deletes and the reload are skipped.
                            _connection.Close();
                            throw;
                        }


                    }

                    if (modRows > 0)
                    {
                        try
                        {
                            // Each modified row is written by its own UPDATE built from its
                            // current values.
                            for(i=0;i<modRows;i++)
                            {
                                reaOsad.Clear();

                                
                                dr = dsMod.Tables[0].Rows[i];
                                foreach(object o in dr.ItemArray)
                                {
                                    reaOsad.Add(o);
                                }

                                List<object> parameetrid = new List<object>();
                                // The parameters are collected in the same order as the ?
                                // placeholders; OleDb binds parameters by position, so the "?"
                                // names below carry no meaning.
                                Sql = looUpdateSql(reaOsad, reaTüübid, tulpadeNimed, "id", parameetrid);

                                OleDbCommand oleDbC = new OleDbCommand(Sql, _connection);
                                foreach (object p in parameetrid)
                                {
                                    oleDbC.Parameters.AddWithValue("?", p);
                                }

                                int tulemus = oleDbC.ExecuteNonQuery();

                                // Zero affected rows, meaning no row with that ID, or more than
                                // one is treated as failure.
                                if (tulemus != 1)
                                {
                                    throw new Exception(@"Update ebaõnnestus, muudetud ridu vähem kui üks.");
                                }

                                Sql = "";

                            }

                        }

                        catch (Exception f)
                        {
                            // Shows the exception with the failing SQL and every column's type and
                            // name, without rethrowing. Rows written before the failing one stay
                            // written, and Update goes on to deletes and the reload.
                            string koonTüübid = "";
                            int intC = 0;

                            foreach (Type o in reaTüübid)
                            {
                                koonTüübid += "\n";
                                koonTüübid += o.ToString();
                                koonTüübid += "\t";
                                koonTüübid += tulpadeNimed[intC];
                                intC++;

                            }

                            MessageBox.Show(f.Message + "\n" + Sql + koonTüübid, "Viga");

                            if (_connection.State == ConnectionState.Open)
                            {
                                _connection.Close();
                            }
                        }

                    }

                    if (delRows > 0)
                    {
                        try
                        {
                            for(i=0;i<delRows;i++)
                            {
                                reaOsad.Clear();


                                dr = dsDel.Tables[0].Rows[i];
                                foreach (object o in dr.ItemArray)
                                {
                                    reaOsad.Add(o);
                                }

                                // Finds the ID column case-insensitively. If none exists, j ends
                                // at the column count and reaOsad[j] throws, which the catch below
                                // reports.
                                j = 0;

                                while (j < tulpadeNimed.Count)
                                {

                                    if (tulpadeNimed[j].ToUpper() == "ID")
                                    {
                                        break;
                                    }

                                    j++;
                                }


                                // Uses the table name as given and the literal column ID, whatever
                                // casing the found column has.
                                Sql = @"DELETE FROM " + _tabeliNimi + @" WHERE ID=?";

                                OleDbCommand oleDbD = new OleDbCommand(Sql, _connection);
                                oleDbD.Parameters.AddWithValue("?", reaOsad[j]);
                                int delTulemus = oleDbD.ExecuteNonQuery();

                                if (delTulemus != 1)
                                {
                                    throw new Exception(@"Kustutamine ebaõnnstus");
                                }

                                Sql = "";
                            }



                        }
                        catch (Exception f)
                        {
                            string koonTüübid = "";
                            int intD = 0;

                            foreach (Type o in reaTüübid)
                            {
                                koonTüübid += "\n";
                                koonTüübid += o.ToString();
                                koonTüübid += "\t";
                                koonTüübid += tulpadeNimed[intD];
                                intD++;

                            }

                            MessageBox.Show(f.Message + "\n" + Sql + koonTüübid, "Viga");

                            if (_connection.State == ConnectionState.Open)
                            {
                                _connection.Close();
                            }

                        }
                    }






                    // Clear empties the rows but keeps the table, so _dt still refers to Tables[0]
                    // after Fill reloads it. Pending changes not written are discarded, and skeem
                    // is not rebuilt.
                    _ds.Clear();
                    _da.Fill(_ds);

                    if (_connection.State == ConnectionState.Open)
                    {
                        _connection.Close();
                    }

                
            

        }

        /// <summary>
        /// Returns the first row whose cell in the named column, converted to string, equals Value
        /// exactly (case-sensitive), or null. An unknown column leaves tulp at -1, skips the row
        /// loop and returns null. Convert.ToString turns DBNull into an empty string, so Value ""
        /// matches null cells.
        /// </summary>
        public DataRow Rida(string Column, string Value)
        {
            if (skeem == null) { GetSchema(); }
            int tulp = -1;
            int rida = -1;
            for (int i = 0; i < skeem.Count; i++)
            {
                if (skeem[i].nimi.ToUpper() == Column.ToUpper())
                {
                    tulp = i;
                    break;
                }
            }

            for (int i = 0; tulp >= 0 && i < _dt.Rows.Count; i++)
            {
                DataRow dr = _dt.Rows[i];
                if (Convert.ToString(dr.ItemArray[tulp]) == Value)
                {
                    rida = i;
                    break;
                }
            }

            return rida < 0 ? null : _dt.Rows[rida];
        }

        /// <summary>
        /// Compares after Convert.ToInt32. A DBNull or non-numeric cell reached before a match
        /// throws instead of being skipped.
        /// </summary>
        public DataRow Rida(string Column, int Value)
        {
            if (skeem == null) { GetSchema(); }
            int tulp = -1;
            int rida = -1;
            for (int i = 0; i < skeem.Count; i++)
            {
                if (skeem[i].nimi.ToUpper() == Column.ToUpper())
                {
                    tulp = i;
                    break;
                }
            }

            for (int i = 0; tulp >= 0 && i < _dt.Rows.Count; i++)
            {
                DataRow dr = _dt.Rows[i];
                if (Convert.ToInt32(dr.ItemArray[tulp]) == Value)
                {
                    rida = i;
                    break;
                }
            }

            return rida < 0 ? null : _dt.Rows[rida];
        }

        /// <summary>
        /// Reads _dt.Rows[0], so the table must hold at least one row. Because skeemiOsa is a
        /// struct, each Add stores a copy, which makes reusing tOsa fine.
        /// </summary>
        public void GetSchema() 
        {
            skeemiOsa tOsa;
            tOsa = new skeemiOsa();
            skeem = new List<skeemiOsa>();
            int j = 0;
            foreach (object o in _dt.Rows[0].ItemArray)
            {
                tOsa.nimi = _dt.Columns[j].ToString();
                tOsa.tüüp = o.GetType();
                skeem.Add(tOsa);
                j++;
            }

        
        }

        /// <summary>
        /// Returns the column's index, or skeem.Count when no name matches; with five columns an
        /// unknown name gives 5.
        /// </summary>
        public int Positsioon(string ColName)
        {
            int asukoht = 0;

            if (skeem == null) { GetSchema(); }
            while (asukoht < skeem.Count)
            {
                if (skeem[asukoht].nimi.ToUpper() == ColName.ToUpper())
                {
                    break;
                }

                asukoht++;

            }

            return asukoht;
        }

        /// <summary>
        /// Columns ID, NIMI and SUMMA with values 7, "x" and 10 give "UPDATE T SET NIMI=?, SUMMA=?
        /// WHERE ID=?" with parameters "x", 10, 7. Columns whose listed type is System.DBNull are
        /// left out. If no column matches id, idPositsioon stays 0 and the first column becomes the
        /// WHERE key.
        /// </summary>
        private string looUpdateSql(List<object> param, List<Type> paramTüüp, List<string> tulbaNimi,string id, List<object> parameetrid)
        {
            int idPositsioon = 0;
            char[] charsToTrim = { ' ', ',' };
            string sql;
            sql = @"UPDATE ";

            if (_tabeliNimi == string.Empty)
            {
                // The fallback is assigned to the field, so it also applies to later calls and to
                // DELETE statements.
                _tabeliNimi = "ARVEP";
            }
            sql += _tabeliNimi.ToUpper();
            sql += @" SET ";
            for (int i = 0; i < param.Count; i++)
            {
                if (paramTüüp[i].ToString() != @"System.DBNull")
                {
                    if (tulbaNimi[i].ToUpper() == id.ToUpper())
                    {
                        idPositsioon = i;

                    }
                    else
                    {

                        sql += tulbaNimi[i];
                        sql += "=?";
                        parameetrid.Add(param[i]);
                        sql += ", ";
                    }

                }
            }


            // Strips the trailing ", " left by the last SET item.
            sql = sql.TrimEnd(charsToTrim);
            sql += " WHERE ";
            sql += tulbaNimi[idPositsioon];
            sql += "=?";
            // The key value is added last to match the final placeholder.
            parameetrid.Add(param[idPositsioon]);
            return sql;
        }
        #endregion
    }
}
