/*
 * Holds a point's id, mark id, facility id and linked event model, and resolves a readable name by
 * looking up the mark id in the shared MarkDescriptionDictionaryViewModel singleton. DisplayName
 * prefers that looked-up name and falls back to the mark id.
 */
using MSCompactDBModel;
using System;
using System.Linq;
using VoyageWPF.ViewModel;

namespace VoyageWPF.Model
{
    public class PointInfoModel
    {
        private Guid id;

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }
        private string markId;

        public string MarkId
        {
            get { return markId; }
            set { markId = value; }
        }

        public string Description
        {
            get
            {
                // The lookup runs on every read, and the first point with a matching MarkId wins.
                var data = MarkDescriptionDictionaryViewModel.Instance.Points.FirstOrDefault(it => it.MarkId == this.MarkId);
                if (data != null)
                    return data.PointName;
                return null;
            }
        }

        private Guid facilityId;

        public Guid FacilityId
        {
            get { return facilityId; }
            set { facilityId = value; }
        }

        private EventWPFModel eventModel;

        public EventWPFModel EventModel
        {
            get { return eventModel; }
            set { eventModel = value; }
        }

        public string DisplayName
        {
            get
            {
                if (!string.IsNullOrEmpty(Description))
                    return Description;
                return MarkId;
            }
        }
        public string AlternativeDisplayName
        {
            get
            {

                // The reverse of DisplayName: when a name exists it returns the mark id; otherwise
                // it returns Description, which is then null or empty.
                if (!string.IsNullOrEmpty(Description))
                    return MarkId;
                return Description;
            }
        }
        public PointInfoModel()
        {
            // Each new instance gets a fresh Guid unless Id is set afterwards.
            this.id = Guid.NewGuid();

        }
    }
}
