/*
 * Plain record linking an AI defect entry to its defect, level, channel, report and flaw IDs, a
 * name and a report flag.
 */
namespace Sense.Algorithm.Chip
{
    public class DefectClassAI
    {
        public int ID { get; set; }
        public int DefectID { get; set; }
        public int LevelID { get; set; }
        public int ChannelID { get; set; }
        public string ReportID { get; set; }
        public int FlawID { get; set; }
        public string DefectName { get; set; }
        public bool ReportEnable { get; set; }

        /// <summary>
        /// Sets only the six IDs; DefectName stays null and ReportEnable stays false until
        /// assigned.
        /// </summary>
        public DefectClassAI(int id, int defectID, int levelID, int channelID, string reportID, int flawID)
        {
            ID = id;
            DefectID = defectID;
            LevelID = levelID;
            ChannelID = channelID;
            ReportID = reportID;
            FlawID = flawID;
        }
        /// <summary>
        /// Leaves every property at its default, for object initializers or serializers that assign
        /// them afterwards.
        /// </summary>
        public DefectClassAI()
        {

        }
    }
}
