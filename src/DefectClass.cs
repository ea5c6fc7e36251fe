/*
 * Holds one defect category's name, ID, colour, NG level and report ID, optionally filled from a
 * '|'-separated string.
 */
namespace Sense.Algorithm.Chip
{
    //缺陷名称和编号
    public class DefectClass
    {
        public int ID { get; set; } = 0;
        public string DefectName { get; set; } = "";
        public string Color { get; set; } = "";
        public int NGLevel { get; set; } = 0;
        public string ReportID { get; set; } = "1";
        public DefectClass()
        {

        }
        //constructor
        public DefectClass(string msg)
        {
            // Split always returns at least one element, so DefectName is always set. Position 3
            // is skipped and NGLevel stays 0. For example, "Scratch|3|Red" gives ID 3 and keeps
            // ReportID "1". A non-numeric second part makes int.Parse throw.
            string[] vValue = msg.Split('|');
            if (vValue.Length >= 1) DefectName = vValue[0];
            if (vValue.Length > 1) ID = int.Parse(vValue[1]);
            if (vValue.Length > 2) Color = vValue[2];
            if(vValue.Length>4) ReportID = vValue[4];
        }
    }
}
