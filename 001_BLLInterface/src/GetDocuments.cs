/*
 * Loads document categories and document files for a chosen phone interface version and maps each
 * result row into flat string objects. Both public methods pick a BasePhoneInterface
 * implementation from the edition name through PhoneInterfaceManger, run its query, then copy each
 * needed column, using a name resolved through ColumnNameLookup and trimming every value. Neither
 * method lets an exception escape, because any failure returns an empty list instead. The class
 * keeps no fields, so calls share no state and need no particular order.
 */
using DBUtility.PhoneInterface;
using System;
using System.Collections.Generic;
using System.Data;

namespace BLL.Interface
{
    /// <summary>
    /// 业务逻辑类Documents 的摘要说明。
    /// </summary> 
    public class GetDocuments
    {
        /// <summary>
        /// Maps each row of the version-specific GetDocumentsClass result into a DocumentClass.
        /// ParID and LoginID are passed through to the query unchanged.
        /// </summary>
        public List<DocumentClass> GetDocumentsClass(string DbName, string EditionName, string ParID, string LoginID)
        {
            try
            {
                // The edition name decides which implementation runs the query, and any exception
                // raised while choosing it falls into the catch below.
                BasePhoneInterface basePhoneInterface = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
                DataTable dataTable = null;
                dataTable = basePhoneInterface.GetDocumentsClass(DbName, ParID, LoginID);
                List<DocumentClass> list = new List<DocumentClass>();
                // The null-conditional chain makes this comparison false for a null table or null
                // Rows, so no rows are mapped and the list stays empty.
                if (dataTable?.Rows?.Count > 0)
                {
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        // Each cell goes through ToString and Trim, so a DBNull cell becomes an
                        // empty string rather than null.
                        list.Add(new DocumentClass
                        {
                            TypeID = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7595)].ToString().Trim(),
                            ParID = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(2991)].ToString().Trim(),
                            Sonnum = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(3002)].ToString().Trim(),
                            UserCode = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(6485)].ToString().Trim(),
                            FullName = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(1103)].ToString().Trim(),
                            Comment = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(3278)].ToString().Trim()
                        });
                    }
                }
                // The table is disposed once its rows are copied, because the resulting objects
                // hold only strings.
                dataTable.Dispose();
                return list;
            }
            catch (Exception)
            {
                // Every exception, including a column name that is not in the table, ends here as
                // an empty list, so callers cannot tell an error apart from a query with no rows.
                return new List<DocumentClass>();
            }
        }
        /// <summary>
        /// Loads the documents for ClassID and passes Condition and CountNub untouched to the
        /// version's GetDocuments query. Each returned row becomes one Documents object.
        /// </summary>
        public List<Documents> GetDocumentsList(string DbName, string EditionName, string ClassID, string Condition, string CountNub)
        {
            try
            {
                // The list is created before the query runs, so a null or empty table still
                // returns an empty list.
                List<Documents> list = new List<Documents>();
                BasePhoneInterface basePhoneInterface = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
                DataTable dataTable = null;
                dataTable = basePhoneInterface.GetDocuments(DbName, ClassID, Condition, CountNub);
                if (dataTable?.Rows?.Count > 0)
                {
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        string fileUrl;
                        // The candidate URL is built from a looked-up string and the trimmed file
                        // ID cell. The helper check on that combined value decides whether the URL
                        // is kept or left empty.
                        if (!HashConstantsCrest.ca96752d52865f9dbc62d134b17190416(Sentinel62.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder47.c63760e09d9ea6d335dfb83afdfdd580d(SingletonHolder53.ca96752d52865f9dbc62d134b17190416())), SingletonHolder80.ca96752d52865f9dbc62d134b17190416(ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7608), dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7653)].ToString().Trim())))
                        {
                            fileUrl = string.Empty;
                        }
                        else
                        {
                            // The same combination is computed again here instead of reusing the
                            // value from the check above.
                            fileUrl = SingletonHolder80.ca96752d52865f9dbc62d134b17190416(ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7608), dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7653)].ToString().Trim());
                        }
                        // FileID reads the same column that fed the URL, so FileUrl and FileID
                        // come from the same cell of the row.
                        list.Add(new Documents
                        {
                            FileID = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7653)].ToString().Trim(),
                            FileName = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(5914)].ToString().Trim(),
                            FileUrl = fileUrl,
                            ClassID = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7666)].ToString().Trim(),
                            ClassName = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7681)].ToString().Trim(),
                            LoginID = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7700)].ToString().Trim(),
                            FileType = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7715)].ToString().Trim(),
                            FileSize = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7732)].ToString().Trim(),
                            LoginName = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7749)].ToString().Trim(),
                            UploadDate = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7768)].ToString().Trim(),
                            ModifyDate = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(7789)].ToString().Trim(),
                            Comment = dataRow[ColumnNameLookup.c8011d9e4618abc1f0a0157b0048a1ca1(3278)].ToString().Trim()
                        });
                    }
                }
                return list;
            }
            catch (Exception)
            {
                // Any failure, whether in version selection, the query or a column lookup, returns
                // an empty list in place of a partly filled one.
                return new List<Documents>();
            }
        }
        /// <summary>
        /// Flat object for one category row. Each member is the trimmed string form of its column,
        /// and no value is parsed or validated.
        /// </summary>
        public class DocumentClass
        {
            public string TypeID
            {
                get;
                set;
            }
            public string ParID
            {
                get;
                set;
            }
            public string Sonnum
            {
                get;
                set;
            }
            public string UserCode
            {
                get;
                set;
            }
            public string FullName
            {
                get;
                set;
            }
            public string Comment
            {
                get;
                set;
            }
        }
        /// <summary>
        /// Flat object for one document row. Sizes and dates stay as trimmed strings in whatever
        /// form the query returns them, and FileUrl is empty whenever the check in GetDocumentsList
        /// fails.
        /// </summary>
        public class Documents
        {
            public string FileID
            {
                get;
                set;
            }
            public string FileName
            {
                get;
                set;
            }
            public string FileUrl
            {
                get;
                set;
            }
            public string FileType
            {
                get;
                set;
            }
            public string FileSize
            {
                get;
                set;
            }
            public string ClassID
            {
                get;
                set;
            }
            public string ClassName
            {
                get;
                set;
            }
            public string LoginID
            {
                get;
                set;
            }
            public string LoginName
            {
                get;
                set;
            }
            public string UploadDate
            {
                get;
                set;
            }
            public string ModifyDate
            {
                get;
                set;
            }
            public string Comment
            {
                get;
                set;
            }
        }
    }
}
