/*
 * Data access for assets and asset types. A location-scoped search builds two scratch tables: it
 * copies the chosen location and all its descendants into searchlocations with a readable path,
 * then fills searchResults with matching assets in path order, which GetPage reads back in pages.
 * The other methods look up, add, edit and delete asset rows, and most lookups return null or
 * false unless exactly one row is found.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace com.ralletro.sw.elmelin.data {
    public class AssetData : ApplicationData
    {

        public AssetData()
        {
            CheckTableExists("asset");
            CheckTableExists("assettype");
        }

        public void NewAssetSearch(long assetTypeId, long locationId, out int numResults)
        {
            // numResults is the count ExecuteNonQuery returns for the insert into searchResults.
            // The search must run before GetPage, which reads those rows.
            numResults = PerformSearch(assetTypeId, locationId);
        }

        public IDataReader GetPage(int pageNumber, int pageSize)
        {
            // Pages are 1-based: pageNumber 3 with pageSize 10 gives firstRow 20 and lastrow 30,
            // selecting displayOrder 21 through 30.
            int firstRow = (pageNumber - 1) * pageSize;
            int lastrow = firstRow + pageSize;

            string sql = String.Format("SELECT * FROM searchresults where displayOrder > {0} AND displayOrder <= {1}", firstRow, lastrow);

            return ExecuteReader(sql);
        }

        private int PerformSearch(long assetTypeId, long locationId)
        {
            string sql = string.Empty;
            
            // Both tables are dropped and recreated first, so each search starts from empty tables
            // and discards the previous results.
            PrepareSearchTables();
            PopulateSearchLocations(locationId);

            sql = "INSERT INTO searchresults (asset_id, fulllocation, barcode, assetIdentifier, assetType) " +
            "SELECT a.id, l.fulllocation, a.barcode, a.assetIdentifier, t.aname " +
            "FROM asset AS a " +
            "INNER JOIN assettype AS t ON a.assettype_id = t.id " +
            "INNER JOIN searchlocations AS l ON a.location_id = l.location_id ";

            // An assetTypeId of 0 means no type filter, so assets of every type in the location
            // tree are returned.
            if (assetTypeId != 0)
                sql = sql + String.Format("WHERE a.assettype_id = {0} ", assetTypeId);

            // In SQLite an INTEGER PRIMARY KEY column given no value takes the next rowid. On the
            // fresh table, displayOrder therefore numbers rows from 1 in this fulllocation order,
            // which GetPage relies on.
            sql = sql + " ORDER BY l.fulllocation ";

            return ExecuteNonQuery(sql);
        }

        private void PopulateSearchLocations(long locationId)
        {
            // The root location is stored at level 0 with an empty path, so assets sitting
            // directly on it appear with an empty fulllocation.
            ExecuteNonQuery(String.Format("INSERT INTO searchlocations (location_id, fulllocation, insertLevel) VALUES ({0}, '{1}', {2})", locationId, String.Empty, 0));
            PopulateSearchLocationChildren(0);
        }

        /// <summary>
        /// Inserts every child of the rows stored at parentLevel in one statement, then recurses on
        /// the new level until a pass inserts nothing. Example: root 5 sits at level 0, its child
        /// Building A enters at level 1 as "Building A", and that child's Floor 2 enters at level 2
        /// as "Building A - Floor 2".
        /// </summary>
        private void PopulateSearchLocationChildren(int parentLevel)
        {
            int insertLevel = parentLevel + 1;

            StringBuilder query = new StringBuilder();
            query.AppendLine("INSERT INTO searchlocations (location_id, parentlocation_id, fulllocation, insertLevel)");
            query.Append("SELECT children.id, children.parentlocation_id, ");
            // Level-1 paths skip the prefix because the root's path is empty; with it they would
            // begin with " - ".
            if (parentLevel != 0)
                query.Append("parents.fulllocation || ' - ' || ");
            query.Append("children.name, ");
            query.AppendLine(insertLevel.ToString());
            query.AppendLine("FROM searchlocations parents");
            query.AppendLine("INNER JOIN location children ON parents.location_id = children.parentlocation_id");
            query.Append("WHERE parents.insertLevel = ");
            query.Append(parentLevel);


            int rowsChanged = ExecuteNonQuery(query.ToString());
            // Zero rows changed means the deepest level has been reached, which ends the
            // recursion.
            if (rowsChanged != 0)
                PopulateSearchLocationChildren(insertLevel);
        }


        private void PrepareSearchTables()
        {
            ExecuteNonQuery("DROP TABLE IF EXISTS 'searchlocations'");
            ExecuteNonQuery("CREATE TABLE 'searchlocations' (location_id BIGINT PRIMARY KEY, parentlocation_id BIGINT, fulllocation VARCHAR, insertLevel INT)");

            ExecuteNonQuery("DROP TABLE IF EXISTS 'searchResults'");
            ExecuteNonQuery("CREATE TABLE 'searchResults' (displayOrder INTEGER PRIMARY KEY, asset_id BIGINT, fulllocation VARCHAR, barcode VARCHAR, assetIdentifier VARCHAR, assetType VARCHAR)");
        }

        public System.Data.IDataReader GetAssetTypes()
        {
            return this.ExecuteReader("select * from assettype order by lower(aname)");
        }

        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote so a value such as it's stays inside its quoted SQL
            // literal; null passes through unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        public DataRow GetAsset(string barcode)
        {
            DataTable dt = ExecuteQuery(String.Format("select * from asset where barcode = '{0}' limit 1", EscapeSqlText(barcode)));
            // limit 1 caps the result, so a count of one means found and anything else returns
            // null.
            if (dt != null && dt.Rows.Count == 1)
                return dt.Rows[0];
            else
                return null;
        }
        public bool IsAssetAvailableToUser(string assetId)
        {
            // True only when the asset exists and its location row has available = 1; a missing
            // asset or location gives false.
            DataTable dt = ExecuteQuery(String.Format("select * from asset join location on asset.location_id= location.id where asset.id = '{0}' AND location.available = 1 limit 1", EscapeSqlText(assetId)));
            if (dt != null && dt.Rows.Count == 1)
                return true;
            else
                return false;
        }
        public bool DoesLocationExist(long LocationId)
        {
            DataTable dt = ExecuteQuery(String.Format("select id from location WHERE id= '{0}'", LocationId));
            if (dt != null && dt.Rows.Count == 1)
                return true;
            else
                return false;
        }
        public bool DoesAssetTypeExist(long assetTypeId)
        {
            DataTable dt = ExecuteQuery(String.Format("select id from assettype WHERE id= '{0}'", assetTypeId));
            if (dt != null && dt.Rows.Count == 1)
                return true;
            else
                return false;
        }

        public DataRow GetAssetbyId(long assetId)
        {
            DataTable dt = ExecuteQuery(String.Format("select * from asset where id = '{0}' limit 1", assetId));
            if (dt != null && dt.Rows.Count == 1)
                return dt.Rows[0];
            else
                return null;
        }

        public String GetAssetType(long assetTypeId)
        {
            return DataString(ExecuteScalar(String.Format("select aname from assettype where id = {0} limit 1", assetTypeId)));
        }
        public String GetAssetTypeDescription(long assetTypeId)
        {
            return DataString(ExecuteScalar(String.Format("select assettypedescription from assettype where id = {0} limit 1", assetTypeId)));
        }

        public DataRow GetAssetTypeRow(long assetTypeId)
        {
            DataTable dt = ExecuteQuery(String.Format("select * from assettype where id = {0} limit 1", assetTypeId));
            if (dt != null && dt.Rows.Count == 1)
                return dt.Rows[0];
            else
                return null;
        }

        public IDataReader GetAssetAttributes(long assetTypeID)
        {
            // The argument is compared with a.id, the asset's own id. Each attribute defined for
            // that asset's type yields one row. The left joins add the fixed-choice options, the
            // simple attribute type and any stored detail, and leave those columns null when
            // absent.
            return this.ExecuteReader(String.Format("select ad.id, ad.attributeName, ad.dtype, f.optionsString, s.attrType, d.id as detail_id, d.attributetext " +
												    "from asset a " +
												    "inner join assetattributedefinition ad  on a.assettype_id = ad.assettype_id " +
												    "left join fixedchoiceassetattributedef f on ad.id = f.id  " +
												    "left join simpleassetattributedefnition s on ad.id = s.id  " +
												    "left join assetattributedetail d on a.id = d.asset_id and ad.id = assetattributedefinition_id " +
												    "where a.id= {0} ", assetTypeID));
        }

        public long AddNew(string name, string assetStatus, string barcode, string assetIdentifier, 
                            long assetTypeId, long locationId, Guid uploadRef, int riskRating, string groupcode1, string groupcode2, 
                            long oldassetid)
        {
            // The id is computed as max(id)+1 before the insert rather than assigned by the
            // database.
            long newAssetId = GetNewAssetId();

            IDbCommand cmd = this.GetCommand("insert into asset (id, name, assetStatus, barcode, assetIdentifier, assettype_id, location_id, is_new, upload_ref, riskRating, groupCode1, groupCode2, oldassetid) " +
                                                         "values (@id, @name, @assetStatus, @barcode, @assetIdentifier, @assettype_id, @location_id, @is_new, @upload_ref, @riskRating, @groupcode1, @groupcode2, @oldassetid)");

            cmd.Parameters.Add(GetParameter("@id", newAssetId));
            cmd.Parameters.Add(GetParameter("@name", name));
            cmd.Parameters.Add(GetParameter("@assetStatus", assetStatus));
            cmd.Parameters.Add(GetParameter("@barcode", barcode));
            cmd.Parameters.Add(GetParameter("@assetIdentifier", assetIdentifier));
            cmd.Parameters.Add(GetParameter("@assettype_id", assetTypeId));
            cmd.Parameters.Add(GetParameter("@location_id", locationId));
            // is_new is always 1 for rows added here, and Edit leaves it unchanged.
            cmd.Parameters.Add(GetParameter("@is_new", 1));

            cmd.Parameters.Add(GetParameter("@riskRating", riskRating));
            cmd.Parameters.Add(GetParameter("@groupcode1", groupcode1));
            cmd.Parameters.Add(GetParameter("@groupcode2", groupcode2));
            cmd.Parameters.Add(GetParameter("@oldassetid", oldassetid));

            // The Guid is stored as its string form.
            cmd.Parameters.Add(GetParameter("@upload_ref", uploadRef.ToString()));
		    
		    ExecuteNonQuery(cmd);

            return newAssetId;
        }

        public void Edit(long assetId, string name, string assetStatus, string barcode, string assetIdentifier, long locationId, Guid uploadRef, int riskRating, string groupcode1, string groupcode2)
        {
            // Edit changes neither assettype_id nor is_new, and an id with no row updates nothing.
            IDbCommand cmd = this.GetCommand("update asset set " +
                                                    "name = @name, " +
													"assetStatus = @assetStatus, " +
													"barcode = @barcode, " +
													"assetIdentifier = @assetIdentifier, " +
													"location_id = @location_id, " +
                                                    "riskRating = @riskRating, " +
													"upload_ref = @upload_ref, " +
                                                    "groupcode1 = @groupcode1, " +
													"groupcode2 = @groupcode2 " +
													"where id = @id ");

            cmd.Parameters.Add(GetParameter("@id", assetId));
            cmd.Parameters.Add(GetParameter("@name", name));
            cmd.Parameters.Add(GetParameter("@assetStatus", assetStatus));
            cmd.Parameters.Add(GetParameter("@barcode", barcode));
            cmd.Parameters.Add(GetParameter("@assetIdentifier", assetIdentifier));
            cmd.Parameters.Add(GetParameter("@location_id", locationId));

            cmd.Parameters.Add(GetParameter("@riskRating", riskRating));
            cmd.Parameters.Add(GetParameter("@groupcode1", groupcode1));
            cmd.Parameters.Add(GetParameter("@groupcode2", groupcode2));

            cmd.Parameters.Add(GetParameter("@upload_ref", uploadRef.ToString()));

		    ExecuteNonQuery(cmd);
        }

        public void Delete(long assetId)
        {
            // Only the asset row is removed by this statement.
            IDbCommand cmd = this.GetCommand("delete FROM asset " +
													"where id = @id ");

            cmd.Parameters.Add(GetParameter("@id", assetId));

            ExecuteNonQuery(cmd);
        }

        public long GetNewAssetId()
        {
            try
            {
                // An empty table makes max(id) NULL. If that comes back as DBNull, the conversion
                // throws InvalidCastException and the first id becomes 1. Otherwise ids 1, 2 and 7
                // give 8.
                return Convert.ToInt64(ExecuteScalar("select max(id) from asset")) + 1;
            }
            catch (InvalidCastException)
            {
                return 1;
            }
        }
    }
}
