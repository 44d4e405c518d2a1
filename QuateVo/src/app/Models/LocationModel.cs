using System;
using System.Data;
using System.Windows.Forms;
using com.ralletro.sw.elmelin.app.Code;
using com.ralletro.sw.elmelin.data;

namespace com.ralletro.sw.elmelin.app.Models
{
    public class LocationModel
    {
        private static LocationData db;

        public Guid UploadId { get; set; }
        public long Id { get; set; }
        public long ParentId { get; set; }

        public string LocationName { get; set; }
        public string FullLocationName { get; set; }
        public int Level { get; set; }
        public string HealthAndSafetyRisks { get; set; }
        public int RiskRating { get; set; }

        public string LocationType { get; set; }

        public LocationModel()
        {
            this.UploadId = Guid.NewGuid();
        }

        /// <summary>
        /// Saves the location to the local store, then records a HandHeldLocation that is later
        /// sent to the server.
        /// </summary>
        public void Save()
        {
            LocationData assetDB = new LocationData();
            // A ParentId of 0 means top level and is stored as long.MinValue.
            this.Id = assetDB.AddNew(this.LocationName, this.ParentId == 0 ? long.MinValue : this.ParentId, FormHelper.ClientId, this.HealthAndSafetyRisks, this.RiskRating, this.UploadId);

            DataRow dr = null;
            long realParentId = long.MinValue;
            Guid realParentGuid = Guid.Empty;
            //Check if this new location's parent is an existing location
            //and has we have to captured the synced UUID of the
            //existing parent
            if (this.ParentId != 0)
            {
                // A parent that has no upload reference yet is linked through its local id; one
                // with a reference is linked through that Guid.
                dr = assetDB.GetLocation(this.ParentId);
                if (dr != null)
                {
                    realParentGuid = DataAccessBase.DataGuid(dr["upload_ref"], Guid.Empty);

                    //Since we're only saving an HHLocation below, and HHLocations do not
                    //have a matching i.e that's what the UUID is for, we must
                    //capture the real parent locationa id and attach it to the saved HHLocation
                    //if the parent has not been processed.
                    if (realParentGuid == Guid.Empty)
                    {
                        realParentId = this.ParentId;
                    }
                }
            }

            HandHeldLocation hhloc = new HandHeldLocation();
            // The id is negated so a location made on the handheld has a negative id and cannot
            // match a positive one.
            hhloc.Save(this.UploadId, this.Id * (-1), this.LocationName, realParentId, realParentGuid, FormHelper.ClientId, this.HealthAndSafetyRisks, this.RiskRating, this.LocationType);
        }
    }
}
