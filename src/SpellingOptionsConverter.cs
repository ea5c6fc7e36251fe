/*
 * Adds nothing to ExpandableObjectConverter, whose grid expansion it inherits unchanged.
 */
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    public class SpellingOptionsConverter : ExpandableObjectConverter
    {
    }
}
