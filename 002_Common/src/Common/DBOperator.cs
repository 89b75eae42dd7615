/*
 * Opens and closes three SQLite databases in the application's db folder (Project.db, Material.db,
 * Common.db) and runs generic reads and writes against them. These methods use BaseDBData records
 * whose Values entries are matched to table columns by position. Callers open a connection first
 * and then pass it into the table-level methods. The pipe-series, material and bellow lookups read
 * connCommon directly, so OpenCommonConnect or OpenAllConnect has to run before them. Every read
 * method stores its data reader in the shared public reader field, replacing the previous one;
 * reads catch exceptions and return null or false, while writes roll back their transaction and
 * rethrow.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Public
{
    public class DBOperator
    {
        /// <summary>
        /// Shared by every query method on this instance. Each method stores its new reader here
        /// and closes it after reading, so only the latest reader is held.
        /// </summary>
        public SQLiteDataReader reader=null;
        /// <summary>
        /// Each connection field stays null until the matching Open method succeeds. The Close
        /// methods dispose the connection but leave the field pointing at the disposed object.
        /// </summary>
        public SQLiteConnection connProject=null;
        public SQLiteConnection connMaterial=null;
        public SQLiteConnection connCommon=null;
        public DBOperator()
        {
        }

        /// <summary>
        /// 打开所有数据库连接
        /// </summary>
        public bool OpenAllConnect(bool forMatLibManager = false)
        {
            // Opens Project, Material and Common in that order and stops at the first missing
            // file, showing a message and returning false. Connections opened before that point
            // stay open. Returns true only when all three files exist and were opened.
            string strdbPath;

            //连接项目总数据库
            string strdbProject = Application.StartupPath + "\\db\\Project.db";
            if (!File.Exists(strdbProject))
            {
                MessageBox.Show("数据库文件【" + strdbProject + "】未找到！");
                return false;
            }
            strdbPath = "Data Source=" + strdbProject;
            connProject = new SQLiteConnection(strdbPath);
            connProject.Open();

            //连接材料库
            string strdbMaterial = Application.StartupPath + "\\db\\Material.db";
            if (!File.Exists(strdbMaterial))
            {
                MessageBox.Show("数据库文件【" + strdbMaterial + "】未找到！");
                return false;
            }
            strdbPath = "Data Source=" + strdbMaterial;
            connMaterial = new SQLiteConnection(strdbPath);
            connMaterial.Open();

            //连接公用库
            string strdbCoorpus = Application.StartupPath + "\\db\\Common.db";
            if (!File.Exists(strdbCoorpus))
            {
                MessageBox.Show("数据库文件【" + strdbCoorpus + "】未找到！");
                return false;
            }
            strdbPath = "Data Source=" + strdbCoorpus;
            connCommon = new SQLiteConnection(strdbPath);
            connCommon.Open();

            return true;
        }

        /// <summary>
        /// 根据传入的路径打开项目数据库连接
        /// </summary>
        public bool OpenProjConnect(string strdbProject)
        {
            // Unlike the other Open methods, the caller supplies the full file path, so any
            // project database file can be bound to connProject.
            string strdbPath;

            //连接项目总数据库
            if (!File.Exists(strdbProject))
            {
                MessageBox.Show("数据库文件【" + strdbProject + "】未找到！");
                return false;
            }
            strdbPath = "Data Source=" + strdbProject;
            connProject = new SQLiteConnection(strdbPath);
            connProject.Open();

            return true;
        }

        /// <summary>
        /// 打开材料数据库连接
        /// </summary>
        public bool OpenMatConnect()
        {
            // Opens only the material library into connMaterial and leaves the project and common
            // connections as they are.
            string strdbPath;
            //连接材料库
            string strdbMaterial = Application.StartupPath + "\\db\\Material.db";
            if (!File.Exists(strdbMaterial))
            {
                MessageBox.Show("数据库文件【" + strdbMaterial + "】未找到！");
                return false;
            }
            strdbPath = "Data Source=" + strdbMaterial;
            connMaterial = new SQLiteConnection(strdbPath);
            connMaterial.Open();

            return true;
        }

        /// <summary>
        /// 打开公用数据库连接
        /// </summary>
        public bool OpenCommonConnect()
        {
            // Opens only Common.db into connCommon, which the lookup helpers at the end of this
            // class read through.
            string strdbPath;
            //连接材料库
            string strdbMaterial = Application.StartupPath + "\\db\\Common.db";
            if (!File.Exists(strdbMaterial))
            {
                MessageBox.Show("数据库文件【" + strdbMaterial + "】未找到！");
                return false;
            }
            strdbPath = "Data Source=" + strdbMaterial;
            connCommon = new SQLiteConnection(strdbPath);
            connCommon.Open();

            return true;
        }

        /// <summary>
        /// 关闭所有数据库连接
        /// </summary>
        public bool CloseAllConnect(bool forMatLibManager = false)
        {
            // A connection that is null or not in the Open state is skipped. Calling this twice,
            // or after a partial OpenAllConnect, therefore does not throw.
            if (connProject != null)
            {
                if (connProject.State == System.Data.ConnectionState.Open)
                {
                    connProject.Close();
                    connProject.Dispose();
                }
            }

            if (connMaterial != null)
            {
                if (connMaterial.State == System.Data.ConnectionState.Open)
                {
                    connMaterial.Close();
                    connMaterial.Dispose();
                }
            }

            if (connCommon != null)
            {
                if (connCommon.State == System.Data.ConnectionState.Open)
                {
                    connCommon.Close();
                    connCommon.Dispose();
                }
            }
            // Forcing a collection and waiting for finalizers lets leftover SQLite objects that
            // still reference the database files release them, so the files can be replaced or
            // deleted after closing.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return true;
        }

        /// <summary>
        /// 关闭项目数据库连接
        /// </summary>
        public bool CloseProjConnect()
        {
            // Same null and state checks as CloseAllConnect, limited to connProject.
            if (connProject != null)
            {
                if (connProject.State == System.Data.ConnectionState.Open)
                {
                    connProject.Close();
                    connProject.Dispose();
                }
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return true;
        }

        /// <summary>
        /// 关闭材料数据库连接
        /// </summary>
        public bool CloseMatConnect()
        {
            if (connMaterial != null)
            {
                if (connMaterial.State == System.Data.ConnectionState.Open)
                {
                    connMaterial.Close();
                    connMaterial.Dispose();
                }
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return true;
        }

        /// <summary>
        /// 关闭公用数据库连接
        /// </summary>
        public bool CloseCommonConnect()
        {
            if (connCommon != null)
            {
                if (connCommon.State == System.Data.ConnectionState.Open)
                {
                    connCommon.Close();
                    connCommon.Dispose();
                }
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return true;
        }
        public bool OpenConnect(string dbPath)
        {
            string strdbPath;
            // A null path returns false without any message, whereas a missing file shows the
            // not-found message first.
            if (dbPath != null)
            {
                //连接项目总数据库
                if (!File.Exists(dbPath))
                {
                    MessageBox.Show("数据库文件【" + dbPath + "】未找到！");
                    return false;
                }
                strdbPath = "Data Source=" + dbPath;
                connProject = new SQLiteConnection(strdbPath);
                connProject.Open();

                return true;
            }
            return false;
        }
        public bool CloseConnect()
        {
            // Unlike the other Close methods, the forced collection runs only when a connection
            // was actually open and closed here.
            if (connProject != null)
            {
                if (connProject.State == System.Data.ConnectionState.Open)
                {
                    connProject.Close();
                    connProject.Dispose();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
            
            return true;
        }

        public List<string> GetDBTableCols(string tablename, SQLiteConnection conn)
        {
            List<string> cols = new List<string>();
            try
            {
                SQLiteDataAdapter da = new SQLiteDataAdapter(new SQLiteCommand("PRAGMA table_info(" + tablename + ")", conn));
                System.Data.DataSet ds = new System.Data.DataSet();
                da.Fill(ds);

                foreach (System.Data.DataTable table in ds.Tables)
                {
                    foreach (System.Data.DataRow row in table.Rows)
                    {
                        cols.Add(row.ItemArray[1].ToString());
                    }
                }
            }
            catch(Exception ex)
            {
                return null;
            }
            return cols;
        }

        public bool IsDbTableHasCol(string tablename, string colName, SQLiteConnection conn)
        {
            try
            {
                SQLiteDataAdapter da = new SQLiteDataAdapter(new SQLiteCommand("PRAGMA table_info(" + tablename + ")", conn));
                System.Data.DataSet ds = new System.Data.DataSet();
                da.Fill(ds);

                foreach (System.Data.DataTable table in ds.Tables)
                {
                    foreach (System.Data.DataRow row in table.Rows)
                    {
                        if (row.ItemArray[1].ToString() == colName)
                            return true;
                    }
                }
            }
            catch(Exception ex)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Builds one BaseDBData per row of the table. The new record's Values decides how many
        /// columns are read: column i of the row is written to the i-th key of Values, so the key
        /// order must follow the table's column order. Column 0 also becomes Name. Returns null on
        /// any exception.
        /// </summary>
        public List<BaseDBData> GetDBDatas(string tablename, SQLiteConnection conn)
        {
            List<BaseDBData> datas = new List<BaseDBData>();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + tablename, conn);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    BaseDBData data = new BaseDBData(tablename, conn);
                    data.Name = reader[0].ToString();
                    for (int i = 0; i < data.Values.Count; i++)
                    {
                        string v = reader[i].ToString();
                        // DBNull and empty text both convert to "", so a NULL cell is stored as
                        // "0".
                        v = v == "" ? "0" : v;
                        data.Values[data.Values.ElementAt(i).Key] = v;
                    }

                    datas.Add(data);
                }
                reader.Close();
            }
            catch(Exception ex)
            {
                return null;
            }

            return datas;
        }

        /// <summary>
        /// Same column mapping as the overload above, limited to rows whose name column equals
        /// name. The name is passed as a parameter, while the table name is placed into the SQL
        /// text.
        /// </summary>
        public List<BaseDBData> GetDBDatas(string tablename, string name, SQLiteConnection conn)
        {
            List<BaseDBData> datas = new List<BaseDBData>();
            try
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + tablename + " where name = @name", conn);
                cmd.Parameters.AddWithValue("@name", name);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    BaseDBData data = new BaseDBData(tablename, conn);
                    data.Name = reader[0].ToString();
                    for (int i = 0; i < data.Values.Count; i++)
                    {
                        string v = reader[i].ToString();
                        v = v == "" ? "0" : v;
                        data.Values[data.Values.ElementAt(i).Key] = v;
                    }

                    datas.Add(data);
                }
                reader.Close();
            }
            catch(Exception ex)
            {
                return null;
            }

            return datas;
        }

        /// <summary>
        /// Returns null when no row matches or when an exception occurs. When several rows share
        /// the name, each one overwrites the same record, so the last row read is returned.
        /// </summary>
        public BaseDBData GetDBData(string tablename, string name, SQLiteConnection conn)
        {
            BaseDBData data = null;
            try
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + tablename + " where name = @name", conn);
                cmd.Parameters.AddWithValue("@name", name);
                reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    data = new BaseDBData(tablename, conn);
                    while (reader.Read())
                    {
                        data.Name = reader[0].ToString();
                        for (int i = 0; i < data.Values.Count; i++)
                        {
                            string v = reader[i].ToString();
                            v = v == "" ? "0" : v;
                            data.Values[data.Values.ElementAt(i).Key] = v;
                        }
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                return null;
            }

            return data;
        }

        public void SetDBData(BaseDBData data, string tablename, SQLiteConnection conn)
        {
            SQLiteCommand cmd = new SQLiteCommand(conn);
            SQLiteTransaction tan = conn.BeginTransaction();
            try
            {
                cmd.CommandText = "insert or replace into " + tablename + " (";
                for (int i = 0; i < data.Values.Count; i++)
                {
                    cmd.CommandText += data.Values.ElementAt(i).Key;
                    if (i < data.Values.Count - 1)
                    {
                        cmd.CommandText += ", ";
                    }
                }
                cmd.CommandText += ") values (";
                for (int i = 0; i < data.Values.Count; i++)
                {
                    cmd.CommandText += "@" + data.Values.ElementAt(i).Key;
                    if (i < data.Values.Count - 1)
                    {
                        cmd.CommandText += ", ";
                    }
                }
                cmd.CommandText += ")";


                // The first placeholder is bound from data.Name instead of Values, and the loop
                // below starts at 1. The first key of Values must therefore be name for every
                // placeholder to get a value.
                cmd.Parameters.AddWithValue("@name", data.Name);
                for (int i = 1; i < data.Values.Count; i++)
                {
                    cmd.Parameters.AddWithValue("@" + data.Values.ElementAt(i).Key, data.Values.ElementAt(i).Value);
                }
                

                cmd.ExecuteNonQuery();
                tan.Commit();
            }
            catch
            {
                // Rolling back before rethrowing leaves the table unchanged when the insert fails.
                tan.Rollback();
                throw;
            }
            
        }

        /// <summary>
        /// Replaces the group of rows that share the first record's name: that name's rows are
        /// deleted, then every record is inserted. All of this runs in one transaction, so a
        /// failure restores the old rows. An empty list returns at once without touching the table.
        /// Only the first record's name is used for the delete, so the list is expected to hold
        /// records of one name.
        /// </summary>
        public void SetDBDatas(List<BaseDBData> datas, string tablename, SQLiteConnection conn)
        {
            if (datas.Count == 0)
                return;
            SQLiteCommand cmd = new SQLiteCommand(conn);
            SQLiteTransaction tan = conn.BeginTransaction();
            try
            {
                string sql = "Delete FROM " + tablename + " where name = @name";
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@name", datas.ElementAt(0).Name);
                cmd.ExecuteNonQuery();
                // Clearing here drops the delete's @name before the insert parameters are added.
                cmd.Parameters.Clear();

                foreach (BaseDBData data in datas)
                {
                    cmd.CommandText = "insert or replace into " + tablename + " (";
                    for (int i = 0; i < data.Values.Count; i++)
                    {
                        cmd.CommandText += data.Values.ElementAt(i).Key;
                        if (i < data.Values.Count - 1)
                        {
                            cmd.CommandText += ", ";
                        }
                    }
                    cmd.CommandText += ") values (";
                    for (int i = 0; i < data.Values.Count; i++)
                    {
                        cmd.CommandText += "@" + data.Values.ElementAt(i).Key;
                        if (i < data.Values.Count - 1)
                        {
                            cmd.CommandText += ", ";
                        }
                    }
                    cmd.CommandText += ")";


                    cmd.Parameters.AddWithValue("@name", data.Name);
                    for (int i = 1; i < data.Values.Count; i++)
                    {
                        cmd.Parameters.AddWithValue("@" + data.Values.ElementAt(i).Key, data.Values.ElementAt(i).Value);
                    }

                    cmd.ExecuteNonQuery();
                }


                
                tan.Commit();
            }
            catch
            {
                tan.Rollback();
                throw;
            }

        }

        /// <summary>
        /// Same statement shape and parameter binding as SetDBData, but with a plain insert. A row
        /// that collides with a unique key raises an exception, which is rolled back and rethrown
        /// instead of replacing the existing row.
        /// </summary>
        public void InsertDBData(BaseDBData data, string tablename, SQLiteConnection conn)
        {
            SQLiteCommand cmd = new SQLiteCommand(conn);
            SQLiteTransaction tan = conn.BeginTransaction();
            try
            {
                cmd.CommandText = "insert into " + tablename + " (";
                for (int i = 0; i < data.Values.Count; i++)
                {
                    cmd.CommandText += data.Values.ElementAt(i).Key;
                    if (i < data.Values.Count - 1)
                    {
                        cmd.CommandText += ", ";
                    }
                }
                cmd.CommandText += ") values (";
                for (int i = 0; i < data.Values.Count; i++)
                {
                    cmd.CommandText += "@" + data.Values.ElementAt(i).Key;
                    if (i < data.Values.Count - 1)
                    {
                        cmd.CommandText += ", ";
                    }
                }
                cmd.CommandText += ")";


                cmd.Parameters.AddWithValue("@name", data.Name);
                for (int i = 1; i < data.Values.Count; i++)
                {
                    cmd.Parameters.AddWithValue("@" + data.Values.ElementAt(i).Key, data.Values.ElementAt(i).Value);
                }


                cmd.ExecuteNonQuery();
                tan.Commit();
            }
            catch
            {
                tan.Rollback();
                throw;
            }

        }

        public void ModifyDBData(BaseDBData data, string tablename, SQLiteConnection conn)
        {
            SQLiteCommand cmd = new SQLiteCommand(conn);
            SQLiteTransaction tan = conn.BeginTransaction();
            try
            {
                cmd.CommandText = "update [" + tablename + "] set ";
                for (int i = 0; i < data.Values.Count; i++)
                {
                    cmd.CommandText += data.Values.ElementAt(i).Key + "=@v" + i;
                    cmd.Parameters.AddWithValue("@v" + i, data.Values.ElementAt(i).Value);

                    if (i < data.Values.Count - 1)
                    {
                        cmd.CommandText += ", ";
                    }
                }

                cmd.CommandText += " where ";
                cmd.CommandText += data.Values.ElementAt(0).Key + "=@v0";

                cmd.ExecuteNonQuery();
                tan.Commit();
            }
            catch
            {
                tan.Rollback();
                throw;
            }

        }

        /// <summary>
        /// Deletes every row whose name matches, outside any transaction. Returns true even when no
        /// row matched; only an exception gives false.
        /// </summary>
        public bool DeleteDBData(string tablename, string name, SQLiteConnection conn)
        {
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(conn);

                string sql = "Delete FROM " + tablename + " where name = @name";
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@name", name);
                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Empties the whole table and writes the list back in one transaction, so a failed insert
        /// restores the previous contents. An empty list returns early and leaves the table as it
        /// was, so this method cannot be used to clear the table.
        /// </summary>
        public void ReplaceProjectCalDatas(List<BaseDBData> datas, string tablename, SQLiteConnection conn)
        {
            if (datas.Count == 0)
                return;
            SQLiteCommand cmd = new SQLiteCommand(conn);
            SQLiteTransaction tan = conn.BeginTransaction();
            try
            {
                string sql = "Delete FROM " + tablename;
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();

                foreach (BaseDBData data in datas)
                {
                    cmd.CommandText = "insert or replace into " + tablename + " (";
                    for (int i = 0; i < data.Values.Count; i++)
                    {
                        cmd.CommandText += data.Values.ElementAt(i).Key;
                        if (i < data.Values.Count - 1)
                        {
                            cmd.CommandText += ", ";
                        }
                    }
                    cmd.CommandText += ") values (";
                    for (int i = 0; i < data.Values.Count; i++)
                    {
                        cmd.CommandText += "@" + data.Values.ElementAt(i).Key;
                        if (i < data.Values.Count - 1)
                        {
                            cmd.CommandText += ", ";
                        }
                    }
                    cmd.CommandText += ")";


                    cmd.Parameters.AddWithValue("@name", data.Name);
                    for (int i = 1; i < data.Values.Count; i++)
                    {
                        cmd.Parameters.AddWithValue("@" + data.Values.ElementAt(i).Key, data.Values.ElementAt(i).Value);
                    }

                    cmd.ExecuteNonQuery();
                }



                tan.Commit();
            }
            catch
            {
                tan.Rollback();
                throw;
            }

        }

        public void ModifyProjectCalData(BaseDBData olddata, BaseDBData newdata, string tablename, int keyNumber, SQLiteConnection conn)
        {
            SQLiteCommand cmd = new SQLiteCommand(conn);
            SQLiteTransaction tan = connProject.BeginTransaction();
            try
            {
                cmd.CommandText = "update [" + tablename + "] set ";
                for (int i = 0; i < newdata.Values.Count; i++)
                {
                    cmd.CommandText += newdata.Values.ElementAt(i).Key + "=@v" + i;
                    cmd.Parameters.AddWithValue("@v" + i, newdata.Values.ElementAt(i).Value);

                    if (i < newdata.Values.Count - 1)
                    {
                        cmd.CommandText += ", ";
                    }
                }

                cmd.CommandText += " where ";
                for (int i = 0; i < keyNumber; i++)
                {
                    cmd.CommandText += olddata.Values.ElementAt(i).Key + "=@k" + i;
                    cmd.Parameters.AddWithValue("@k" + i, olddata.Values.ElementAt(i).Value);

                    if (i < keyNumber - 1)
                    {
                        cmd.CommandText += " and ";
                    }
                }


                cmd.ExecuteNonQuery();
                tan.Commit();
            }
            catch
            {
                tan.Rollback();
                throw;
            }

        }

        /// <summary>
        /// Deletes the rows that match the first keyNumber entries of data, joined with "and",
        /// outside a transaction. Any exception, including the empty where clause from keyNumber 0,
        /// returns false. A true result does not mean a row was found.
        /// </summary>
        public bool DeleteProjectCalData(string tablename, BaseDBData data, int keyNumber, SQLiteConnection conn)
        {
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(conn);

                string sql = "Delete FROM " + tablename;
                cmd.CommandText = sql;
                cmd.CommandText += " where ";
                for (int i = 0; i < keyNumber; i++)
                {
                    cmd.CommandText += data.Values.ElementAt(i).Key + "=@k" + i;
                    cmd.Parameters.AddWithValue("@k" + i, data.Values.ElementAt(i).Value);

                    if (i < keyNumber - 1)
                    {
                        cmd.CommandText += " and ";
                    }
                }

                cmd.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks up a pipe-series row by both name and DN in Common.db. If no row matches, the
        /// freshly constructed record is returned rather than null, and several matches leave the
        /// last one. Null comes back only on an exception.
        /// </summary>
        public BaseDBData GetPipeSerialData(string name, string DN)
        {
            BaseDBData data = new BaseDBData(DBTables.TB_PipeSerial, connCommon);
            try
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + DBTables.TB_PipeSerial + " where name = @name and DN = @DN", connCommon);
                cmd.Parameters.AddWithValue("@name", name);
                cmd.Parameters.AddWithValue("@DN", DN);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    data = new BaseDBData(DBTables.TB_PipeSerial, connCommon);
                    data.Name = reader[0].ToString();
                    for (int i = 0; i < data.Values.Count; i++)
                    {
                        string v = reader[i].ToString();
                        v = v == "" ? "0" : v;
                        data.Values[data.Values.ElementAt(i).Key] = v;
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                return null;
            }

            return data;
        }

        /// <summary>
        /// Picks the material row whose thickness T is nearest to t at or above it, among the rows
        /// with this name. When t is outside their range, it clamps to the thinnest or thickest
        /// row.
        /// </summary>
        public BaseDBData GetMaterialData(string name, string t)
        {
            BaseDBData data = new BaseDBData(DBTables.TB_Material, connCommon);

            //根据壁厚选择
            double temp = Convert.ToDouble(t);
            double min = temp;
            // Starting distance: only a thicker row less than 1000 above t can replace ts.
            double offset = 1000;
            string ts = t;
            List<BaseDBData> datas = GetDBDatas(DBTables.TB_Material, name, connCommon);
            // When no row has this name, the unfilled record created above is returned, not null.
            if (datas.Count == 0)
                return data;
            // The boundary checks below treat the sorted list as running from smallest to largest
            // T.
            datas.Sort(new MaterialDataComparer());
            if (temp < Convert.ToDouble(datas.First().Values["T"]))
            {
                return datas.First();
            }
            else if (temp > Convert.ToDouble(datas.Last().Values["T"]))
            {
                return datas.Last();
            }
            else
            {
                // Example with rows T = 4, 6 and 10 and t = "7": 4 and 6 are below 7 and are
                // skipped, and 10 is above with distance 3, so ts becomes "10". A further row at
                // 12 (distance 5) would not replace it. With t = "6", the row at 6 is within 0.001
                // and the loop stops with ts = "6".
                for (int i = 0; i < datas.Count; i++)
                {
                    var d = datas.ElementAt(i);
                    min = Convert.ToDouble(d.Values["T"]);
                    if (Math.Abs(temp - min) < 0.001)
                    {
                        ts = d.Values["T"];
                        break;
                    }

                    if (temp < min)
                    {
                        if (min - temp < offset)
                        {
                            ts = d.Values["T"];
                            offset = min - temp;
                        }
                    }
                }
                try
                {
                    // The chosen thickness is queried again by name and T, and the returned row
                    // comes from this query. If nothing matches, the unfilled record from the
                    // start is returned.
                    SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + DBTables.TB_Material + " where name = @name and T = @T", connCommon);
                    cmd.Parameters.AddWithValue("@name", name);
                    cmd.Parameters.AddWithValue("@T", ts);
                    reader = cmd.ExecuteReader();
                    while (reader.Read())
                    {
                        data = new BaseDBData(DBTables.TB_Material, connCommon);
                        data.Name = reader[0].ToString();
                        for (int i = 0; i < data.Values.Count; i++)
                        {
                            string v = reader[i].ToString();
                            v = v == "" ? "0" : v;
                            data.Values[data.Values.ElementAt(i).Key] = v;
                        }
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    return null;
                }

                return data;
            }

        }
        /// <summary>
        /// Same lookup shape as GetDBData, run on connCommon, except that no match returns an
        /// unfilled record instead of null. Null comes back only on an exception, and the last of
        /// several matching rows wins.
        /// </summary>
        public BaseDBData GetBellowRDData( string name)
        {
            BaseDBData data = new BaseDBData(DBTables.TB_BellowRD, connCommon);
            try
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM " + DBTables.TB_BellowRD + " where name = @name", connCommon);
                cmd.Parameters.AddWithValue("@name", name);
                reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    data = new BaseDBData(DBTables.TB_BellowRD, connCommon);
                    while (reader.Read())
                    {
                        data.Name = reader[0].ToString();
                        for (int i = 0; i < data.Values.Count; i++)
                        {
                            string v = reader[i].ToString();
                            v = v == "" ? "0" : v;
                            data.Values[data.Values.ElementAt(i).Key] = v;
                        }
                    }
                }
                reader.Close();
            }
            catch (Exception ex)
            {
                return null;
            }

            return data;
        }
    }

}
