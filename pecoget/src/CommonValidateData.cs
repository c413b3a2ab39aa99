/*
 * Checks each day's counter totals for one shop or a group of shops against per-variable limits
 * and day-of-week zero flags, and reports breaches as translated warnings. ValidateData works out
 * which shops to check and reads each shop's counter variables. Where a variable has no settings
 * of its own, it takes the limits from the configuration. For every saved date whose data names
 * one of the shop's units, GetCounterFiles loads that single day's series for each unit. The in
 * and out readings of the channels assigned to the variable are summed, and the sum is compared
 * with the limits, or with the zero flags when it is zero.
 */
using System;
using System.Collections.Generic;
using Configurations;
using Languages;
using PeCoGraphDataBusinessLayer;
using System.Collections;
using System.Data;

namespace pecoget
{
    public class CommonValidateData
    {            
        /// <summary>
        /// datesSaved maps each date to a dictionary whose keys are unit names; only those keys are
        /// read here. mintIdShop is a value parameter, so overwriting it below does not change the
        /// caller's variable. Warnings reach cg_counterget through AddValidateWarning, together
        /// with the shop name.
        /// </summary>
        public static void ValidateData(Dictionary<DateTime, Dictionary<string, string>> datesSaved, ClsMain cg_counterget, Configurations.General config, PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness mdataBusiness, int mintIdShop, bool blnIsGroupOfShops)
            {
                // Receives either the single shop id or every shop id of the group, and each one
                // is validated in turn.
                List<int> idsShopToValidate = new List<int>();
                // A null or empty datesSaved skips all work, so no warnings are produced.
                if (datesSaved != null && datesSaved.Count > 0)
                {
                    // When the run carries a unit, its id takes the place of the mintIdShop passed
                    // in.
                    UnitDownloadInfoXml unit = cg_counterget.CounterGetParams != null ? cg_counterget.CounterGetParams.Unit : null;
                    if (unit != null)
                    {                        
                        // An isLocalOrGroup of "1" selects localId; any other value selects
                        // groupId. Convert.ToInt32 gives 0 for a null string and throws on a
                        // non-numeric one.
                        string idShop = unit.isLocalOrGroup == "1" ? unit.localId : unit.groupId;
                        mintIdShop = Convert.ToInt32(idShop);
                    }
                    // In group mode the id is treated as a group id, and its member shops come
                    // from GetShopsGroup. A group with no rows leaves the list empty, so nothing
                    // is validated.
                    if (blnIsGroupOfShops)
                    {
                        DataRow[] shopsgroup = mdataBusiness.GetShopsGroup(mintIdShop);
                        if (shopsgroup.Length > 0)
                        {
                            for (int j = 0; j < shopsgroup.Length; j++)
                            {
                                idsShopToValidate.Add(Convert.ToInt32(shopsgroup[j]["IdTienda"]));
                            }
                        }
                    }
                    else
                    {
                        idsShopToValidate.Add(mintIdShop);
                    }

                    foreach (int idShopToValidate in idsShopToValidate)
                    {
                        // A shop with no counter variables is skipped, and its name and units are
                        // never looked up.
                        DataRow[] existingCounters = mdataBusiness.GetVariablesShop(idShopToValidate);
                        if (existingCounters != null && existingCounters.Length > 0)
                        {
                            string shopName = mdataBusiness.GetShopName(idShopToValidate);
                            List<string> headNames = new List<string>();
                            // The IdEquipo values collected here are later matched against the
                            // keys of each date's dictionary. This match decides whether the date
                            // has data for this shop.
                            DataRow[] allExistingHeads = mdataBusiness.GetUnitsShop(idShopToValidate);
                            if (allExistingHeads.Length > 0)
                            {
                                for (int j = 0; j < allExistingHeads.Length; j++)
                                {
                                    DataRow rowHead = allExistingHeads[j];
                                    headNames.Add(rowHead["IdEquipo"].ToString());
                                }
                            }

                            // Each variable is validated on its own, with its own limits and zero
                            // flags.
                            foreach (DataRow rowvar in existingCounters)
                            {
                                //Get max and min value
                                string namevariable = "";
                                // For a DBNull column, ToString gives an empty string, so the
                                // check also leaves the default in place for database nulls. The
                                // casts that follow unbox the column values as double and bool.
                                if (rowvar["Nombre"] != null && !string.IsNullOrEmpty(rowvar["Nombre"].ToString()))
                                    namevariable = rowvar["Nombre"].ToString();
                                double maximum = 0.0;
                                if (rowvar["Maximum"] != null && !string.IsNullOrEmpty(rowvar["Maximum"].ToString()))
                                    maximum = (double)rowvar["Maximum"];
                                double minimum = 0.0;
                                if (rowvar["Minimum"] != null && !string.IsNullOrEmpty(rowvar["Minimum"].ToString()))
                                    minimum = (double)rowvar["Minimum"];
                                //ZEROadvise  
                                bool zeroAdviseL = false;
                                if (rowvar["ZeroAdviseL"] != null && !string.IsNullOrEmpty(rowvar["ZeroAdviseL"].ToString()))
                                    zeroAdviseL = (bool)rowvar["ZeroAdviseL"];
                                bool zeroAdviseM = false;
                                if (rowvar["ZeroAdviseM"] != null && !string.IsNullOrEmpty(rowvar["ZeroAdviseM"].ToString()))
                                    zeroAdviseM = (bool)rowvar["ZeroAdviseM"];
                                bool zeroAdviseX = false;
                                if (rowvar["ZeroAdviseX"] != null && !string.IsNullOrEmpty(rowvar["ZeroAdviseX"].ToString()))
                                    zeroAdviseX = (bool)rowvar["ZeroAdviseX"];
                                bool zeroAdviseJ = false;
                                if (rowvar["ZeroAdviseJ"] != null && !string.IsNullOrEmpty(rowvar["ZeroAdviseJ"].ToString()))
                                    zeroAdviseJ = (bool)rowvar["ZeroAdviseJ"];
                                bool zeroAdviseV = false;
                                if (rowvar["ZeroAdviseV"] != null && !string.IsNullOrEmpty(rowvar["ZeroAdviseV"].ToString()))
                                    zeroAdviseV = (bool)rowvar["ZeroAdviseV"];
                                bool zeroAdviseS = false;
                                if (rowvar["ZeroAdviseS"] != null && !string.IsNullOrEmpty(rowvar["ZeroAdviseS"].ToString()))
                                    zeroAdviseS = (bool)rowvar["ZeroAdviseS"];
                                bool zeroAdviseD = false;
                                if (rowvar["ZeroAdviseD"] != null && !string.IsNullOrEmpty(rowvar["ZeroAdviseD"].ToString()))
                                    zeroAdviseD = (bool)rowvar["ZeroAdviseD"];

                                // The configuration values are used only when the variable has
                                // nothing set at all. For example, Maximum 500 with Minimum 0 and
                                // every flag false keeps 500 and 0, and the configuration minimum
                                // is ignored.
                                if (maximum == 0.0 && minimum == 0.0 && !zeroAdviseL && !zeroAdviseM && !zeroAdviseX && !zeroAdviseJ && !zeroAdviseV && !zeroAdviseS && !zeroAdviseD)
                                {//fall back to config values
                                    maximum = config.maximum;
                                    minimum = config.minimum;
                                    zeroAdviseL = config.ZeroAdviseL;
                                    zeroAdviseM = config.ZeroAdviseM;
                                    zeroAdviseX = config.ZeroAdviseX;
                                    zeroAdviseJ = config.ZeroAdviseJ;
                                    zeroAdviseV = config.ZeroAdviseV;
                                    zeroAdviseS = config.ZeroAdviseS;
                                    zeroAdviseD = config.ZeroAdviseD;
                                }

                                // A variable is checked only if it has a positive limit or at
                                // least one zero flag. A zero or negative maximum or minimum
                                // counts as unset.
                                if (maximum > 0.0 || minimum > 0.0 || zeroAdviseL || zeroAdviseM || zeroAdviseX || zeroAdviseJ || zeroAdviseV || zeroAdviseS || zeroAdviseD)
                                {//validate
                                    // Each saved date is validated independently as a one-day
                                    // window.
                                    foreach (DateTime dt in datesSaved.Keys)
                                    {
                                        // Set when any of the shop's units appears among the unit
                                        // keys saved for this date. For example, if the shop has
                                        // units A and B and the date holds keys B and C, the match
                                        // on B sets the flag. The inner break and the outer break
                                        // both stop the search at the first match.
                                        bool isHeadCounted = false;
                                        foreach (string nameCountedHead in headNames)
                                        {
                                            foreach (string nameHead in datesSaved[dt].Keys)
                                            {
                                                if (nameCountedHead == nameHead)
                                                {
                                                    isHeadCounted = true;
                                                    break;
                                                }
                                            }
                                            if (isHeadCounted)
                                                break;
                                        }
                                        // Dates with no data for this shop's units are skipped.
                                        // Without this check, a shop with no data that day would
                                        // be summed to zero and could raise a false zero warning.
                                        if (isHeadCounted)
                                        {
                                            // Each entry maps a unit id (the key) to an int array
                                            // of eight channel codes. The summing below reads the
                                            // codes from that array.
                                            ArrayList existingCounterVariable = mdataBusiness.GetCountersVariable((int)rowvar["IdVariable"]);
                                            string strShopPath = System.IO.Path.Combine(config.FilesDirectory, shopName);
                                            int indxImportedCounted = -1;
                                            // Passing the same date as both bounds loads one day
                                            // of files for each unit under the shop's folder in
                                            // FilesDirectory.
                                            ArrayList counterFiles = GetCounterFiles(mdataBusiness, strShopPath, existingCounterVariable, (int)rowvar["IdVariable"], dt, dt, ref indxImportedCounted);
                                            // If no series were loaded, nothing is reported for
                                            // this date, not even a zero warning.
                                            if (counterFiles != null && counterFiles.Count > 0)
                                            {
                                                // The totals add up across every unit's series for
                                                // this variable and date. They are only compared
                                                // with the limits after all the units have been
                                                // added.
                                                long totalin = 0;
                                                long totalout = 0;
                                                foreach (DictionaryEntry de in counterFiles)
                                                {
                                                    // The flags are reset for every loaded series. A
                                                    // series whose unit name matches no entry keeps them
                                                    // all false and adds nothing to the totals.
                                                    bool peco1 = false;
                                                    bool peco2 = false;
                                                    bool peco3 = false;
                                                    bool peco4 = false;
                                                    bool peco5 = false;
                                                    bool peco6 = false;
                                                    bool peco7 = false;
                                                    bool peco8 = false;
                                                    bool peco1out = false;
                                                    bool peco2out = false;
                                                    bool peco3out = false;
                                                    bool peco4out = false;
                                                    bool peco5out = false;
                                                    bool peco6out = false;
                                                    bool peco7out = false;
                                                    bool peco8out = false;

                                                    // The loaded series is keyed by unit name, while the
                                                    // variable's entries are keyed by unit id. Each id
                                                    // is therefore resolved to a name before comparing,
                                                    // and unit ids with no row are skipped.
                                                    foreach (DictionaryEntry entry in existingCounterVariable)
                                                    {
                                                        DataRow rowUnd = mdataBusiness.GetUnit(Convert.ToInt32(entry.Key));
                                                        if (rowUnd == null)
                                                            continue;
                                                        string name = rowUnd["Nombre"].ToString();
                                                        if (de.Key != null && de.Key.ToString() == name)
                                                        {
                                                            // A channel code of 1 or 3 adds that channel's in
                                                            // count. A code of 2 or 3 adds its out count. For
                                                            // example, codes {1,3,0,2,0,0,0,0} add in from
                                                            // channels 1 and 2 and out from channels 2 and 4.
                                                            peco1 = ((int[])entry.Value)[0] == 1 || ((int[])entry.Value)[0] == 3;
                                                            peco2 = ((int[])entry.Value)[1] == 1 || ((int[])entry.Value)[1] == 3;
                                                            peco3 = ((int[])entry.Value)[2] == 1 || ((int[])entry.Value)[2] == 3;
                                                            peco4 = ((int[])entry.Value)[3] == 1 || ((int[])entry.Value)[3] == 3;
                                                            peco5 = ((int[])entry.Value)[4] == 1 || ((int[])entry.Value)[4] == 3;
                                                            peco6 = ((int[])entry.Value)[5] == 1 || ((int[])entry.Value)[5] == 3;
                                                            peco7 = ((int[])entry.Value)[6] == 1 || ((int[])entry.Value)[6] == 3;
                                                            peco8 = ((int[])entry.Value)[7] == 1 || ((int[])entry.Value)[7] == 3;

                                                            peco1out = ((int[])entry.Value)[0] == 2 || ((int[])entry.Value)[0] == 3;
                                                            peco2out = ((int[])entry.Value)[1] == 2 || ((int[])entry.Value)[1] == 3;
                                                            peco3out = ((int[])entry.Value)[2] == 2 || ((int[])entry.Value)[2] == 3;
                                                            peco4out = ((int[])entry.Value)[3] == 2 || ((int[])entry.Value)[3] == 3;
                                                            peco5out = ((int[])entry.Value)[4] == 2 || ((int[])entry.Value)[4] == 3;
                                                            peco6out = ((int[])entry.Value)[5] == 2 || ((int[])entry.Value)[5] == 3;
                                                            peco7out = ((int[])entry.Value)[6] == 2 || ((int[])entry.Value)[6] == 3;
                                                            peco8out = ((int[])entry.Value)[7] == 2 || ((int[])entry.Value)[7] == 3;

                                                            // Only the first entry whose name matches decides
                                                            // the channel flags.
                                                            break;
                                                        }
                                                    }

                                                    // Adds the selected channel counts of every record
                                                    // in the unit's loaded series.
                                                    foreach (PGDataFle pgdata in ((PGSeries)de.Value).pgDataFile)
                                                    {
                                                        if (peco1)
                                                            totalin = totalin + pgdata.peco1in;
                                                        if (peco2)
                                                            totalin = totalin + pgdata.peco2in;
                                                        if (peco3)
                                                            totalin = totalin + pgdata.peco3in;
                                                        if (peco4)
                                                            totalin = totalin + pgdata.peco4in;
                                                        if (peco5)
                                                            totalin = totalin + pgdata.peco5in;
                                                        if (peco6)
                                                            totalin = totalin + pgdata.peco6in;
                                                        if (peco7)
                                                            totalin = totalin + pgdata.peco7in;
                                                        if (peco8)
                                                            totalin = totalin + pgdata.peco8in;

                                                        if (peco1out)
                                                            totalout = totalout + pgdata.peco1out;
                                                        if (peco2out)
                                                            totalout = totalout + pgdata.peco2out;
                                                        if (peco3out)
                                                            totalout = totalout + pgdata.peco3out;
                                                        if (peco4out)
                                                            totalout = totalout + pgdata.peco4out;
                                                        if (peco5out)
                                                            totalout = totalout + pgdata.peco5out;
                                                        if (peco6out)
                                                            totalout = totalout + pgdata.peco6out;
                                                        if (peco7out)
                                                            totalout = totalout + pgdata.peco7out;
                                                        if (peco8out)
                                                            totalout = totalout + pgdata.peco8out;
                                                    }
                                                }

                                                // The limit checks run only on a positive total, so
                                                // a day with zero count never raises a minimum
                                                // warning; only the zero flags can report it. For
                                                // example, with minimum 100, a total of 80 warns,
                                                // but a total of 0 does not.
                                                if ((totalin + totalout) > 0)
                                                {
                                                    // The variable name, the limit, the short date and
                                                    // the total are passed to GetTranslation as
                                                    // arguments for the WARNING_MAX_COUNTER text.
                                                    if (maximum > 0.0 && (totalin + totalout) > maximum)
                                                        cg_counterget.AddValidateWarning(cg_counterget.GetTranslation("WARNING_MAX_COUNTER", namevariable, maximum, dt.ToShortDateString(), (totalin + totalout), maximum), shopName);
                                                    // The same arguments are passed for the
                                                    // WARNING_MIN_COUNTER text when the total falls
                                                    // below a positive minimum.
                                                    if (minimum > 0.0 && (totalin + totalout) < minimum)
                                                        cg_counterget.AddValidateWarning(cg_counterget.GetTranslation("WARNING_MIN_COUNTER", namevariable, minimum, dt.ToShortDateString(), (totalin + totalout), minimum), shopName);
                                                }
                                                else if ((totalin + totalout) <= 0)
                                                {
                                                    // A total of zero or below is reported only when the
                                                    // flag for that date's weekday is set.
                                                    if (zeroAdviseL || zeroAdviseM || zeroAdviseX || zeroAdviseJ || zeroAdviseV || zeroAdviseS || zeroAdviseD)
                                                    {
                                                        // The weekday comes from the current culture's
                                                        // calendar.
                                                        DayOfWeek dayOfWeek = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(dt);
                                                        // The flag letters map to days as L Monday, M
                                                        // Tuesday, X Wednesday, J Thursday, V Friday, S
                                                        // Saturday and D Sunday. For example, a Sunday with
                                                        // a zero total warns only if zeroAdviseD is true.
                                                        if ((dayOfWeek == DayOfWeek.Monday && zeroAdviseL != false) ||
                                                            (dayOfWeek == DayOfWeek.Tuesday && zeroAdviseM != false) ||
                                                            (dayOfWeek == DayOfWeek.Wednesday && zeroAdviseX != false) ||
                                                            (dayOfWeek == DayOfWeek.Thursday && zeroAdviseJ != false) ||
                                                            (dayOfWeek == DayOfWeek.Friday && zeroAdviseV != false) ||
                                                            (dayOfWeek == DayOfWeek.Saturday && zeroAdviseS != false) ||
                                                            (dayOfWeek == DayOfWeek.Sunday && zeroAdviseD != false))
                                                        {
                                                            // The translated day name is only used as an
                                                            // argument in the zero-count warning text.
                                                            string strdayOfWeek = "";
                                                            switch (dayOfWeek)
                                                            {
                                                                case DayOfWeek.Monday:
                                                                    strdayOfWeek = cg_counterget.GetTranslation("LBL_MONDAY");
                                                                    break;
                                                                case DayOfWeek.Tuesday:
                                                                    strdayOfWeek = cg_counterget.GetTranslation("LBL_TUESDAY");
                                                                    break;
                                                                case DayOfWeek.Wednesday:
                                                                    strdayOfWeek = cg_counterget.GetTranslation("LBL_WEDNESDAY");
                                                                    break;
                                                                case DayOfWeek.Thursday:
                                                                    strdayOfWeek = cg_counterget.GetTranslation("LBL_THURSDAY");
                                                                    break;
                                                                case DayOfWeek.Friday:
                                                                    strdayOfWeek = cg_counterget.GetTranslation("LBL_FRIDAY");
                                                                    break;
                                                                case DayOfWeek.Saturday:
                                                                    strdayOfWeek = cg_counterget.GetTranslation("LBL_SATURDAY");
                                                                    break;
                                                                case DayOfWeek.Sunday:
                                                                    strdayOfWeek = cg_counterget.GetTranslation("LBL_SUNDAY");
                                                                    break;
                                                            }
                                                            // The warning text is built from the variable name,
                                                            // the short date and the translated day name, and is
                                                            // filed under the shop name.
                                                            cg_counterget.AddValidateWarning(cg_counterget.GetTranslation("WARNING_ZERO_COUNTER", namevariable, dt.ToShortDateString(), strdayOfWeek), shopName);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            /// <summary>
            /// Builds one entry per unit of the variable, with the unit name as key and a PGSeries
            /// loaded from the files between dtFrom and dtTo. Entries keep the order of
            /// arrlCountersVariable. indxImported is set to the list position of the external
            /// unit's entry, or keeps its incoming value when there is none.
            /// </summary>
            public static ArrayList GetCounterFiles(PeCoGraphDataBusinessLayer.PeCoGraphDataBusiness mdataBusiness, string strShopPath, ArrayList arrlCountersVariable, int intIdVariable, DateTime dtFrom, DateTime dtTo, ref int indxImported)
            {
                ArrayList lreturn = new ArrayList();
                try
                {
                    // Each key is a unit id; unit ids with no row are left out of the result.
                    foreach (DictionaryEntry dicvar in arrlCountersVariable)
                    {
                        DataRow rowUnd = mdataBusiness.GetUnit(Convert.ToInt32(dicvar.Key));
                        if (rowUnd != null)
                        {
                            string name = rowUnd["Nombre"].ToString();
                            string strPath = "";
                            // A unit whose name contains ExternalUnit reads from a folder named by
                            // the variable's external count name instead of by its own name. The
                            // entry key is still the unit name.
                            if (name.IndexOf("ExternalUnit") >= 0)
                            {
                                string extname = mdataBusiness.GetNameExternalCountVariable(intIdVariable);
                                strPath = System.IO.Path.Combine(strShopPath, extname);
                                // lreturn.Count at this point equals the index the entry will take
                                // once it is added. If several such units exist, the last one
                                // wins.
                                indxImported = lreturn.Count;
                            }
                            else
                                strPath = System.IO.Path.Combine(strShopPath, name);
                            Configurations.PGSeries pgseries = new Configurations.PGSeries();
                            pgseries.LoadFiles(strPath, dtFrom, dtTo);
                            // ValidateData matches this key against unit names to choose the
                            // channels to sum.
                            DictionaryEntry de = new DictionaryEntry(name, pgseries);
                            lreturn.Add(de);
                        }
                    }
                }
                catch
                {
                }
                return lreturn;
            }
        }
    }
