using System;
using System.Data;

namespace com.ralletro.sw.elmelin.data
{
    /// <summary>
    /// The client's locations. The available and toplevel columns, added when the database is
    /// processed, hold the part of the tree that a location user may open.
    /// </summary>
    public class LocationData : ApplicationData
    {
        public LocationData()
        {
            CheckTableExists("location");
        }

        /// <summary>
        /// Returns null when no location has this id.
        /// </summary>
        public DataRow GetLocation(long locationId)
        {
            IDbCommand cmd = GetCommand("select * from location where id = @id limit 1");
            cmd.Parameters.Add(GetParameter("@id", locationId));
            DataTable dt = ExecuteQuery(cmd);
            if (dt != null && dt.Rows.Count == 1)
                return dt.Rows[0];
            else
                return null;
        }

        /// <summary>
        /// The locations at the top of the tree; for a location user, the tops of the parts of the
        /// tree that the user may open.
        /// </summary>
        public IDataReader GetTopLevel()
        {
            if (SettingsData.Default().IsLocationUser)
                return ExecuteReader("select id, name from location where toplevel = 1 order by locationOrder, lower(name)");

            return ExecuteReader("select id, name from location where parentLocation_id is null order by locationOrder, lower(name)");
        }

        public IDataReader GetChildren(long parentId)
        {
            IDbCommand cmd = GetCommand("select id, name from location where parentLocation_id = @parent order by locationOrder, lower(name)");
            cmd.Parameters.Add(GetParameter("@parent", parentId));
            return ExecuteReader(cmd);
        }

        /// <summary>
        /// Adds a location made on the device and returns its new id. A parentId of long.MinValue
        /// makes it a top level location.
        /// </summary>
        public long AddNew(string name, long parentId, long clientId, string hAndS, int riskRating, Guid uploadRef)
        {
            // The new id is max(id) + 1, as for assets.
            long newLocationId = DataInt(ExecuteScalar("select max(id) from location"), 0) + 1;

            IDbCommand cmd = GetCommand("insert into location (id, name, parentLocation_id, client_id, healthAndSafetyRisks, riskRating, is_new, upload_ref, toplevel, available) " +
                                        "values (@id, @name, @parentLocation_id, @client_id, @healthAndSafetyRisks, @riskRating, 1, @upload_ref, @toplevel, 1)");

            cmd.Parameters.Add(GetParameter("@id", newLocationId));
            cmd.Parameters.Add(GetParameter("@name", name));
            cmd.Parameters.Add(GetParameter("@parentLocation_id", parentId == long.MinValue ? null : (object)parentId));
            cmd.Parameters.Add(GetParameter("@client_id", clientId));
            cmd.Parameters.Add(GetParameter("@healthAndSafetyRisks", hAndS));
            cmd.Parameters.Add(GetParameter("@riskRating", riskRating));
            cmd.Parameters.Add(GetParameter("@upload_ref", uploadRef.ToString()));
            cmd.Parameters.Add(GetParameter("@toplevel", parentId == long.MinValue ? 1 : 0));

            ExecuteNonQuery(cmd);

            return newLocationId;
        }

        /// <summary>
        /// Marks the locations the user is given in userrolelocation as top level, and those and
        /// every location beneath them as available.
        /// </summary>
        public void SetLocationFilter(long userId)
        {
            ExecuteNonQuery("update location set available = 0, toplevel = 0");

            IDbCommand cmd = GetCommand("update location set available = 1, toplevel = 1 where id in (select location_id from userrolelocation where user_id = @user_id)");
            cmd.Parameters.Add(GetParameter("@user_id", userId));
            ExecuteNonQuery(cmd);

            // One level of children per pass, until a pass marks nothing new.
            while (ExecuteNonQuery("update location set available = 1 where available = 0 and parentLocation_id in (select id from location where available = 1)") != 0)
            {
            }
        }
    }
}
