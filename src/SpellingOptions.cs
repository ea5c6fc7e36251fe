/*
 * A small set of spell-check options, each a property over a private field. Three of them carry
 * DefaultValue attributes that match their field initialisers, so a property grid can tell changed
 * values from defaults.
 */
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    [TypeConverter(typeof(SpellingOptionsConverter))]
    [Description("展开以查看应用程序的拼写选项")]
    [DisplayName("拼写检查")]
    public class SpellingOptions
    {
        private bool spellCheckWhileTyping = true;
        private bool spellCheckCAPS = false;
        private bool suggestCorrections = true;
        private int spellCount = 1;
        [DefaultValueAttribute(true)]
        [DisplayName("在键入时检查")]
        [Description("描述")]
        public bool SpellCheckWhileTyping
        {
            set { spellCheckWhileTyping = value; }
            get { return spellCheckWhileTyping; }
        }

        [DefaultValueAttribute(false)]
        [DisplayName("检查大小写")]
        [Description("描述")]
        public bool SpellCheckCAPS
        {
            set { spellCheckCAPS = value; }
            get { return spellCheckCAPS; }
        }

        [DefaultValueAttribute(true)]
        [DisplayName("建议更正")]
        [Description("描述")]
        public bool SuggestCorrections
        {
            set { suggestCorrections = value; }
            get { return suggestCorrections; }
        }

        /// <summary>
        /// Carries no attributes, so the grid shows it under its property name with no default to
        /// compare against; the field starts at 1.
        /// </summary>
        public int SpellCount
        {
            set { spellCount = value; }
            get { return spellCount; }
        }

    }

}
