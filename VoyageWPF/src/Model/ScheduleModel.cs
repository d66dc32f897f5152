using System;
using System.Collections.Generic;

namespace VoyageWPF.Model
{
    /// <summary>
    /// A route: its points with their times from the route start, and its duration.
    /// </summary>
    public class ScheduleModel
    {
        public ScheduleModel()
        {
            Id = Guid.NewGuid();
            SchedulePoints = new List<SchedulePointModel>();
        }

        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public TimeSpan Duration { get; set; }

        public FacilityModel FacilityModel { get; set; }

        public List<SchedulePointModel> SchedulePoints { get; set; }
    }
}
