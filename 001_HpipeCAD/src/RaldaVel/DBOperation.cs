/*
 * Maps rows of a SQLite database to the program's pipe, compensator, node, bracket and parameter
 * objects, and writes them back, all through one connection held in the public con field.
 * OpenConnection or ResetConnection has to succeed before any other method is called, because
 * every command is created on con. Reader-based methods convert each column directly, while
 * DataSet-based ones leave a property at its default when its column is null. Save methods issue
 * "insert or replace" with numbers concatenated into the SQL text and strings bound as parameters.
 * GetPipeCalBCQList links stored node IDs to Calnode.PipeNodes, and GetpipeBracketList links
 * stored compensator names to PipeCalBCQ.pipeBCQs, so those lists must be filled before the links
 * can resolve.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using MxDrawXLib;
using System.IO;

namespace RaldaVel
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    public class DBOperation
    {
        #region 数据库连接操作
        /// <summary>
        /// The single connection every method builds its commands on. It is null until
        /// OpenConnection or ResetConnection succeeds, and each of those calls replaces it with a
        /// new connection object.
        /// </summary>
        public SQLiteConnection con;
        /// <summary>
        /// Overwritten by each method that assigns it, so after a call it holds that call's last
        /// command together with its bound parameters. DelPipeBCQ replacing it in the middle of
        /// SavePipeCalBCQ is why that method clears parameters afterwards.
        /// </summary>
        public SQLiteCommand com;
        public SQLiteDataReader reader;

        /// <summary>
        /// 为表名加引号，防止注入
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any quote inside it, so the whole value
            // is read as one identifier: Channel becomes "Channel" and a"b becomes "a""b". A null
            // name is treated as empty.
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        /// <returns>是否成功打开数据库</returns>
        public bool OpenConnection(string dbPath)
        {
            // A null path returns false with no message, while a missing file shows a message box
            // and returns false. Errors raised by Open itself are not caught and reach the caller.
            if (dbPath != null)
            {
                if (!File.Exists(dbPath))
                {
                    MessageBox.Show("数据库文件【" + dbPath + "】未找到");
                    return false;
                }
                string connStr = @"Data Source= " + dbPath;
                // 实例化数据连接对象
                con = new SQLiteConnection(connStr);
                // 打开数据连接
                con.Open();
                // True only means Open returned, and the file was found just before.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
        /// <returns>是否成功关闭数据库</returns>
        public bool CloseConnection()
        {
            // A connection that was never opened counts as closed, so this may be called before
            // any OpenConnection.
            if (con == null) { return true; }
            // Only an open connection is closed and disposed; one in any other state is left as it
            // is. True is returned in every case, so the result never reports a failure.
            if (con.State == ConnectionState.Open)
            {
                con.Close();
                con.Dispose();
                // Forces a full collection and then blocks until pending finalizers have run
                // before returning.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            return true;
        }

        /// <summary>
        /// 重设数据库连接
        /// </summary>
        /// <returns>是否成功重设数据库</returns>
        public bool ResetConnection(string dbPath)
        {
            // Closing first keeps the previous connection from staying open once con is replaced
            // below. If the new path is null or missing, con keeps pointing at the closed old
            // connection and false is returned.
            CloseConnection();
            if (dbPath != null)
            {
                if (!File.Exists(dbPath))
                {
                    MessageBox.Show("数据库文件【" + dbPath + "】未找到");
                    return false;
                }
                string connStr = @"Data Source=" + dbPath;
                // 实例化数据连接对象
                con = new SQLiteConnection(connStr);
                // 打开数据连接
                con.Open();
                return true;
            }
            return false;
        }
        #endregion

        #region 管道特性表
        #region 管道特性表数据表格操作

        /// <summary>
        /// 获取数据库中所有管道特性表的数据，并添加到List<Channel>中返回
        /// </summary>
        public List<Channel> GetChannelDataList()
        {
            List<Channel> lp = new List<Channel>();//待返回的管道特性数据表
            try
            {
                string sql = "select * from Channel order by rowid asc";
                com = new SQLiteCommand(con);
                com.CommandText = sql;
                SQLiteDataReader sr = com.ExecuteReader();//读取查询到的数据
                while (sr.Read())
                {
                    Channel channel = new Channel();
                    channel.DN = Convert.ToString(sr["DN"]);
                    channel.Do = Convert.ToDouble(sr["Do"]);
                    channel.Do1 = Convert.ToDouble(sr["Do1"]);
                    channel.Do2 = Convert.ToDouble(sr["Do2"]);
                    channel.Thk = Convert.ToDouble(sr["Thk"]);
                    channel.GGZL = Convert.ToDouble(sr["GGZL"]);
                    channel.SZ = Convert.ToInt32(sr["SZ"]);
                    channel.BWCZ = Convert.ToDouble(sr["BWCZ"]);
                    channel.ZZ = Convert.ToDouble(sr["ZZ"]);
                    channel.Fr = Convert.ToInt32(sr["Fr"]);
                    channel.Rt = Convert.ToDouble(sr["Rt"]);
                    channel.Thk1 = Convert.ToString(sr["Thk1"]);
                    channel.Thk2 = Convert.ToString(sr["Thk2"]);
                    channel.ThkM1 = Convert.ToString(sr["ThkM1"]);
                    channel.ThkM2 = Convert.ToString(sr["ThkM2"]);
                    lp.Add(channel);
                }
            }
            catch(Exception ex){
                MessageBox.Show(ex.Message);
            }
            return lp;
        }

        /// <summary>
        /// Looks up one Channel by DN, with the number put into the SQL text, so DN 100 gives
        /// "select * from Channel where DN=100". Only a single match fills the result. No match, or
        /// several matches, return a new Channel with all defaults, and a null column leaves that
        /// property unset. Errors from the query are not caught and reach the caller.
        /// </summary>
        public Channel GetChannelData(double DN)
        {
            Channel channel = new Channel();
            com = new SQLiteCommand(con);//只查询用
            string sql = "select * from Channel where DN=" + DN + "" ?? "";
            com.CommandText = sql;
            SQLiteDataAdapter sda = new SQLiteDataAdapter(com);//查询用
            DataSet ds = new DataSet();//用于记录查询结果
            sda.Fill(ds);
            //判断查询结果中是否有数据
            if (ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1)
            {
                DataRow dr = ds.Tables[0].Rows[0];
                if (!dr.IsNull("DN"))
                {
                    channel.DN = Convert.ToString(dr["DN"]);
                }
                if (!dr.IsNull("Do"))
                {
                    channel.Do = Convert.ToDouble(dr["Do"]);
                }
                if (!dr.IsNull("Do1"))
                {
                    channel.Do1 = Convert.ToDouble(dr["Do1"]);
                }
                if (!dr.IsNull("Do2"))
                {
                    channel.Do2 = Convert.ToDouble(dr["Do2"]);
                }
                if (!dr.IsNull("Thk"))
                {
                    channel.Thk = Convert.ToDouble(dr["Thk"]);
                }
                if (!dr.IsNull("GGZL"))
                {
                    channel.GGZL = Convert.ToDouble(dr["GGZL"]);
                }
                if (!dr.IsNull("SZ"))
                {
                    channel.SZ = Convert.ToDouble(dr["SZ"]);
                }
                if (!dr.IsNull("BWCZ"))
                {
                    channel.BWCZ = Convert.ToDouble(dr["BWCZ"]);
                }
                if (!dr.IsNull("ZZ"))
                {
                    channel.ZZ = Convert.ToDouble(dr["ZZ"]);
                }
                if (!dr.IsNull("Fr"))
                {
                    channel.Fr = Convert.ToDouble(dr["Fr"]);
                }
                if (!dr.IsNull("Rt"))
                {
                    channel.Rt = Convert.ToDouble(dr["Rt"]);
                }
                if (!dr.IsNull("Thk1"))
                {
                    channel.Thk1 = Convert.ToString(dr["Thk1"]);
                }
                if (!dr.IsNull("Thk2"))
                {
                    channel.Thk2 = Convert.ToString(dr["Thk2"]);
                }
                if (!dr.IsNull("ThkM1"))
                {
                    channel.ThkM1 = Convert.ToString(dr["ThkM1"]);
                }
                if (!dr.IsNull("ThkM2"))
                {
                    channel.ThkM2 = Convert.ToString(dr["ThkM2"]);
                }
            }
            return channel;
        }
        #endregion
        #endregion
        #region 补偿器表

        #region 补偿器表数据表格操作

        /// <summary>
        /// 获取数据库中所有补偿器特性表的数据，并添加到List<PipeBCQ>中返回
        /// </summary>
        public List<PipeBCQ> getBCQs(string tableName)
        {
            // Reads a compensator catalog whose table name comes from the caller and is quoted, in
            // rowid order. Catalog columns map to other property names: user goes to isSet, TYPE1
            // to Type1 and L to ZL. As in GetChannelDataList, a null numeric column ends the loop
            // through the catch, and the rows read up to then are returned.
            List<PipeBCQ> lp = new List<PipeBCQ>();//待返回的补偿器特性数据表
            try
            {
                string sql = "select * from " + QuoteIdentifier(tableName) + " order by rowid asc";
                com = new SQLiteCommand(con);
                com.CommandText = sql;
                SQLiteDataReader sr = com.ExecuteReader();//读取查询到的数据
                while (sr.Read())
                {
                    PipeBCQ pipe = new PipeBCQ();
                    pipe.BCQModel = Convert.ToString(sr["TYPE"]);
                    pipe.Kx = Convert.ToDouble(sr["Kx"]);
                    pipe.A = Convert.ToDouble(sr["A"]);
                    pipe.Fact = Convert.ToString(sr["Fact"]);
                    pipe.deltx = Convert.ToDouble(sr["deltx"]);
                    pipe.DN = Convert.ToDouble(sr["DN"]);
                    pipe.PN = Convert.ToDouble(sr["PN"]);
                    pipe.isSet = Convert.ToInt32(sr["user"]);
                    pipe.Type1= Convert.ToInt32(sr["TYPE1"]);
                    pipe.ZL= Convert.ToDouble(sr["L"]);
                    pipe.Do = Convert.ToDouble(sr["Do"]);
                    lp.Add(pipe);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return lp;
        }

        /// <summary>
        /// 删除指定补偿器特性表中用户添加的对应厂家、型号和通径的数据
        /// </summary>
        public void DelBCQs(string Fact, string model,double DN,string table)
        {
            //删除数据库数据
            string sql = string.Format("delete from " + QuoteIdentifier(table) + " where Fact=@fact and TYPE=@model and DN={0} and user!=0", DN);
            // Removes catalog rows that match the maker, the model (TYPE column) and the DN, but
            // only those with a non-zero user flag, so rows with user 0 are kept whatever their
            // other values. Text values are bound as parameters with null turned into empty, and
            // DN is formatted into the text. Exceptions are not caught here.
            com = new SQLiteCommand(con);
            com.CommandText = sql;
            com.Parameters.AddWithValue("@fact", Fact ?? "");
            com.Parameters.AddWithValue("@model", model ?? "");
            com.ExecuteNonQuery();
        }

        /// <summary>
        /// 将补偿器特性数据保存至数据库
        /// </summary>
        public bool SaveStruConfigData(PipeBCQ BCQ, string tableName)
        {
            try
            {
                com = new SQLiteCommand(con);
                // With "insert or replace", SQLite deletes any row that conflicts on a unique key
                // of the table and inserts this one, so a row with the same key is replaced rather
                // than duplicated. Only PN, DN, TYPE, Kx, deltx, A, Fact and user are listed. A
                // replaced row therefore loses its earlier TYPE1, L and Do values, which fall back
                // to the column defaults.
                string sql = @"insert or replace  into " + QuoteIdentifier(tableName) + " (PN, DN, TYPE,Kx,deltx,A,Fact,user) values (" + BCQ.PN + "," + BCQ.DN + ",@model," + BCQ.Kx + "," + BCQ.deltx + "," + BCQ.A + ",@fact," + BCQ.isSet + ")";
                com.CommandText = sql;
                com.Parameters.AddWithValue("@model", BCQ.BCQModel ?? "");
                com.Parameters.AddWithValue("@fact", BCQ.Fact ?? "");
                com.ExecuteNonQuery();
                return true;
            }
            catch
            {
                // Any exception returns false without a message, so the caller only sees the flag.
                return false;
            }
        }
        #endregion
        #endregion


        #region 补偿器特性表表格操作
        #region 波纹管特性表
        /// <summary>
        ///  获取波纹管特性表的任意变量
        /// </summary>
        public string getBellowVar(string varname, double PN, double DN, double deltx)
        {
            string var = "";
            try
            {
                // Selects Bellow rows with matching PN and DN and a deltx strictly greater than
                // the given one, each number written with four decimals. For example, PN 1.6, DN
                // 100 and deltx 30 give "PN = 1.6000 and DN = 100.0000 and deltx >30.0000". There
                // is no ORDER BY, so when several rows qualify, the first row SQLite returns is
                // used.
                string sql = "select * from Bellow" + " where PN = " + PN.ToString("f4") + " and DN = " + DN.ToString("f4") + " and deltx >" + deltx.ToString("f4");
                com = new SQLiteCommand(con);
                com.CommandText = sql;
                SQLiteDataReader sr = com.ExecuteReader();//读取查询到的数据
                if (sr.HasRows)
                {
                    sr.Read();
                    // varname must name a Bellow column. An unknown name throws, the catch shows
                    // its message, and "" is returned. A null value also yields "", which is the
                    // same result as no matching row.
                    var = sr[varname].ToString();//读取参数
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return var;
        }
        #endregion
        #region 铰链补偿器特性表
        /// <summary>
        /// 获取数据库中铰链所有补偿器特性表的数据，并添加到List<PipeBCQ>中返回
        /// </summary>
        public List<PipeBCQ> getTTBCQ()
        {
            // Reads the RT table the same way getBCQs reads a catalog, in rowid order, with the
            // same partial-list result when a null numeric column throws.
            List<PipeBCQ> lp = new List<PipeBCQ>();//待返回的补偿器特性数据表
            try
            {
                string sql = "select * from RT order by rowid asc";
                com = new SQLiteCommand(con);
                com.CommandText = sql;
                SQLiteDataReader sr = com.ExecuteReader();//读取查询到的数据
                while (sr.Read())
                {
                    PipeBCQ pipe = new PipeBCQ();
                    pipe.BCQModel = Convert.ToString(sr["TYPE"]);
                    pipe.A = Convert.ToDouble(sr["A"]);
                    pipe.Fact = Convert.ToString(sr["Fact"]);
                    pipe.deltx = Convert.ToDouble(sr["deltx"]);
                    pipe.DN = Convert.ToDouble(sr["DN"]);
                    pipe.PN = Convert.ToDouble(sr["PN"]);
                    pipe.isSet = Convert.ToInt32(sr["user"]);
                    pipe.Type1 = Convert.ToInt32(sr["TYPE1"]);
                    // RT stores FN at 1000 times Fc, so FN 25000 is read as Fc 25, and SaveTTBCQ
                    // multiplies back. Kx is not read from this table and stays at its default.
                    pipe.Fc = Convert.ToDouble(sr["FN"])/1000;
                    pipe.ZL = Convert.ToDouble(sr["L"]);
                    pipe.Do = Convert.ToDouble(sr["Do"]);
                    lp.Add(pipe);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return lp;
        }


        /// <summary>
        /// 将补偿器特性数据保存至数据库
        /// </summary>
        public bool SaveTTBCQ(PipeBCQ BCQ)
        {
            try
            {
                com = new SQLiteCommand(con);
                // Writes Fc back in FN units: Fc 25 is stored as FN 25000, the inverse of
                // getTTBCQ. As with SaveStruConfigData, a replaced row falls back to defaults for
                // the columns not listed here, such as TYPE1, L and Do.
                string sql = @"insert or replace  into RT (PN, DN, TYPE,FN,deltx,A,Fact,user) values (" + BCQ.PN + "," + BCQ.DN + ",@model," + BCQ.Fc * 1000 + "," + BCQ.deltx + "," + BCQ.A + ",@fact," + BCQ.isSet + ")";
                com.CommandText = sql;
                com.Parameters.AddWithValue("@model", BCQ.BCQModel ?? "");
                com.Parameters.AddWithValue("@fact", BCQ.Fact ?? "");
                com.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion  
        #endregion

        #region 管网设计和计算

        #region Tab1管道布置节点数据表
        /// <summary>
        /// 将管道中节点数据保存至数据库
        /// </summary>
        public bool SaveNodes(Calnode node)
        {
            try
            {
                com = new SQLiteCommand(con);
                // The node's index is stored as ID and its position as separate x, y and z
                // columns, which GetNodeList reassembles into a point. name and FSType are bound
                // as parameters with null turned into empty.
                string sql = @"insert or replace  into Calnode (ID, name, LC,angle,HoriZ,DN,h1,h2,rr,FSType,x,y,z) values (" + node.index + ",@name," + node.LC + "," + node.angle + "," + node.HoriZ + "," + node.DN + "," + node.h1 + "," + node.h2 + "," + node.rr + ",@FSType," + node.position.x + "," + node.position.y + "," + node.position.z + ")";
                com.CommandText = sql;
                com.Parameters.AddWithValue("@name", node.name ?? "");
                com.Parameters.AddWithValue("@FSType", node.FSType ?? "");
                com.ExecuteNonQuery();

                // Fittings are deleted and re-inserted rather than updated, so fittings removed
                // from the node in memory also disappear from the table. The node row is written
                // before this step and no transaction wraps the steps, so a failure here returns
                // false with the node row already saved.
                DelNodesFits(node.index);
                // fits are stored with type 0 and Ufits with type 1, and GetNodeList uses that
                // flag to put each fitting back in the right list. The result of SaveNodesFits is
                // not checked, so a fitting that fails to save still lets this method return true.
                for (int i = 0; i < node.fits.Count; i++)
                {
                    SaveNodesFits(node.fits[i], 0, node.index);
                }
                for (int i = 0; i < node.Ufits.Count; i++)
                {
                    SaveNodesFits(node.Ufits[i], 1, node.index);
                }
                return true;
            }
            catch(Exception ex)
            {
                // Any exception ends the save with false and no message.
                return false;
            }
        }

        /// <summary>
        /// 将节点附件数据保存至数据库
        /// </summary>
        public bool SaveNodesFits(Calfittings t,int type,int index)
        {
            try
            {
                com = new SQLiteCommand(con);
                // index ties the fitting to its node's ID, and type records which list it came
                // from (0 or 1, as passed by SaveNodes). The offset number is written into the
                // text and the name is bound as a parameter.
                string sql = @"insert or replace  into Calfittings (nodeID, name, offset,type) values ("+index+",@name,"+t.offset+","+ type+")";
                com.CommandText = sql;
                com.Parameters.AddWithValue("@name", t.name ?? "");
                com.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 删除数据库中该节点对应的附件信息
        /// </summary>
        public void DelNodesFits(int index)
        {
            // Removes every fitting of the node, both type 0 and type 1. Exceptions are not caught
            // here; when called from SaveNodes they are caught there.
            string sql = string.Format("delete from Calfittings where nodeID={0};", index);
            com = new SQLiteCommand(con);
            com.CommandText = sql;
            com.ExecuteNonQuery();
        }

        /// <summary>
        /// 获取所有节点信息
        /// </summary>
        public List<Calnode> GetNodeList()
        {
            // Loads all nodes by ascending ID through a DataSet, then fetches each node's fittings
            // with one more query per node, so loading n nodes runs n+1 queries.
            List<Calnode> l = new List<Calnode>();//返回的节点列表
            try
            {
                // This local command shadows the com field, so loading nodes leaves the shared
                // command unchanged.
                SQLiteCommand com = new SQLiteCommand(con);
                string sql = "select * from Calnode order by ID asc";
                com = new SQLiteCommand(con);
                com.CommandText = sql;
                SQLiteDataAdapter sda = new SQLiteDataAdapter(com);
                DataSet ds = new DataSet();//用于记录查询结果
                sda.Fill(ds);
                if (ds.Tables.Count == 1)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        Calnode node = new Calnode();
                        DataRow dr = ds.Tables[0].Rows[i];
                        if (!dr.IsNull("ID"))
                        {
                            node.index = Convert.ToInt32(dr["ID"]);
                        }
                        if (!dr.IsNull("name"))
                        {
                            node.name = Convert.ToString(dr["name"]);
                        }
                        if (!dr.IsNull("LC"))
                        {
                            node.LC = Convert.ToDouble(dr["LC"]);
                        }
                        if (!dr.IsNull("angle"))
                        {
                            node.angle = Convert.ToDouble(dr["angle"]);
                        }
                        if (!dr.IsNull("HoriZ"))
                        {
                            node.HoriZ = Convert.ToDouble(dr["HoriZ"]);
                        }
                        if (!dr.IsNull("DN"))
                        {
                            node.DN = Convert.ToDouble(dr["DN"]);
                        }
                        if (!dr.IsNull("h1"))
                        {
                            node.h1 = Convert.ToDouble(dr["h1"]);
                        }
                        if (!dr.IsNull("h2"))
                        {
                            node.h2 = Convert.ToDouble(dr["h2"]);
                        }
                        if (!dr.IsNull("rr"))
                        {
                            node.rr = Convert.ToDouble(dr["rr"]);
                        }
                        if (!dr.IsNull("FSType"))
                        {
                            node.FSType = Convert.ToString(dr["FSType"]);
                        }
                        // A null coordinate leaves that component of the point at the value a new
                        // MxDrawPointClass has.
                        MxDrawPointClass p = new MxDrawPointClass();
                        if (!dr.IsNull("x"))
                        {
                            p.x = Convert.ToDouble(dr["x"]);
                        }
                        if (!dr.IsNull("y"))
                        {
                            p.y = Convert.ToDouble(dr["y"]);
                        }
                        if (!dr.IsNull("z"))
                        {
                            p.z = Convert.ToDouble(dr["z"]);
                        }
                        node.position = p;

                        // The command is reused for the per-node fittings query. The node rows are
                        // already held in ds, so changing CommandText does not affect the outer
                        // loop.
                        sql = "select * from Calfittings where nodeID=" + node.index;
                        com.CommandText = sql;
                        SQLiteDataAdapter sda1 = new SQLiteDataAdapter(com);
                        DataSet ds1 = new DataSet();//用于记录查询结果
                        sda1.Fill(ds1);
                        if (ds1.Tables.Count == 1)
                        {
                            for (int j = 0; j < ds1.Tables[0].Rows.Count; j++)
                            {
                                Calfittings fit = new Calfittings();
                                DataRow dr1 = ds1.Tables[0].Rows[j];
                                if (!dr1.IsNull("name"))
                                {
                                    fit.name = Convert.ToString(dr1["name"]);
                                }
                                if (!dr1.IsNull("offset"))
                                {
                                    fit.offset = Convert.ToDouble(dr1["offset"]);
                                }
                                // type is converted without a null check: 0 puts the fitting in
                                // fits and any other value puts it in Ufits. A null type throws,
                                // which ends loading through the catch with only the nodes added
                                // before it.
                                if (Convert.ToInt32(dr1["type"]) == 0)
                                {
                                    node.fits.Add(fit);
                                }
                                else
                                {
                                    node.Ufits.Add(fit);
                                }
                            }
                        }
                        // A node is added even when it has no fittings; its lists then stay as a
                        // new Calnode creates them.
                        l.Add(node);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return l;
        }
        #endregion

        #region Tab2基本参数数据表
        /// <summary>
        /// 将基本设计代数值保存至数据库
        /// </summary>
        public bool SaveBaseDate(RunPipeBase t)
        {
            try
            {
                com = new SQLiteCommand(con);
                // ID is fixed at 1, so every save targets the same row and, where ID is the key,
                // replaces the previous parameters instead of adding a row. Medium is written as a
                // number, matching the integer that GetBaseDate reads back.
                string sql = @"insert or replace  into RunPipeBase (ID, medium, SJTemp,AZTemp,SJPre,SYPre,SJXS,g) values (" + 1 + "," + t.Medium + "," + t.SJTemp + "," + t.AZTemp + "," + t.SJPre + "," + t.SYPre + "," + t.SJXS + "," + t.g + ")";
                com.CommandText = sql;
                com.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 查询基本设计参数数据
        /// </summary>
        public RunPipeBase GetBaseDate()
        {
            // Loads the single parameter row written by SaveBaseDate.
            RunPipeBase t = new RunPipeBase();
            try
            {
                SQLiteCommand com = new SQLiteCommand(con);
                string sql = "select * from RunPipeBase";
                com.CommandText = sql;
                SQLiteDataAdapter sda = new SQLiteDataAdapter(com);
                DataSet ds = new DataSet();//用于记录查询结果
                sda.Fill(ds);
                // Stored values are used only when the table holds exactly one row. An empty
                // table, or one with several rows, returns a RunPipeBase with its default values.
                // On an error the message is shown and the object is returned as far as it was
                // filled.
                if (ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    if (!dr.IsNull("Medium"))
                    {
                        t.Medium = Convert.ToInt32(dr["Medium"]);
                    }
                    if (!dr.IsNull("SJTemp"))
                    {
                        t.SJTemp = Convert.ToDouble(dr["SJTemp"]);
                    }
                    if (!dr.IsNull("AZTemp"))
                    {
                        t.AZTemp = Convert.ToDouble(dr["AZTemp"]);
                    }
                    if (!dr.IsNull("SJPre"))
                    {
                        t.SJPre = Convert.ToDouble(dr["SJPre"]);
                    }
                    if (!dr.IsNull("SYPre"))
                    {
                        t.SYPre = Convert.ToDouble(dr["SYPre"]);
                    }
                    if (!dr.IsNull("SJXS"))
                    {
                        t.SJXS = Convert.ToDouble(dr["SJXS"]);
                    }
                    if (!dr.IsNull("g"))
                    {
                        t.g = Convert.ToDouble(dr["g"]);
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return t;
        }

        #endregion

        #region Tab3流程各段参数参数数据表
        /// <summary>
        /// 将管道目录表数据保存至数据库
        /// </summary>
        public bool SavePipeBaseTQ(PipeBaseTQ t)
        {
            try
            {
                com = new SQLiteCommand(con);
                // Numbers are written directly into the SQL text, and only pipekind and Mat are
                // bound as parameters, with null turned into empty. GGZL, SZ, BWCZ and ZZ, which
                // GetPipeBaseTQ reads, are not in this column list, so a replaced row gets the
                // column defaults for them.
                string sql = @"insert or replace  into PipeBaseTQ (DN, DoType, Do,pipekind,MinT,t,Mat,stress,Mol,tXSType,tt,tXS,tXSs,matBW1,matBW2,matBW3,matBWD1,matBWD2,matBWD3,matBWT1,matBWT2,matBWT3,WaterPor) values (" + t.DN + "," + t.DoType + "," + t.Do + ",@pipekind," + t.MinT + "," + t.t + ",@Mat," + t.stress  + "," + t.Mol + "," + t.tXSType + "," + t.tt + "," + t.tXS + "," + t.tXSs + "," + t.matBW1 + "," + t.matBW2 + "," + t.matBW3 + "," + t.matBWD1 + "," + t.matBWD2 + "," + t.matBWD3 + "," + t.matBWT1 + "," + t.matBWT2 + "," + t.matBWT3 + "," + t.WaterPor + ")";
                com.CommandText = sql;
                com.Parameters.AddWithValue("@pipekind", t.pipekind ?? "");
                com.Parameters.AddWithValue("@Mat", t.Mat ?? "");
                com.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取数据库中所有管道目录表的数据，并添加到List<PipeBaseTQ>中返回
        /// </summary>
        public List<PipeBaseTQ> GetPipeBaseTQ()
        {
            List<PipeBaseTQ> lp = new List<PipeBaseTQ>();//待返回的管道特性数据表
            try
            {
                // A local command is used, so the shared com field is unchanged. There is no ORDER
                // BY, so rows come back in the order SQLite returns them.
                SQLiteCommand com = new SQLiteCommand(con);
                string sql = "select * from PipeBaseTQ";
                com.CommandText = sql;
                SQLiteDataAdapter sda = new SQLiteDataAdapter(com);
                DataSet ds = new DataSet();//用于记录查询结果
                sda.Fill(ds);
                if (ds.Tables.Count == 1)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        PipeBaseTQ p = new PipeBaseTQ();
                        DataRow dr = ds.Tables[0].Rows[i];
                        if (!dr.IsNull("DN"))
                        {
                            p.DN = Convert.ToInt32(dr["DN"]);
                        }
                        if (!dr.IsNull("DoType"))
                        {
                            p.DoType = Convert.ToInt32(dr["DoType"]);
                        }
                        if (!dr.IsNull("Do"))
                        {
                            p.Do = Convert.ToDouble(dr["Do"]);
                        }
                        if (!dr.IsNull("pipekind"))
                        {
                            p.pipekind = Convert.ToString(dr["pipekind"]);
                        }
                        if (!dr.IsNull("MinT"))
                        {
                            p.MinT = Convert.ToDouble(dr["MinT"]);
                        }
                        if (!dr.IsNull("t"))
                        {
                            p.t = Convert.ToDouble(dr["t"]);
                        }
                        if (!dr.IsNull("Mat"))
                        {
                            p.Mat = Convert.ToString(dr["Mat"]);
                        }
                        if (!dr.IsNull("stress"))
                        {
                            // stress, and tt below, are converted to integers. A fractional stored
                            // value is rounded to the nearest integer with ties to even, so 2.5
                            // becomes 2 and 3.5 becomes 4.
                            p.stress = Convert.ToInt32(dr["stress"]);
                        }
                        if (!dr.IsNull("Mol"))
                        {
                            p.Mol = Convert.ToDouble(dr["Mol"]);
                        }
                        if (!dr.IsNull("tXSType"))
                        {
                            p.tXSType = Convert.ToInt32(dr["tXSType"]);
                        }
                        if (!dr.IsNull("tt"))
                        {
                            p.tt = Convert.ToInt32(dr["tt"]);
                        }
                        if (!dr.IsNull("tXS"))
                        {
                            p.tXS = Convert.ToDouble(dr["tXS"]);
                        }
                        if (!dr.IsNull("tXSs"))
                        {
                            p.tXSs = Convert.ToDouble(dr["tXSs"]);
                        }
                        if (!dr.IsNull("GGZL"))
                        {
                            p.GGZL = Convert.ToDouble(dr["GGZL"]);
                        }
                        if (!dr.IsNull("SZ"))
                        {
                            p.SZ = Convert.ToDouble(dr["SZ"]);
                        }
                        if (!dr.IsNull("BWCZ"))
                        {
                            p.BWCZ = Convert.ToDouble(dr["BWCZ"]);
                        }
                        if (!dr.IsNull("ZZ"))
                        {
                            p.ZZ = Convert.ToDouble(dr["ZZ"]);
                        }
                        if (!dr.IsNull("matBW1"))
                        {
                            p.matBW1= Convert.ToInt32(dr["matBW1"]);
                        }
                        if (!dr.IsNull("matBW2"))
                        {
                            p.matBW2 = Convert.ToInt32(dr["matBW2"]);
                        }
                        if (!dr.IsNull("matBW3"))
                        {
                            p.matBW3 = Convert.ToInt32(dr["matBW3"]);
                        }
                        if (!dr.IsNull("matBWD1"))
                        {
                            p.matBWD1 = Convert.ToDouble(dr["matBWD1"]);
                        }
                        if (!dr.IsNull("matBWD2"))
                        {
                            p.matBWD2 = Convert.ToDouble(dr["matBWD2"]);
                        }
                        if (!dr.IsNull("matBWD3"))
                        {
                            p.matBWD3 = Convert.ToDouble(dr["matBWD3"]);
                        }
                        if (!dr.IsNull("matBWT1"))
                        {
                            p.matBWT1 = Convert.ToDouble(dr["matBWT1"]);
                        }
                        if (!dr.IsNull("matBWT2"))
                        {
                            p.matBWT2 = Convert.ToDouble(dr["matBWT2"]);
                        }
                        if (!dr.IsNull("matBWT3"))
                        {
                            p.matBWT3 = Convert.ToDouble(dr["matBWT3"]);
                        }
                        if (!dr.IsNull("WaterPor"))
                        {
                            p.WaterPor = Convert.ToDouble(dr["WaterPor"]);
                        }
                        // Each row becomes one entry, and a null column leaves that property at
                        // its default instead of failing.
                        lp.Add(p);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return lp;
        }
        #endregion

        #region Tab4补偿器参数参数数据表
        /// <summary>
        /// 将补偿器计算代数值保存至数据库
        /// </summary>
        public bool SaveBCQDataBase(DatePara t)
        {
            try
            {
                com = new SQLiteCommand(con);
                // As in SaveBaseDate, the fixed ID 1 makes repeated saves aim at one row. Any
                // exception returns false without a message.
                string sql = @"insert or replace  into BCQDataBase (ID, GSTemp, HSTemp,XHTemp,GSPZXS,HSPZXS) values (" + 1 + "," + t.GSTemp + "," + t.HSTemp + "," + t.XHTemp + "," + t.GSPZXS + "," + t.HSPZXS + ")";
                com.CommandText = sql;
                com.ExecuteNonQuery();
                return true;
            }
            catch(Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 查询补偿器计算参数数据
        /// </summary>
        public DatePara GetBCQDataBase()
        {
            // Starts as null and stays null unless the table holds exactly one row, so callers
            // must handle a null result, for example before anything has been saved.
            DatePara t = null;
            try
            {
                SQLiteCommand com = new SQLiteCommand(con);
                string sql = "select * from BCQDataBase";
                com.CommandText = sql;
                SQLiteDataAdapter sda = new SQLiteDataAdapter(com);
                DataSet ds = new DataSet();//用于记录查询结果
                sda.Fill(ds);
                if (ds.Tables.Count == 1 && ds.Tables[0].Rows.Count == 1)
                {
                    t= new DatePara();
                    DataRow dr = ds.Tables[0].Rows[0];
                    if (!dr.IsNull("GSTemp"))
                    {
                        t.GSTemp = Convert.ToDouble(dr["GSTemp"]);
                    }
                    if (!dr.IsNull("HSTemp"))
                    {
                        t.HSTemp = Convert.ToDouble(dr["HSTemp"]);
                    }
                    if (!dr.IsNull("XHTemp"))
                    {
                        t.XHTemp = Convert.ToDouble(dr["XHTemp"]);
                    }
                    if (!dr.IsNull("GSPZXS"))
                    {
                        t.GSPZXS = Convert.ToDouble(dr["GSPZXS"]);
                    }
                    if (!dr.IsNull("HSPZXS"))
                    {
                        t.HSPZXS = Convert.ToDouble(dr["HSPZXS"]);
                    }
                }
            }
            catch(Exception ex)
            {

            }
            // Errors are swallowed without a message. The result is then null, or the object as
            // far as it was filled before the error.
            return t;
        }


        #endregion

        #region Tab5补偿器计算和布置数据表
        /// <summary>
        /// 将设计管段计算补偿器数据保存至数据库
        /// </summary>
        public bool SavePipeCalBCQ(PipeCalBCQ t)
        {
            // Joins the indices of the segment's nodes into one text column: nodes 3, 5 and 8 give
            // "3,5,8", which GetPipeCalBCQList splits again. An empty CalNodes list gives an empty
            // string.
            string nodes = "";
            foreach (Calnode n in t.CalNodes)
            {
                nodes += n.index + ",";
            }
            // Removes the trailing comma left by the loop, turning "3,5,8," into "3,5,8".
            nodes = nodes.TrimEnd(',');
            try
            {
                com = new SQLiteCommand(con);
                string sql = @"insert or replace  into PipeCalBCQ (ID,Snum, name,BCQShape,BCQType,BCQType1,BCQName,L,L2,angle,DN,isFM,isDX,isDB,Loc,Mu,nodeIDs) values (" + t.index+ ",@Snum,@name," + t.BCQShape + "," + t.BCQType + "," + t.BCQType1 + ",@BCQName," + t.L + "," + t.L2 + "," + t.angle + "," + t.DN + "," + t.isFM + "," + t.isDX + "," + t.isDB + "," + t.Loc + "," + t.Mu + ",@nodes)";
                com.CommandText = sql;
                com.Parameters.AddWithValue("@Snum", t.Snum ?? "");
                com.Parameters.AddWithValue("@name", t.name ?? "");
                com.Parameters.AddWithValue("@BCQName", t.BCQName ?? "");
                com.Parameters.AddWithValue("@nodes", nodes);
                com.ExecuteNonQuery();

                // The attached compensator rows are rewritten only when BCQG is set. If it is
                // null, any PipeBCQ rows already stored under this name stay as they were, and
                // BCQH is not saved either.
                if (t.BCQG != null)
                {
                    // Deletes both stored rows for this name before inserting, so a segment that
                    // no longer has a BCQH does not keep an old pipeType 1 row.
                    DelPipeBCQ(t.name);
                    // pipeType 0 marks this row as BCQG, and GetPipeCalBCQList uses that value to
                    // assign it back.
                    sql = @"insert or replace  into PipeBCQ (name, deta,detaXS,detaf,detaz1,detaz2,BCQModel,Kx,A,Fact,deltx,Fc,Type1,isSet,pipeType,PL,ZL,Do) values (@name," + t.BCQG.deta + "," + t.BCQG.detaXS + "," + t.BCQG.detaf + "," + t.BCQG.detaz1 + "," + t.BCQG.detaz2 + ",@model," + t.BCQG.Kx + "," + t.BCQG.A + ",@fact," + t.BCQG.deltx + "," + t.BCQG.Fc + "," + t.BCQG.Type1 + "," + t.BCQG.isSet + "," + 0 + "," + t.BCQG.PL + "," + t.BCQG.ZL + "," + t.BCQG.Do + ")";
                    com.CommandText = sql;
                    // DelPipeBCQ has replaced the com field with its own command, which already
                    // carries @name. Its parameters are cleared so that @name is not bound twice
                    // when this insert's parameters are added.
                    com.Parameters.Clear();
                    com.Parameters.AddWithValue("@name", t.name ?? "");
                    com.Parameters.AddWithValue("@model", t.BCQG.BCQModel ?? "");
                    com.Parameters.AddWithValue("@fact", t.BCQG.Fact ?? "");
                    com.ExecuteNonQuery();

                    if (t.BCQH != null)
                    {
                        // pipeType 1 marks this row as BCQH.
                        sql = @"insert or replace  into PipeBCQ (name, deta,detaXS,detaf,detaz1,detaz2,BCQModel,Kx,A,Fact,deltx,Fc,Type1,isSet,pipeType,PL,ZL,Do) values (@name," + t.BCQH.deta + "," + t.BCQH.detaXS + "," + t.BCQH.detaf + "," + t.BCQH.detaz1 + "," + t.BCQH.detaz2 + ",@model," + t.BCQH.Kx + "," + t.BCQH.A + ",@fact," + t.BCQH.deltx + "," + t.BCQH.Fc + "," + t.BCQH.Type1 + "," + t.BCQH.isSet + "," + 1 + "," + t.BCQH.PL + "," + t.BCQH.ZL + "," + t.BCQH.Do + ")";
                        com.CommandText = sql;
                        // The command still holds the previous insert's parameters, which are
                        // cleared here for the same reason.
                        com.Parameters.Clear();
                        com.Parameters.AddWithValue("@name", t.name ?? "");
                        com.Parameters.AddWithValue("@model", t.BCQH.BCQModel ?? "");
                        com.Parameters.AddWithValue("@fact", t.BCQH.Fact ?? "");
                        com.ExecuteNonQuery();
                    }
                }

                return true;
            }
            catch(Exception ex)
            {
                // Any exception returns false, and the rows written before it stay in the table.
                return false;
            }
        }

        /// <summary>
        /// 获取所有已布置补偿器信息
        /// </summary>
        public List<PipeCalBCQ> GetPipeCalBCQList()
        {
            // Loads every saved segment, rebuilds its node list from the stored IDs, and attaches
            // its compensator rows from PipeBCQ by name.
            List<PipeCalBCQ> l = new List<PipeCalBCQ>();//返回的补偿器列表
            try
            {
                // This local command shadows the com field, so the field is left unchanged by this
                // method.
                SQLiteCommand com = new SQLiteCommand(con);
                string sql = "select * from PipeCalBCQ";
                com = new SQLiteCommand(con);
                com.CommandText = sql;
                SQLiteDataAdapter sda = new SQLiteDataAdapter(com);
                DataSet ds = new DataSet();//用于记录查询结果
                sda.Fill(ds);
                if (ds.Tables.Count == 1)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        PipeCalBCQ BCQ = new PipeCalBCQ();
                        DataRow dr = ds.Tables[0].Rows[i];
                        if (!dr.IsNull("ID"))
                        {
                            BCQ.index = Convert.ToInt32(dr["ID"]);
                        }
                        if (!dr.IsNull("name"))
                        {
                            BCQ.name = Convert.ToString(dr["name"]);
                        }
                        if (!dr.IsNull("Snum"))
                        {
                            BCQ.Snum = Convert.ToString(dr["Snum"]);
                        }
                        if (!dr.IsNull("BCQName"))
                        {
                            BCQ.BCQName = Convert.ToString(dr["BCQName"]);
                        }
                        if (!dr.IsNull("BCQShape"))
                        {
                            BCQ.BCQShape = Convert.ToInt32(dr["BCQShape"]);
                        }
                        if (!dr.IsNull("BCQType"))
                        {
                            BCQ.BCQType = Convert.ToInt32(dr["BCQType"]);
                        }
                        if (!dr.IsNull("BCQType1"))
                        {
                            BCQ.BCQType1 = Convert.ToInt32(dr["BCQType1"]);
                        }
                        if (!dr.IsNull("L"))
                        {
                            BCQ.L = Convert.ToDouble(dr["L"]);
                        }
                        if (!dr.IsNull("L2"))
                        {
                            BCQ.L2 = Convert.ToDouble(dr["L2"]);
                        }
                        if (!dr.IsNull("Q"))
                        {
                            BCQ.Q = Convert.ToDouble(dr["Q"]);
                        }
                        if (!dr.IsNull("angle"))
                        {
                            BCQ.angle = Convert.ToDouble(dr["angle"]);
                        }
                        if (!dr.IsNull("DN"))
                        {
                            BCQ.DN = Convert.ToDouble(dr["DN"]);
                        }
                        if (!dr.IsNull("isFM"))
                        {
                            BCQ.isFM = Convert.ToInt32(dr["isFM"]);
                        }
                        if (!dr.IsNull("isDX"))
                        {
                            BCQ.isDX = Convert.ToInt32(dr["isDX"]);
                        }
                        if (!dr.IsNull("isDB"))
                        {
                            BCQ.isDB = Convert.ToInt32(dr["isDB"]);
                        }
                        if (!dr.IsNull("Loc"))
                        {
                            BCQ.Loc = Convert.ToInt32(dr["Loc"]);
                        }
                        // nodeIDs is converted without a null check; a null value becomes an empty
                        // string and the node list stays empty.
                        string nodes= Convert.ToString(dr["nodeIDs"]);
                        if (nodes != "")
                        {   
                            // Splitting "3,5,8" gives the three entries "3", "5" and "8".
                            string[] ids = nodes.Split(',');
                            for (int j = 0; j < ids.Length; j++)
                            {
                                // Each stored ID is looked up in Calnode.PipeNodes and only the
                                // first match is used. IDs with no matching node are skipped
                                // without notice, so that list must already hold the nodes for the
                                // links to appear. A non-numeric entry makes Convert.ToInt32
                                // throw, and the catch then shows the message and returns the
                                // segments loaded so far.
                                List<Calnode> IDlist = Calnode.PipeNodes.Where(u => u.index == Convert.ToInt32(ids[j])).ToList();
                                if (IDlist.Count > 0)
                                {
                                    Calnode node = IDlist[0];
                                    BCQ.CalNodes.Add(node);//添加节点
                                }
                            }
                        }
                        // The command is reused, so Parameters.Clear removes the previous
                        // segment's binding before @name is added for this one.
                        sql = "select * from PipeBCQ where name=@name";
                        com.CommandText = sql;
                        com.Parameters.Clear();
                        com.Parameters.AddWithValue("@name", BCQ.name ?? "");
                        SQLiteDataAdapter sda1= new SQLiteDataAdapter(com);
                        DataSet ds1 = new DataSet();//用于记录查询结果
                        sda1.Fill(ds1);
                        if (ds1.Tables.Count == 1)
                        {
                            for (int j = 0; j < ds1.Tables[0].Rows.Count; j++)
                            {
                                PipeBCQ pipe = new PipeBCQ();
                                DataRow dr1 = ds1.Tables[0].Rows[j];
                                if (!dr1.IsNull("deta"))
                                {
                                    pipe.deta = Convert.ToDouble(dr1["deta"]);
                                }
                                if (!dr1.IsNull("detaXS"))
                                {
                                    pipe.detaXS = Convert.ToDouble(dr1["detaXS"]);
                                }
                                if (!dr1.IsNull("detaf"))
                                {
                                    pipe.detaf = Convert.ToDouble(dr1["detaf"]);
                                }
                                if (!dr1.IsNull("detaz1"))
                                {
                                    pipe.detaz1 = Convert.ToDouble(dr1["detaz1"]);
                                }
                                if (!dr1.IsNull("detaz2"))
                                {
                                    pipe.detaz2 = Convert.ToDouble(dr1["detaz2"]);
                                }
                                if (!dr1.IsNull("BCQModel"))
                                {
                                    pipe.BCQModel = Convert.ToString(dr1["BCQModel"]);
                                }
                                if (!dr1.IsNull("Kx"))
                                {
                                    pipe.Kx = Convert.ToDouble(dr1["Kx"]);
                                }
                                if (!dr1.IsNull("A"))
                                {
                                    pipe.A = Convert.ToDouble(dr1["A"]);
                                }
                                if (!dr1.IsNull("Fact"))
                                {
                                    pipe.Fact = Convert.ToString(dr1["Fact"]);
                                }
                                if (!dr1.IsNull("deltx"))
                                {
                                    pipe.deltx = Convert.ToDouble(dr1["deltx"]);
                                }
                                if (!dr1.IsNull("Fc"))
                                {
                                    pipe.Fc = Convert.ToDouble(dr1["Fc"]);
                                }
                                if (!dr1.IsNull("Type1"))
                                {
                                    pipe.Type1 = Convert.ToInt32(dr1["Type1"]);
                                }
                                if (!dr1.IsNull("isSet"))
                                {
                                    pipe.isSet = Convert.ToInt32(dr1["isSet"]);
                                }
                                if (!dr1.IsNull("pipeType"))
                                {
                                    pipe.pipeType = Convert.ToInt32(dr1["pipeType"]);
                                }
                                if (!dr1.IsNull("PL"))
                                {
                                    pipe.PL = Convert.ToInt32(dr1["PL"]);
                                }
                                if (!dr1.IsNull("ZL"))
                                {
                                    pipe.ZL = Convert.ToDouble(dr1["ZL"]);
                                }
                                if (!dr1.IsNull("Do"))
                                {
                                    pipe.Do = Convert.ToDouble(dr1["Do"]);
                                }

                                // pipeType 0 makes the row BCQG, and any other value makes it
                                // BCQH. If two rows share a pipeType, the later one overwrites the
                                // earlier. A null pipeType throws here and ends loading through
                                // the catch.
                                if (Convert.ToInt32(dr1["pipeType"]) == 0)
                                {
                                    BCQ.BCQG= pipe;
                                }
                                else
                                {
                                    BCQ.BCQH = pipe;
                                }
                                
                            }
                        }
                        // A segment is added even when no PipeBCQ row matched; BCQG and BCQH then
                        // keep the values a new PipeCalBCQ gives them.
                        l.Add(BCQ);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return l;
        }

        /// <summary>
        /// 删除指定的补偿器信息
        /// </summary>
        public void DelPipeBCQ(string name)
        {
            //删除数据库数据
            string sql = "delete from PipeBCQ where name=@name;";
            // Removes all PipeBCQ rows under the name, both the BCQG (pipeType 0) and BCQH
            // (pipeType 1) ones, and leaves this command in the com field. Exceptions are not
            // caught here.
            com = new SQLiteCommand(con);
            com.CommandText = sql;
            com.Parameters.AddWithValue("@name", name ?? "");
            com.ExecuteNonQuery();
        }
        #endregion

        #region Tab6管网布置及补偿器支架数据表
        /// <summary>
        /// 将支吊架信息保存至数据库
        /// </summary>
        public bool SavepipeBracket(pipeBracket t)
        {
            try
            {
                com = new SQLiteCommand(con);
                // isleft and isright are stored as 1 or 0 through Convert.ToInt32, and
                // GetpipeBracketList turns them back with Convert.ToBoolean. The linked
                // compensators are stored by name only.
                string sql = @"insert or replace  into pipeBracket (ID, SNum, NodeName,LayType,CalType,Fr,calMethod,PicPath,Fea,Fer,BCQType,BCQType1,GDType,isleft,isright,umin1,umin2,BCQ1,BCQ2) values (" + t.index + ",@SNum,@NodeName," + t.LayType + "," + t.CalType + "," + t.Fr + ",@calMethod,@PicPath," + t.Fea + "," + t.Fer + "," + t.BCQType + "," + t.BCQType1 + "," + t.GDType + "," + Convert.ToInt32(t.isleft) + "," + Convert.ToInt32(t.isright) + "," + t.umin1 + "," + t.umin2+ ",@BCQ1,@BCQ2)";
                com.CommandText = sql;
                com.Parameters.AddWithValue("@SNum", t.SNum ?? "");
                com.Parameters.AddWithValue("@NodeName", t.NodeName ?? "");
                com.Parameters.AddWithValue("@calMethod", t.calMethod ?? "");
                com.Parameters.AddWithValue("@PicPath", t.PicPath ?? "");
                // BCQs1 and BCQs2 must both be set. Reading name from a null reference throws, and
                // the catch then returns false with nothing written.
                com.Parameters.AddWithValue("@BCQ1", t.BCQs1.name ?? "");
                com.Parameters.AddWithValue("@BCQ2", t.BCQs2.name ?? "");
                com.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取数据库中所有支吊架的数据，并添加到List<pipeBracket>中返回
        /// </summary>
        public List<pipeBracket> GetpipeBracketList()
        {
            List<pipeBracket> lp = new List<pipeBracket>();//待返回的支吊架数据表
            try
            {
                // A local command keeps the com field unchanged, and rows come back by ascending
                // ID.
                SQLiteCommand com = new SQLiteCommand(con);
                string sql = "select * from pipeBracket order by ID";
                com.CommandText = sql;
                SQLiteDataAdapter sda = new SQLiteDataAdapter(com);
                DataSet ds = new DataSet();//用于记录查询结果
                sda.Fill(ds);
                if (ds.Tables.Count == 1)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        pipeBracket p = new pipeBracket();
                        DataRow dr = ds.Tables[0].Rows[i];
                        if (!dr.IsNull("ID"))
                        {
                            p.index = Convert.ToInt32(dr["ID"]);
                        }
                        if (!dr.IsNull("SNum"))
                        {
                            p.SNum = Convert.ToString(dr["SNum"]);
                        }
                        if (!dr.IsNull("NodeName"))
                        {
                            p.NodeName = Convert.ToString(dr["NodeName"]);
                        }
                        if (!dr.IsNull("LayType"))
                        {
                            p.LayType = Convert.ToInt32(dr["LayType"]);
                        }
                        if (!dr.IsNull("CalType"))
                        {
                            p.CalType = Convert.ToInt32(dr["CalType"]);
                        }
                        if (!dr.IsNull("Fr"))
                        {
                            p.Fr = Convert.ToDouble(dr["Fr"]);
                        }
                        if (!dr.IsNull("calMethod"))
                        {
                            p.calMethod = Convert.ToString(dr["calMethod"]);
                        }
                        if (!dr.IsNull("PicPath"))
                        {
                            p.PicPath = Convert.ToString(dr["PicPath"]);
                        }
                        if (!dr.IsNull("Fea"))
                        {
                            p.Fea = Convert.ToDouble(dr["Fea"]);
                        }
                        if (!dr.IsNull("Fer"))
                        {
                            p.Fer = Convert.ToDouble(dr["Fer"]);
                        }
                        if (!dr.IsNull("BCQType"))
                        {
                            p.BCQType = Convert.ToInt32(dr["BCQType"]);
                        }
                        if (!dr.IsNull("BCQType1"))
                        {
                            p.BCQType1 = Convert.ToInt32(dr["BCQType1"]);
                        }
                        if (!dr.IsNull("GDType"))
                        {
                            p.GDType = Convert.ToInt32(dr["GDType"]);
                        }
                        if (!dr.IsNull("isleft"))
                        {
                            // Convert.ToBoolean gives false for a stored 0 and true for any other
                            // number.
                            p.isleft = Convert.ToBoolean(dr["isleft"]);
                        }
                        if (!dr.IsNull("isright"))
                        {
                            p.isright = Convert.ToBoolean(dr["isright"]);
                        }
                        if (!dr.IsNull("umin1"))
                        {
                            p.umin1 = Convert.ToDouble(dr["umin1"]);
                        }
                        if (!dr.IsNull("umin2"))
                        {
                            p.umin2 = Convert.ToDouble(dr["umin2"]);
                        }


                        // Only the names are stored. The objects are found below in
                        // PipeCalBCQ.pipeBCQs, so that list has to be loaded first.
                        string BCQ1 = Convert.ToString(dr["BCQ1"]);
                        string BCQ2 = Convert.ToString(dr["BCQ2"]);
                        {

                            // The first compensator with that name is taken. When none matches,
                            // BCQs1 keeps the value a new pipeBracket gives it. The braces give
                            // each lookup its own scope, so the name IDlist can be reused.
                            List<PipeCalBCQ> IDlist = PipeCalBCQ.pipeBCQs.Where(u => u.name == BCQ1).ToList();
                            if (IDlist.Count > 0)
                            {
                                p.BCQs1 = IDlist[0];
                            }
                        }
                        {

                            // The same lookup fills BCQs2 from the second stored name.
                            List<PipeCalBCQ> IDlist= PipeCalBCQ.pipeBCQs.Where(u => u.name == BCQ2).ToList();
                            if (IDlist.Count > 0)
                            {
                                p.BCQs2 = IDlist[0];
                            }
                        }



                        // A bracket is added whether or not its compensator names resolved.
                        lp.Add(p);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return lp;
        }
        #endregion
        #endregion
    }
}
