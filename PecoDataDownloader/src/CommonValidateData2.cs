/*
 * Produces validation warnings for counter data that has just been downloaded. ValidateData works
 * out which shops to check, loads each shop's variables, and fills each variable's rule with the
 * global settings when it has none. For every saved day that includes one of the shop's own units,
 * it calls GetCounterFiles to load that day's series for each counter of the variable. It then
 * sums the selected input and output channels and compares the total with the maximum, the minimum
 * or the zero-on-weekday rule. Each breach goes to the downloader as a translated warning under
 * the shop's name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.IO;

using Configurations;
using PeCoGraphDataBusinessLayer;

namespace PecoDataDownloader
{
    public class CommonValidateData2
    {
        /// <summary>
        /// Checks each saved day against the counter rules of every variable of the shop, or of
        /// each shop in the group, and adds a translated warning for every breach. Nothing happens
        /// when datesSaved is null or empty.
        /// </summary>
        public static void ValidateData(Dictionary<DateTime, Dictionary<string, string>> datesSaved, PecoDataDownloaderObject downloader, General config, PeCoGraphDataBusiness mdataBusiness, int mintIdShop, bool blnIsGroupOfShops)
        {
            List<int> oShops = new List<int>();

            if (datesSaved != null && datesSaved.Count > 0)
            {
                #region SHOPS TO USE
                // When the downloader carries unit settings, they override the mintIdShop
                // argument: the local id is used when isLocalOrGroup is "1", otherwise the group
                // id. Convert.ToInt32 throws if the chosen id is not numeric.
                UnitDownloadInfoXml oInfoConfigUnit = (downloader.Unit != null ? downloader.Unit : null);
                if (oInfoConfigUnit != null)
                {
                    string idShop = oInfoConfigUnit.isLocalOrGroup == "1" ? oInfoConfigUnit.localId : oInfoConfigUnit.groupId;
                    mintIdShop = Convert.ToInt32(idShop);
                }
                #endregion

                // For a group, every shop row returned for the group id is checked; an empty group
                // leaves oShops empty and nothing is validated.
                if (blnIsGroupOfShops)
                {
                    // Each returned row supplies its shop id from the IdTienda column through
                    // Convert.ToInt32. If the same shop id appears in two rows, it is added twice,
                    // so that shop's warnings are added twice.
                    DataRow[] groupShops = mdataBusiness.GetShopsGroup(mintIdShop);

                    if (groupShops.Length > 0)
                    {
                        for (int intShop = 0; intShop < groupShops.Length; intShop++)
                        {
                            oShops.Add(Convert.ToInt32(groupShops[intShop]["IdTienda"]));
                        }
                    }
                }
                else
                {
                    // A single shop is checked under whichever id is current at this point, which
                    // is the unit-derived id when the downloader carries unit settings.
                    oShops.Add(mintIdShop);
                }

                foreach (int intIdShop in oShops)
                {
                    // Shops are processed one after another, and each shop's variables, units and
                    // name are read again from the business layer on every pass.
                    DataRow[] oVariablesParams = mdataBusiness.GetVariablesShop(intIdShop);

                    // Shops without configured variables are skipped entirely, so they never
                    // produce warnings.
                    if (oVariablesParams != null && oVariablesParams.Length > 0)
                    {
                        // The shop name does two jobs: it names the shop's folder under
                        // config.FilesDirectory and it labels every warning added for the shop.
                        string strShopName = mdataBusiness.GetShopName(intIdShop);
                        // Unit ids are kept as strings because they are compared by string
                        // equality with the unit keys of each saved day's inner dictionary.
                        List<string> oUnitsIds = new List<string>();

                        // Only unit ids belonging to this shop are collected, so a day is checked
                        // for this shop only if one of its own units was downloaded that day.
                        DataRow[] shopUnits = mdataBusiness.GetUnitsShop(intIdShop);
                        if (shopUnits.Length > 0)
                        {
                            for (int intUnits = 0; intUnits < shopUnits.Length; intUnits++)
                            {
                                DataRow dr = shopUnits[intUnits];
                                // The IdEquipo column is turned into text with ToString. For a
                                // database null this gives an empty string, which matches only a
                                // saved unit key that is also empty.
                                oUnitsIds.Add(dr["IdEquipo"].ToString());
                            }
                        }

                        foreach (DataRow variableParam in oVariablesParams)
                        {
                            #region GETTING VARIABLES CONFIGURATIONS
                            string variableName = "";
                            // DBNull.Value.ToString() returns an empty string, so a database null
                            // is handled like a missing name. In that case variableName stays ""
                            // and any warning is built with an empty variable name.
                            if (variableParam["Nombre"] != null && !string.IsNullOrEmpty(variableParam["Nombre"].ToString()))
                            {
                                variableName = variableParam["Nombre"].ToString();
                            }

                            // An empty Maximum or Minimum field becomes 0, which later means that
                            // limit is not checked.
                            double varMaximum = 0;
                            if (variableParam["Maximum"] != null && !string.IsNullOrEmpty(variableParam["Maximum"].ToString()))
                            {
                                // The value is unboxed straight to Double, so the column must hold
                                // a double. A value stored as another numeric type, such as
                                // decimal, throws InvalidCastException here and stops the whole
                                // validation.
                                varMaximum = (Double)variableParam["Maximum"];
                            }

                            double varMinimum = 0;
                            if (variableParam["Minimum"] != null && !string.IsNullOrEmpty(variableParam["Minimum"].ToString()))
                            {
                                varMinimum = (Double)variableParam["Minimum"];
                            }

                            bool varZeroAdviseL = false;
                            if (variableParam["ZeroAdviseL"] != null && !string.IsNullOrEmpty(variableParam["ZeroAdviseL"].ToString()))
                            {
                                // Each ZeroAdvise flag is unboxed as Boolean in the same way, and
                                // a database null leaves it false. By the weekday test further
                                // down, the suffixes L, M, X, J, V, S and D stand for Monday
                                // through Sunday.
                                varZeroAdviseL = (Boolean)variableParam["ZeroAdviseL"];
                            }

                            bool varZeroAdviseM = false;
                            if (variableParam["ZeroAdviseM"] != null && !string.IsNullOrEmpty(variableParam["ZeroAdviseM"].ToString()))
                            {
                                varZeroAdviseM = (Boolean)variableParam["ZeroAdviseM"];
                            }

                            bool varZeroAdviseX = false;
                            if (variableParam["ZeroAdviseX"] != null && !string.IsNullOrEmpty(variableParam["ZeroAdviseX"].ToString()))
                            {
                                varZeroAdviseX = (Boolean)variableParam["ZeroAdviseX"];
                            }

                            bool varZeroAdviseJ = false;
                            if (variableParam["ZeroAdviseJ"] != null && !string.IsNullOrEmpty(variableParam["ZeroAdviseJ"].ToString()))
                            {
                                varZeroAdviseJ = (Boolean)variableParam["ZeroAdviseJ"];
                            }

                            bool varZeroAdviseV = false;
                            if (variableParam["ZeroAdviseV"] != null && !string.IsNullOrEmpty(variableParam["ZeroAdviseV"].ToString()))
                            {
                                varZeroAdviseV = (Boolean)variableParam["ZeroAdviseV"];
                            }

                            bool varZeroAdviseS = false;
                            if (variableParam["ZeroAdviseS"] != null && !string.IsNullOrEmpty(variableParam["ZeroAdviseS"].ToString()))
                            {
                                varZeroAdviseS = (Boolean)variableParam["ZeroAdviseS"];
                            }

                            bool varZeroAdviseD = false;
                            if (variableParam["ZeroAdviseD"] != null && !string.IsNullOrEmpty(variableParam["ZeroAdviseD"].ToString()))
                            {
                                varZeroAdviseD = (Boolean)variableParam["ZeroAdviseD"];
                            }
                            #endregion
                            #region DEFAULT CONFIGURATIONS
                            // Global defaults are used only when the variable has no rule at all:
                            // both limits 0 and every weekday flag off. Setting a single rule on
                            // the variable makes the remaining defaults unused as well.
                            if (varMaximum == 0 && varMinimum == 0 && varZeroAdviseL == false && varZeroAdviseM == false && varZeroAdviseX == false && varZeroAdviseJ == false && varZeroAdviseV == false && varZeroAdviseS == false && varZeroAdviseD == false)
                            {
                                // The global defaults are copied as a complete set, so the
                                // variable gets the global maximum, the global minimum and all
                                // seven weekday flags together.
                                varMaximum = config.maximum;
                                varMinimum = config.minimum;
                                varZeroAdviseL = config.ZeroAdviseL;
                                varZeroAdviseM = config.ZeroAdviseM;
                                varZeroAdviseX = config.ZeroAdviseX;
                                varZeroAdviseJ = config.ZeroAdviseJ;
                                varZeroAdviseV = config.ZeroAdviseV;
                                varZeroAdviseS = config.ZeroAdviseS;
                                varZeroAdviseD = config.ZeroAdviseD;
                            }
                            #endregion

                            #region RECOVER COUNTERS
                            // A variable that still has no rule after the defaults are applied is
                            // not checked, so its counter files are never loaded.
                            if (varMaximum > 0 || varMinimum > 0 || varZeroAdviseL || varZeroAdviseM || varZeroAdviseX || varZeroAdviseJ || varZeroAdviseV || varZeroAdviseS || varZeroAdviseD)
                            {
                                // A day counts only if the saved units for that date include at
                                // least one unit of this shop; the nested loops stop at the first
                                // match.
                                foreach (DateTime dateSaved in datesSaved.Keys)
                                {
                                    // Becomes true when any of the shop's unit ids also appears as
                                    // a unit key in this day's saved entry. Null unit ids are
                                    // skipped during the search.
                                    bool esValidoCountersPath = false;
                                    foreach (string unitId in oUnitsIds)
                                    {
                                        if (unitId != null)
                                        {
                                            foreach (string idUnit in datesSaved[dateSaved].Keys)
                                            {
                                                if (unitId == idUnit)
                                                {
                                                    esValidoCountersPath = true;
                                                    break;
                                                }
                                            }
                                            if (esValidoCountersPath)
                                            {
                                                break;
                                            }
                                        }
                                    }

                                    if (esValidoCountersPath)
                                    {
                                        // The variable's counter list is fetched again for every
                                        // matching day. Judging by its use below, each entry pairs
                                        // a unit id with an int array of eight channel codes.
                                        ArrayList countersVariable = mdataBusiness.GetCountersVariable((int)variableParam["IdVariable"]);

                                        // The counter files of a variable with a non-negative id
                                        // are looked for under FilesDirectory in a folder named
                                        // after the shop.
                                        string strShopPath = System.IO.Path.Combine(config.FilesDirectory, strShopName);

                                        #region FILE COUNTERS OR EXTERNAL COUNTERS

                                        // GetCounterFiles sets this to the position of an external
                                        // counter in the returned list, or leaves it at -1 when
                                        // there is none.
                                        int intIndxImported = -1;

                                        // The same date is passed as start and end, so only that
                                        // single day's data is loaded.
                                        ArrayList countersFiles = GetCounterFiles(mdataBusiness, strShopPath, countersVariable, (int)variableParam["IdVariable"], dateSaved, dateSaved, ref intIndxImported);

                                        #endregion

                                        // A day with no loaded counters produces no warning at
                                        // all, not even a zero warning. This also covers
                                        // GetCounterFiles failing part-way and returning an empty
                                        // list.
                                        if (countersFiles != null && countersFiles.Count > 0)
                                        {
                                            // Both totals are long and accumulate over every
                                            // record of every counter file of the variable for the
                                            // day.
                                            long lgTotalIn = 0;
                                            long lgTotalOut = 0;

                                            #region COUNTERS
                                            foreach (DictionaryEntry file in countersFiles)
                                            {
                                                #region INPUT & OUTPUT CONFIGURATION

                                                // All flags are reset for each file, so a file whose
                                                // name matches no counter of the variable adds
                                                // nothing to the totals.
                                                bool blnPeco1In = false, blnPeco2In = false, blnPeco3In = false, blnPeco4In = false, blnPeco5In = false, blnPeco6In = false, blnPeco7In = false, blnPeco8In = false;
                                                bool blnPeco1Out = false, blnPeco2Out = false, blnPeco3Out = false, blnPeco4Out = false, blnPeco5Out = false, blnPeco6Out = false, blnPeco7Out = false, blnPeco8Out = false;

                                                // To find a file's channel codes, each counter of
                                                // the variable is looked up again and its name is
                                                // compared with the file key. The first match wins,
                                                // so if two units share a name, both of their files
                                                // use the first unit's codes.
                                                foreach (DictionaryEntry countersVariableParam in countersVariable)
                                                {
                                                    // A unit that can no longer be found is skipped. If
                                                    // no unit matches the file, all flags stay false and
                                                    // the file adds nothing.
                                                    DataRow counterVariableParam = mdataBusiness.GetUnit(Convert.ToInt32(countersVariableParam.Key));
                                                    if (counterVariableParam == null)
                                                    {
                                                        continue;
                                                    }
                                                    string strCounterVariableName = counterVariableParam["Nombre"].ToString();

                                                    // The file entry is keyed by the counter name, so
                                                    // the unit name looked up here must match the key
                                                    // built in GetCounterFiles.
                                                    if (file.Key != null && file.Key.ToString() == strCounterVariableName)
                                                    {
                                                        // Each of the eight array slots sets whether that
                                                        // channel is summed: 1 counts the input only, 2 the
                                                        // output only, and 3 both. For example {3,1,0,...}
                                                        // adds peco1in, peco1out and peco2in.
                                                        blnPeco1In = ((int[])countersVariableParam.Value)[0] == 1 || ((int[])countersVariableParam.Value)[0] == 3 ? true : false;
                                                        blnPeco2In = ((int[])countersVariableParam.Value)[1] == 1 || ((int[])countersVariableParam.Value)[1] == 3 ? true : false;
                                                        blnPeco3In = ((int[])countersVariableParam.Value)[2] == 1 || ((int[])countersVariableParam.Value)[2] == 3 ? true : false;
                                                        blnPeco4In = ((int[])countersVariableParam.Value)[3] == 1 || ((int[])countersVariableParam.Value)[3] == 3 ? true : false;
                                                        blnPeco5In = ((int[])countersVariableParam.Value)[4] == 1 || ((int[])countersVariableParam.Value)[4] == 3 ? true : false;
                                                        blnPeco6In = ((int[])countersVariableParam.Value)[5] == 1 || ((int[])countersVariableParam.Value)[5] == 3 ? true : false;
                                                        blnPeco7In = ((int[])countersVariableParam.Value)[6] == 1 || ((int[])countersVariableParam.Value)[6] == 3 ? true : false;
                                                        blnPeco8In = ((int[])countersVariableParam.Value)[7] == 1 || ((int[])countersVariableParam.Value)[7] == 3 ? true : false;

                                                        blnPeco1Out = ((int[])countersVariableParam.Value)[0] == 2 || ((int[])countersVariableParam.Value)[0] == 3 ? true : false;
                                                        blnPeco2Out = ((int[])countersVariableParam.Value)[1] == 2 || ((int[])countersVariableParam.Value)[1] == 3 ? true : false;
                                                        blnPeco3Out = ((int[])countersVariableParam.Value)[2] == 2 || ((int[])countersVariableParam.Value)[2] == 3 ? true : false;
                                                        blnPeco4Out = ((int[])countersVariableParam.Value)[3] == 2 || ((int[])countersVariableParam.Value)[3] == 3 ? true : false;
                                                        blnPeco5Out = ((int[])countersVariableParam.Value)[4] == 2 || ((int[])countersVariableParam.Value)[4] == 3 ? true : false;
                                                        blnPeco6Out = ((int[])countersVariableParam.Value)[5] == 2 || ((int[])countersVariableParam.Value)[5] == 3 ? true : false;
                                                        blnPeco7Out = ((int[])countersVariableParam.Value)[6] == 2 || ((int[])countersVariableParam.Value)[6] == 3 ? true : false;
                                                        blnPeco8Out = ((int[])countersVariableParam.Value)[7] == 2 || ((int[])countersVariableParam.Value)[7] == 3 ? true : false;

                                                        break;
                                                    }
                                                }
                                                #endregion
                                                // Every record in the loaded series is added to the
                                                // totals, and each enabled channel contributes its
                                                // own in or out value.
                                                foreach (PGDataFle data in ((PGSeries)file.Value).pgDataFile)
                                                {
                                                    #region INPUT COUNTER
                                                    if (blnPeco1In)
                                                    {
                                                        lgTotalIn += data.peco1in;
                                                    }
                                                    if (blnPeco2In)
                                                    {
                                                        lgTotalIn += data.peco2in;
                                                    }
                                                    if (blnPeco3In)
                                                    {
                                                        lgTotalIn += data.peco3in;
                                                    }
                                                    if (blnPeco4In)
                                                    {
                                                        lgTotalIn += data.peco4in;
                                                    }
                                                    if (blnPeco5In)
                                                    {
                                                        lgTotalIn += data.peco5in;
                                                    }
                                                    if (blnPeco6In)
                                                    {
                                                        lgTotalIn += data.peco6in;
                                                    }
                                                    if (blnPeco7In)
                                                    {
                                                        lgTotalIn += data.peco7in;
                                                    }
                                                    if (blnPeco8In)
                                                    {
                                                        lgTotalIn += data.peco8in;
                                                    }
                                                    #endregion
                                                    #region OUTPUT COUNTER
                                                    if (blnPeco1Out)
                                                    {
                                                        lgTotalOut += data.peco1out;
                                                    }
                                                    if (blnPeco2Out)
                                                    {
                                                        lgTotalOut += data.peco2out;
                                                    }
                                                    if (blnPeco3Out)
                                                    {
                                                        lgTotalOut += data.peco3out;
                                                    }
                                                    if (blnPeco4Out)
                                                    {
                                                        lgTotalOut += data.peco4out;
                                                    }
                                                    if (blnPeco5Out)
                                                    {
                                                        lgTotalOut += data.peco5out;
                                                    }
                                                    if (blnPeco6Out)
                                                    {
                                                        lgTotalOut += data.peco6out;
                                                    }
                                                    if (blnPeco7Out)
                                                    {
                                                        lgTotalOut += data.peco7out;
                                                    }
                                                    if (blnPeco8Out)
                                                    {
                                                        lgTotalOut += data.peco8out;
                                                    }
                                                    #endregion
                                                }
                                            }

                                            // Input and output totals are compared as one sum. For
                                            // example, 120 in plus 80 out gives 200, which
                                            // breaches a maximum of 150. A limit of 0 is not
                                            // checked.
                                            if (lgTotalIn + lgTotalOut > 0)
                                            {
                                                // The maximum is checked only when it is positive.
                                                // The long total is compared with the double limit
                                                // after it is widened to double.
                                                if (varMaximum > 0 && (lgTotalIn + lgTotalOut) > varMaximum)
                                                {
                                                    downloader.AddValidateWarning(downloader.GetTranslation("WARNING_MAX_COUNTER", variableName, varMaximum, dateSaved.ToShortDateString(), lgTotalIn + lgTotalOut, varMaximum), strShopName);
                                                }
                                                // The minimum is checked only when the total is
                                                // positive. For example, a minimum of 50 with a
                                                // total of 0 raises no minimum warning; that day can
                                                // only get a zero warning, and only if its weekday
                                                // flag is set.
                                                if (varMinimum > 0 && (lgTotalIn + lgTotalOut) < varMinimum)
                                                {
                                                    downloader.AddValidateWarning(downloader.GetTranslation("WARNING_MIN_COUNTER", variableName, varMinimum, dateSaved.ToShortDateString(), lgTotalIn + lgTotalOut, varMinimum), strShopName);
                                                }
                                            }
                                            else if (lgTotalIn + lgTotalOut <= 0)
                                            {
                                                if (varZeroAdviseL || varZeroAdviseM || varZeroAdviseX || varZeroAdviseJ || varZeroAdviseV || varZeroAdviseS || varZeroAdviseD)
                                                {
                                                    // Reading the weekday through the current culture's
                                                    // calendar means the result depends on the machine's
                                                    // culture settings.
                                                    DayOfWeek dayOfWeek = System.Globalization.CultureInfo.CurrentCulture.Calendar.GetDayOfWeek(dateSaved);
                                                    // Only the flag for the day's own weekday counts.
                                                    // For example, a Sunday with a total of 0 is
                                                    // reported only when varZeroAdviseD is set, even if
                                                    // every other weekday flag is on.
                                                    if ((dayOfWeek == DayOfWeek.Monday && varZeroAdviseL != false) ||
                                                        (dayOfWeek == DayOfWeek.Tuesday && varZeroAdviseM != false) ||
                                                        (dayOfWeek == DayOfWeek.Wednesday && varZeroAdviseX != false) ||
                                                        (dayOfWeek == DayOfWeek.Thursday && varZeroAdviseJ != false) ||
                                                        (dayOfWeek == DayOfWeek.Friday && varZeroAdviseV != false) ||
                                                        (dayOfWeek == DayOfWeek.Saturday && varZeroAdviseS != false) ||
                                                        (dayOfWeek == DayOfWeek.Sunday && varZeroAdviseD != false)
                                                        )
                                                    {
                                                        string strDay = "";
                                                        // The weekday label is translated separately so that
                                                        // it can be passed into the zero-counter warning
                                                        // text along with the variable name and the date.
                                                        switch (dayOfWeek)
                                                        {
                                                            case DayOfWeek.Monday:
                                                                strDay = downloader.GetTranslation("LBL_MONDAY");
                                                                break;
                                                            case DayOfWeek.Tuesday:
                                                                strDay = downloader.GetTranslation("LBL_TUESDAY");
                                                                break;
                                                            case DayOfWeek.Wednesday:
                                                                strDay = downloader.GetTranslation("LBL_WEDNESDAY");
                                                                break;
                                                            case DayOfWeek.Thursday:
                                                                strDay = downloader.GetTranslation("LBL_THURSDAY");
                                                                break;
                                                            case DayOfWeek.Friday:
                                                                strDay = downloader.GetTranslation("LBL_FRIDAY");
                                                                break;
                                                            case DayOfWeek.Saturday:
                                                                strDay = downloader.GetTranslation("LBL_SATURDAY");
                                                                break;
                                                            case DayOfWeek.Sunday:
                                                                strDay = downloader.GetTranslation("LBL_SUNDAY");
                                                                break;
                                                            default:
                                                                break;
                                                        }
                                                        // This warning gets the variable name, the short
                                                        // date and the translated weekday. The maximum and
                                                        // minimum warnings instead get the limit, the date,
                                                        // the total and the limit again.
                                                        downloader.AddValidateWarning(downloader.GetTranslation("WARNING_ZERO_COUNTER", variableName, dateSaved.ToShortDateString(), strDay), strShopName);
                                                    }
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds one (counter name, loaded series) entry per counter unit of the variable. Units
        /// that cannot be found are skipped, and any exception silently returns whatever was built
        /// so far.
        /// </summary>
        public static ArrayList GetCounterFiles(
            PeCoGraphDataBusiness mdataBusiness,
            string strShopPath, ArrayList arrlCountersVariable, int intIdVariable, DateTime dtFrom, DateTime dtTo, ref int indxImported)
        {
            // Each entry added to this list is a DictionaryEntry that pairs the counter's name
            // with its loaded PGSeries. A null or empty counter list returns an empty list.
            ArrayList counterFiles = new ArrayList();
            try
            {
                #region COUNTERS
                if (arrlCountersVariable != null && arrlCountersVariable.Count > 0)
                {
                    foreach (DictionaryEntry de in arrlCountersVariable)
                    {
                        // De.Key is treated as a unit id and converted with Convert.ToInt32, which
                        // throws for a non-numeric key. The catch below then ends the loop and
                        // keeps only the entries built so far.
                        DataRow counterParam = mdataBusiness.GetUnit(Convert.ToInt32(de.Key));

                        if (counterParam != null)
                        {
                            string strCounterName = counterParam["Nombre"].ToString();

                            string strCountersPath = "";

                            #region EXTERNAL COUNTERS
                            // A unit whose name contains "ExternalUnit" reads its file name from
                            // the variable rather than from the unit name. Its index is returned
                            // through indxImported.
                            if (strCounterName.IndexOf("ExternalUnit") >= 0)
                            {
                                string strFileName = mdataBusiness.GetNameExternalCountVariable(intIdVariable);
                                strCountersPath = System.IO.Path.Combine(strShopPath, strFileName);

                                // The index is read before the entry is added below, so it equals
                                // that entry's position. For example, with two entries already in
                                // the list, it becomes 2. If several external counters appear, the
                                // last one wins.
                                indxImported = counterFiles.Count;
                            }
                            #endregion
                            #region FILE COUNTERS
                            else if (intIdVariable >= 0)
                            {
                                // A non-negative variable id joins the counter's own name to the
                                // shop folder the caller passed in.
                                strCountersPath = System.IO.Path.Combine(strShopPath, strCounterName);
                            }
                            else
                            {
                                // For negative ids, the path comes instead from the counter's own
                                // shop and freshly loaded settings, so strShopPath is ignored.
                                int intIdShop = Convert.ToInt32(counterParam["IdTienda"]);
                                string strShopName = mdataBusiness.GetShopName(intIdShop);
                                // The settings are created and loaded from scratch for every such
                                // counter, so a single call may load them several times.
                                Configurations.General config = new Configurations.General();
                                config.Load();
                                strCountersPath = System.IO.Path.Combine(config.FilesDirectory, strShopName);
                                strCountersPath = System.IO.Path.Combine(strCountersPath, strCounterName);
                            }
                            #endregion

                            PGSeries pgser = new PGSeries();
                            // The series loads data between dtFrom and dtTo. ValidateData passes
                            // the same date for both, so only that one day is loaded.
                            pgser.LoadFiles(strCountersPath, dtFrom, dtTo);

                            // The key is the unit's name, which ValidateData compares with the
                            // unit names it looks up again, in order to pick the channel codes for
                            // this series.
                            DictionaryEntry tblFile = new DictionaryEntry(strCounterName, pgser);
                            counterFiles.Add(tblFile);
                        }
                    }
                }
                #endregion
            }
            catch
            {
            }

            // The list is returned even after an exception, so the caller cannot tell a failed
            // load from a counter that has no data.
            return counterFiles;
        }
    }
}
