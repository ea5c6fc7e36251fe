/*
 * Holds one AI detection result: its ID, label, mapped defect ID and name, a single-line flag and
 * a confidence.
 */
namespace Sense.Algorithm.Chip
{
    //缺陷名称和编号
    public class AIDefectClass
    {
        public int ID { get; set; }
        public string Label { get; set; }
        public int DefectID { get; set; }

        public string Name { get; set; }
        public bool SingleLine { get; set; }
        public double Confidence { get; set; }

    }
}
