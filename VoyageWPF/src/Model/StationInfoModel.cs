using System;

namespace VoyageWPF.Model
{
    /// <summary>
    /// A station, which holds facilities.
    /// </summary>
    public class StationInfoModel
    {
        public StationInfoModel()
        {
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
