/*
 * Three plain data classes hold schedule state: a shift placed at an offset within a schedule day,
 * a weekday-based repeat rule, and a facility that owns a list of schedule days. Each constructor
 * stamps the instance with a fresh Guid, and every property stores or returns its backing field
 * with no validation. The only behavior beyond storage is in RepeateRuleModel: IsChecked publishes
 * an event through the shared EventManager.EventAggregator when its value changes, and
 * GetDefaultItems builds a new set of five rules bound to one schedule day. Instances refer to
 * each other either by Guid (ScheduleDayId, StationInfoId) or by direct object reference
 * (ShiftModel, ScheduleDayModels).
 */
using System;
using System.Collections.Generic;
using VoyageWPF.Model.MVVMCore;

namespace VoyageWPF.Model
{
    /// <summary>
    /// Links one ShiftModel to one schedule day through ScheduleDayId and records where in that day
    /// the shift starts; the Id generated in the constructor can still be overwritten through its
    /// setter.
    /// </summary>
    public class ShiftInScheduleDayModel
    {
        private Guid id;
        /// <summary>
        /// Stored exactly as given; nothing checks its sign or an upper bound, so negative offsets
        /// or offsets past one day are accepted.
        /// </summary>
        private long startFromInSeconds;
        private ShiftModel shift;
        /// <summary>
        /// This is non-nullable, unlike RepeateRuleModel.ScheduleDayId, so this class has no null
        /// state that would mean it is attached to no day.
        /// </summary>
        private Guid scheduleDayId;


        public ShiftInScheduleDayModel()
        {
            Id = Guid.NewGuid();
        }

        public Guid Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public long StartFromInSeconds
        {
            get
            {
                return startFromInSeconds;
            }

            set
            {
                startFromInSeconds = value;
            }
        }

        public ShiftModel ShiftModel
        {
            get
            {
                return shift;
            }

            set
            {
                shift = value;
            }
        }

        public Guid ScheduleDayId
        {
            get
            {
                return scheduleDayId;
            }

            set
            {
                scheduleDayId = value;
            }
        }
    }

    /// <summary>
    /// Holds a named set of weekday flags plus an optional date list, attached to a schedule day by
    /// a nullable ScheduleDayId; IsChecked is the only property that notifies other code.
    /// </summary>
    public class RepeateRuleModel
    {
        private bool isChecked;
        private Guid id;
        private string name;
        private bool isMonday;
        private bool isTuesday;
        private bool isWednesday;
        private bool isThursday;
        private bool isFriday;
        private bool isSaturday;
        private bool isSunday;
        /// <summary>
        /// Nothing here initializes this list, so it stays null until assigned, and none of the
        /// GetDefaultItems entries set it.
        /// </summary>
        private List<DateTime> dateList;
        private Guid? scheduleDayId;

        public RepeateRuleModel()
        {
            Id = Guid.NewGuid();
        }

        public Guid Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public bool IsMonday
        {
            get
            {
                return isMonday;
            }

            set
            {
                isMonday = value;
            }
        }

        public bool IsTuesday
        {
            get
            {
                return isTuesday;
            }

            set
            {
                isTuesday = value;
            }
        }

        public bool IsWednesday
        {
            get
            {
                return isWednesday;
            }

            set
            {
                isWednesday = value;
            }
        }

        public bool IsThursday
        {
            get
            {
                return isThursday;
            }

            set
            {
                isThursday = value;
            }
        }

        public bool IsFriday
        {
            get
            {
                return isFriday;
            }

            set
            {
                isFriday = value;
            }
        }

        public bool IsSaturday
        {
            get
            {
                return isSaturday;
            }

            set
            {
                isSaturday = value;
            }
        }

        public bool IsSunday
        {
            get
            {
                return isSunday;
            }

            set
            {
                isSunday = value;
            }
        }

        public List<DateTime> DateList
        {
            get
            {
                return dateList;
            }

            set
            {
                dateList = value;
            }
        }

        public Guid? ScheduleDayId
        {
            get
            {
                return scheduleDayId;
            }

            set
            {
                scheduleDayId = value;
            }
        }

        public bool IsChecked
        {
            get
            {
                return isChecked;
            }

            set
            {
                // Publishing only on a real change means assigning the same value again raises no
                // duplicate event.
                if (value!=isChecked)
                {
                    // The event is published before the field is updated, so a subscriber that
                    // reads IsChecked on the published instance while handling the event still
                    // sees the previous value.
                    EventManager.EventAggregator.GetEvent<Events.RepeateRuleCheckChanged>().Publish(this);
                }
                isChecked = value;
            }
        }

        /// <summary>
        /// Each call returns five new instances with new Ids, so items from two separate calls
        /// never match by Id; all five share the given scheduleDayId, which may be null.
        /// </summary>
        public static IEnumerable<RepeateRuleModel> GetDefaultItems(Guid? scheduleDayId)
        {
            return new List<RepeateRuleModel>()
            {
                new RepeateRuleModel()
                {
                    // The first entry sets all seven days, the second Monday through Friday, and
                    // the third Saturday and Sunday; the last two set no day at all, so only their
                    // Name tells them apart, and neither carries a DateList.
                    Name ="Ежедневно", IsMonday = true, IsTuesday = true, IsWednesday = true,IsThursday = true,IsFriday = true,IsSaturday = true,IsSunday = true, ScheduleDayId = scheduleDayId
                },
                new RepeateRuleModel()
                {
                    Name ="Рабочие дни", IsMonday = true, IsTuesday = true, IsWednesday = true,IsThursday = true,IsFriday = true,IsSaturday = false,IsSunday = false, ScheduleDayId = scheduleDayId
                },
                new RepeateRuleModel()
                {
                    Name ="Выходные дни", IsMonday = false, IsTuesday = false, IsWednesday = false,IsThursday = false,IsFriday = false,IsSaturday = true,IsSunday = true, ScheduleDayId = scheduleDayId
                },
                new RepeateRuleModel()
                {
                    Name ="Праздничные дни", IsMonday = false, IsTuesday = false, IsWednesday = false,IsThursday = false,IsFriday = false,IsSaturday = false,IsSunday = false, ScheduleDayId = scheduleDayId
                },
                new RepeateRuleModel()
                {
                    Name ="Фиксированный список", IsMonday = false, IsTuesday = false, IsWednesday = false,IsThursday = false,IsFriday = false,IsSaturday = false,IsSunday = false, ScheduleDayId = scheduleDayId
                },
            };
        }
    }

    /// <summary>
    /// Groups schedule days under one facility and can optionally refer to a station through the
    /// nullable StationInfoId.
    /// </summary>
    public class FacilityModel
    {
        private Guid id;
        private string name;
        private string description;
        private Guid? stationInfoId;
        private List<ScheduleDayModel> scheduleDayModels;

        public FacilityModel()
        {
            Id = Guid.NewGuid();
            // Starting with an empty list lets callers add days right away without a null check;
            // the public setter can still replace the list, including with null.
            ScheduleDayModels = new List<ScheduleDayModel>();
        }

        public Guid Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public Guid? StationInfoId
        {
            get
            {
                return stationInfoId;
            }

            set
            {
                stationInfoId = value;
            }
        }

        public List<ScheduleDayModel> ScheduleDayModels
        {
            get
            {
                return scheduleDayModels;
            }

            set
            {
                scheduleDayModels = value;
            }
        }
    }
}
