using System;
using System.Collections.Generic;
using Journals.Properties;

namespace Journals
{
    /// <summary>
    /// Shared lookup tables for journal grid columns, entity detail rows and toolbar shortcut keys.
    /// </summary>
    class GLOBAL_MAPS
    {

        //*************MAPS************************//

        //Column Types
        //Converter Maps where the Excel String type is mapped to the corresponding C# 
        //type for the same. AS OF NOW Many of these datatypes are not supported but we 
        //want to support these in near future thats why these are added here

        //Please Refer the XLDataType Enumeration to get the values of the keys

        internal static readonly Dictionary<int, Type> ColumnTypesMap = 
                new Dictionary<int, Type>
                { 
                    {3, typeof(string)},
                    {11, typeof(DateTime)},
                    {1, typeof(int)}
                };

        //Converter Maps where the Column KeyName in the XML is mapped to the corresponding nls header
        internal static readonly Dictionary<string, string> ColumnHeadersMap =
            new Dictionary<string, string>
            {
                {"SrNo" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_SR_NO},
                {  "label" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_LABEL},
                {  "status" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_STATUS},
                {  "type" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_TYPE},
                {  "balanceType" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_BALANCE_TYPE},
                {  "group" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_GROUP},
                {  "desc" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_DESCRIPTION},
                {  "short_description" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_SHORT_DESCRIPTION},
                {  "createdBy" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_CREATED_BY},
                {  "createdOn" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_DATE_CREATED},
                {  "approvedBy" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_APPROVED_BY},
                {  "approvedOn" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_DATE_APPROVED},
                {  "postBy" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_POSTED_BY},
                {  "postOn" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_DATE_POSTED},
                {  "secClass" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_SECURITY_CLASS},
                {  "entity" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_ENTITY},
                {  "parent" ,Resources.STR_JOURNAL_MANAGE_COLUMNS_PARENT},
                {"submittedBy", Resources.STR_SUBMITTEDBY},
                {"submittedOn", Resources.STR_DATESUBMITTED}
            };
        
        //Converter Maps where the Column KeyName in the XML is mapped to the corresponding nls header
        internal static readonly Dictionary<string, string> EntityDetails_RowFilters =
            new Dictionary<string, string>
            {
                {  "baseDetails" ,Resources.STR_JOURNAL_ENTITY_DETAILS_ROWS_BASE_DETAILS},
                {  "lineItemDetails" ,Resources.STR_JOURNAL_ENTITY_DETAILS_ROWS_LINE_ITEM_DETAILS},
                {  "journals" ,Resources.STR_JOURNAL_ENTITY_DETAILS_ROWS_JOURNALS},
                {  "destTXN" ,Resources.STR_JOURNAL_ENTITY_DETAILS_ROWS_DESTINATION_TRANSACTIONS},
                {  "srcTXN" ,Resources.STR_JOURNAL_ENTITY_DETAILS_ROWS_SOURCE_TRANSACTIONS}
            };

        //ACCELERATORS MAPS

        //ACCELERATORS MAP FOR MANAGE JOURNALS SHOWN BELOW
        internal static readonly Dictionary<string, string> AcceleratorMapForManageJournals =
            new Dictionary<string, string>
            {
               {"btnEdit", "E"},
               {"btnDelete", "D"},
               {"btnSubmit", "B"},
               {"btnUnsubmit", "U"},
               {"btnApprove", "A"},
               {"btnReject", "J"},
               {"btnPost", "P"},
               {"btnUnpost", "N"},
               {"tbbShowHideFilter", "F"},
               {"tsbRefresh", "R"},
               {"btnResetFilter", "T"},
               {"btnSaveFilter", "S"},
               {"btnClearFilter", "L"},
               {"tsbApplyFilters", "Y"},
               {"tsbEntitySearch", "H"}
            };

        //ACCELERATORS MAP FOR CREATE JOURNALS SHOWN BELOW
        internal static readonly Dictionary<string, string> AcceleratorMapForCreateJournal =
            new Dictionary<string, string>
            {
               {"btnResetFilter", "T"},
               {"tsbApplyFilters", "Y"},
               {"tsbEntitySearch", "H"}
            };

        //ACCELERATORS MAP FOR ENTITY DETAILS SHOWN BELOW
        internal static readonly Dictionary<string, string> AcceleratorMapForEntityDetails =
            new Dictionary<string, string>
            {
               {"tsbExportToExcel", "E"}
            };
    }
}
