/*
 * Holds one schedule point: its own Guid, the owning schedule's Guid, a mark identifier whose
 * description is looked up on every read, and start and end times.
 */
using System;







namespace VoyageWPF.Model
{
    public class SchedulePointModel
    {



        public SchedulePointModel()
        {
            // Each new point gets a fresh Guid, so points are distinct before any Id is assigned.
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }
        public Guid ScheduleId { get; set; }

        public String MarkId { get; set; }

        public String MarkDescription
        {
            get
            {
                // A null MarkId gives an empty string without consulting the shared description
                // dictionary.
                if (MarkId != null)
                    return ViewModel.MarkDescriptionDictionaryViewModel.Instance.GetDescription(MarkId);
                else
                    return "";
            }
        }


        public long StartTime { get; set; }

        public long EndTime { get; set; }


       



    }
}
