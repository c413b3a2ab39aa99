/*
 * Builds a command file with one line of switches for each unit in a scheduled download, and a
 * task file that lists those units as premises.name. Check reads the schedule parameters and
 * decides whether the given shop or group is the scheduled one. When it matches, Check stores the
 * file name, shop flag, id and incremental flag, and the parameterless Create later reads them.
 * Create loads the units through PeCoGetParams and keeps them in unitList; unit, premises and
 * CreateTask all read that list afterwards, so they have nothing to return until a Create has run.
 * Exceptions are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;

using System.Windows.Forms;
using System.IO;



using Config = Configurations;


namespace PeCoGraphDataBusinessLayer
{
    public class BatchFile
    {
        /// <summary>
        /// Must be set before Check or Create runs, because both call it without a null test; a
        /// null here is caught and logged as an unexpected error.
        /// </summary>
        public PeCoGraphDataBusiness DataBusiness
        {
            get { return mdataBusiness; }
            set { mdataBusiness = value; }
        }
        private PeCoGraphDataBusiness mdataBusiness;

        /// <summary>
        /// These four fields are written only by a successful Check and read only by Create().
        /// </summary>
        private string mFileName;
        private bool blShop;
        private string mstrId;
        private bool blInc;

        /// <summary>
        /// Holds one unit's connection details; its sort order comes from CompareTo.
        /// </summary>
        private class UnitData : IComparable
        {
            private string pass;
            private string user;
            private string ipaddr;
            private string name;
            private string premises;
            private int idUnit;

            public UnitData(string pass, string user, string ipaddr, string name, string premises, int idUnit)
            {
                this.pass = pass;
                this.user = user;
                this.ipaddr = ipaddr;
                this.name = name;
                this.premises = premises;
                this.idUnit = idUnit;
            }

            public string Pass
            {
                get { return pass; } 
            }
            
            public string User
            {
                get { return user; }
            }

            public string Ipaddr
            {
                get { return ipaddr; }
            }

            public string Name
            {
                get { return name; }
            }

            public string Premises
            {
                get { return premises; }
            }

            public int IdUnit
            {
                
                get { return idUnit; }
            }
            
            /// <summary>
            /// The key is premises + "---z---" + name, compared with string.Compare. For example,
            /// premises "A" with names "B" and "C" gives "A---z---B" &lt; "A---z---C". If obj is
            /// not a UnitData, otherKey stays null and a non-null string sorts after null.
            /// </summary>
            public int CompareTo(object obj)
            {
                string otherKey = null;
                UnitData u = obj as UnitData;

                if (u != null)
                {
                    otherKey = u.premises + "---z---" + u.Name;
                }

                return string.Compare(this.premises + "---z---" + this.name, otherKey);
            }

            

        }

        private List<UnitData> unitList;

        public BatchFile()
        {
            // empty constructor
        }

        
        /// <summary>
        /// Names come out in unitList order, which is sorted after Create. The result is null
        /// rather than an empty array when there is no list or it is empty.
        /// </summary>
        public string[] unit
        {
            get
            {
                string[] ret = null;

                if (unitList != null && unitList.Count > 0)
                {
                    ret = new string[unitList.Count];

                    int i = 0;
                    foreach (UnitData ud in unitList)
                    {
                        ret[i] = ud.Name;
                        i++;
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Matches unit index by index, so a premises value repeats once for each of its units.
        /// </summary>
        public string[] premises
        {
            get
            {
                string[] ret = null;

                if (unitList != null && unitList.Count > 0)
                {
                    ret = new string[unitList.Count];

                    int i = 0;
                    foreach (UnitData ud in unitList)
                    {
                        ret[i] = ud.Premises;
                        i++;
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// The schedule type maps "0" to Shop and "1" to Group; anything else stays None. It
        /// matches when the type and the id are both equal, or when the schedule is a group and the
        /// caller asks about a shop in it. Example: schedule Group 5 and Check(f, Shop, 12) gives
        /// true if GetShopsGroup(5) has a row with IdTienda 12.
        /// </summary>
        public bool Check(string sFileName, Config.eDownloadItemType ItemType, int intId)
        {
            bool Check = false;

            try
            {
                string DownloadScheduleItemType = "";
                Config.eDownloadItemType tDownloadScheduleItemType = Config.eDownloadItemType.None;

                DownloadScheduleItemType = mdataBusiness.GetParameter("DownloadScheduleItemType");

                if (DownloadScheduleItemType == "0")
                    tDownloadScheduleItemType = Config.eDownloadItemType.Shop;
                else if (DownloadScheduleItemType == "1")
                    tDownloadScheduleItemType = Config.eDownloadItemType.Group;


                string DownloadScheduleItem = "";
                int intIdDownload = -1;

                DownloadScheduleItem = mdataBusiness.GetParameter("DownloadScheduleItem");
                // An empty parameter leaves the id at -1. A non-numeric one throws, which is
                // caught, so Check returns false.
                if (DownloadScheduleItem.Length > 0)
                    intIdDownload = Convert.ToInt32(DownloadScheduleItem);

                
                if (tDownloadScheduleItemType == ItemType)
                {
                    if (intId == intIdDownload)
                        Check = true;
                }
                else
                {
                    if (tDownloadScheduleItemType == Config.eDownloadItemType.Group &&
                        ItemType == Config.eDownloadItemType.Shop)
                    {
                        DataRow[] rows;

                        rows = mdataBusiness.GetShopsGroup(intIdDownload);
                        foreach (DataRow row in rows)
                        {
                            if (Convert.ToInt32(row["IdTienda"]) == intId)
                            {
                                Check = true;
                                break;
                            }
                        }
                    }
                }

                // State changes only on a match; a false result leaves the values from an earlier
                // Check in place for Create().
                if (Check)
                {
                    Config.eDownloadType tDownloadScheduleType = Config.eDownloadType.None;
                    // The same variable is reused for the schedule type: "0" maps to Full, "1" to
                    // Incremental, and anything else to None, which sets blInc to false.
                    DownloadScheduleItemType = mdataBusiness.GetParameter("DownloadScheduleType");
                    if (DownloadScheduleItemType == "0")
                        tDownloadScheduleType = Config.eDownloadType.Full;
                    else if (DownloadScheduleItemType == "1")
                        tDownloadScheduleType = Config.eDownloadType.Incremental;

                    mFileName = sFileName;


                    // The flags come from the schedule, not the caller. A shop matched through its
                    // group stores blShop false and the group id, so Create() covers the whole
                    // group.
                    if (tDownloadScheduleItemType == Config.eDownloadItemType.Shop)
                        blShop = true;
                    else
                        blShop = false;

                    mstrId = intIdDownload.ToString();

                    if (tDownloadScheduleType == Config.eDownloadType.Incremental)
                        blInc = true;
                    else
                        blInc = false;

                }

            }
            catch (Exception ex)
            {
                Check = false;
                LogMessages.MisarelMessages.MsgError.UnexpectedError("Common.BatchFile", "Check", ex);
            }

            return Check;
        }

        /// <summary>
        /// Depends on an earlier Check returning true. Otherwise mFileName is null, Path.Combine
        /// throws in the overload, and the overload logs the error itself.
        /// </summary>
        public void Create()
        {
            try
            {
                Create(mFileName, blShop, mstrId, blInc);
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("Common.BatchFile", "Create", ex);
            }
        }

        public void Create(string fi, bool blShop, string sID, bool Inc)
        {

            try
            {
                // The file sits under the data path. An old copy is deleted first, and a failed
                // delete is ignored because File.CreateText would overwrite the file anyway.
                string cfile = Path.Combine(LogMessages.Miscellaneous.DataPath(), fi);
                if (File.Exists(cfile))
                {
                    try
                    {
                        File.Delete(cfile);
                    }
                    catch
                    {
                        // empty catch
                    }
                }
                // Replaces unitList even when no file line gets written, so unit, premises and
                // CreateTask reflect this call.
                unitList = PeCoGetParams(blShop, sID);

                if (unitList != null)
                {

                    // FilesDirectory from the loaded general settings is the root of each unit's
                    // /d: destination.
                    Config.General g = new Config.General();
                    g.Load();

                    // The post-command batch file is looked for under the common application data
                    // folder, in "Counter-Graph".
                    string sPeCoPosDir = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");

                    using (StreamWriter sw = File.CreateText(cfile))
                    {
                        string cmdLine, strfile;

                        foreach (UnitData ud in unitList)
                        {
                            // A unit whose default IP lookup gave null gets no line, but it stays
                            // in unitList for CreateTask.
                            if( ud.Ipaddr != null )
                            {

                                strfile = "";
                                // Both branches build FilesDirectory\premises\name. The "
                                // /pcs:..." switch is joined onto the name before combining, so it
                                // ends up inside the /d: value.
                                if (blShop)
                                    strfile = Path.Combine(g.FilesDirectory, ud.Premises, ud.Name + " /pcs:" + Path.Combine(sPeCoPosDir, "PostCommandsByUnit.bat"));
                                else
                                    strfile = Path.Combine(g.FilesDirectory, ud.Premises, ud.Name + " /pcs:" + Path.Combine(sPeCoPosDir, "PostCommandsByUnit.bat"));
                                
                                // Example: premises P1, unit U1, id 7 gives "/s:<ip> /pn:P1 /sn:U1
                                // /id:7 /u:<user> /p:<pass> /c:y /d:<FilesDirectory>\P1\U1
                                // /pcs:<dir>\PostCommandsByUnit.bat". Values are not quoted, so
                                // spaces in them are written as they are.
                                cmdLine = "/s:" + ud.Ipaddr + " /pn:" + ud.Premises + " /sn:" + ud.Name + " /id:" + ud.IdUnit + " /u:" + ud.User + " /p:" + ud.Pass + " /c:y /d:" + strfile;

                                // An incremental schedule adds /inc:y at the end of every line.
                                if (Inc)
                                    cmdLine = cmdLine + " /inc:y";

                                sw.WriteLine(cmdLine);

                                
                            }
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("Common.BatchFile", "Create", ex);
            }
        }

        /// <summary>
        /// Writes one premises.name line per unit in sorted order, including units without an IP.
        /// If unit is null, no file is written and any existing file is left untouched.
        /// </summary>
        public void CreateTask(string fi)
        {
            try
            {
                if (this.unit != null)
                {
                    string cfile = Path.Combine(LogMessages.Miscellaneous.DataPath(), fi);
                    using (StreamWriter sw = File.CreateText(cfile))
                    {
                        if (unitList != null)
                        {
                            foreach (UnitData ud in unitList)
                            {
                                sw.WriteLine(ud.Premises + "." + ud.Name);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.MisarelMessages.MsgError.UnexpectedError("Common.BatchFile", "CreateTask", ex);
            }

        }


        /// <summary>
        /// The shop branch reads that shop's units and uses the one shop's name as premises for all
        /// of them. The group branch reads the group's units and looks up each row's own IdTienda.
        /// Rows marked Externo are skipped.
        /// </summary>
        private List<UnitData> PeCoGetParams(bool blShop, string sID)
        {
            List<UnitData> unitDataList = new List<UnitData>();

            try
            {
                if (blShop)
                {
                    // sID comes from mstrId, so a value that is not numeric throws here and the
                    // method returns an empty list.
                    int idDownload = Convert.ToInt32(sID);


                    DataRow[] rows = mdataBusiness.GetUnitsShop(idDownload);
                    if (rows.Length > 0)
                    {
                        for (int i = 0; i < rows.Length; i++)
                        {
                            DataRow row = rows[i];
                            if (!Convert.ToBoolean(row["Externo"]))
                            {
                                // The stored password goes through DecodePassword with the fixed
                                // key string. The IP is looked up per unit through
                                // GetUnitIpDefault and may be null.
                                UnitData ud = new UnitData(LogMessages.Miscellaneous.DecodePassword(row["Password"].ToString(), "PASSWORD_ENCODING_KEY"), row["Usuario"].ToString(), mdataBusiness.GetUnitIpDefault(Convert.ToInt32(row["IdEquipo"])), row["Nombre"].ToString(), mdataBusiness.GetShopName(idDownload), Convert.ToInt32(row["IdEquipo"]));
                                unitDataList.Add(ud);
                            }
                        }
                    }

                }
                else
                {
                    int idDownload = Convert.ToInt32(sID);

                    System.Collections.ArrayList aryParams = mdataBusiness.GetUnitsGroup(idDownload);
                    if (aryParams.Count > 0)
                    {
                        for (int i = 0; i < aryParams.Count; i++)
                        {
                            DataRow row = (DataRow)aryParams[i];
                            if (!Convert.ToBoolean(row["Externo"]))
                            {
                                // Unlike the shop branch, the premises name is resolved separately
                                // for each row, so one group can yield several premises.
                                UnitData ud = new UnitData(LogMessages.Miscellaneous.DecodePassword(row["Password"].ToString(), "PASSWORD_ENCODING_KEY"), row["Usuario"].ToString(), mdataBusiness.GetUnitIpDefault(Convert.ToInt32(row["IdEquipo"])), row["Nombre"].ToString(), mdataBusiness.GetShopName(Convert.ToInt32(row["IdTienda"])), Convert.ToInt32(row["IdEquipo"]));
                                unitDataList.Add(ud);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // On an exception, the units gathered so far are still sorted and returned, so the
                // result is never null but may be partial.
                LogMessages.MisarelMessages.MsgError.UnexpectedError("Common.BatchFile", "PeCoGetParams", ex);
            }

            // Sorting uses UnitData.CompareTo, which groups units by premises and then orders them
            // by name within each premises.
            unitDataList.Sort();
            
            return unitDataList;
        }
    }
}
