/*
 * Holds one product-type configuration as a flat set of properties. XmlSerializer reads these
 * properties from, and writes them to, an XML document rooted at DalvarixTypeConfigs. Each
 * property also raises PropertyChanged so that listeners can refresh when a value is assigned.
 * Almost every property has a private backing field; its setter assigns that field and then passes
 * the property's own name, as a string literal, to NotifyPropertyChanged. Camera values, five
 * parallel light sets, image and report folders, and assorted flags and numbers all follow this
 * same pattern. The channel setters are the only ones that filter input: they keep their old value
 * when given zero or less.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Sense.Algorithm.Chip
{
    /// <summary>
    /// XmlSerializer does not use the Serializable attribute. It does need the public parameterless
    /// constructor that C# supplies here, because no constructor is declared. It builds the object
    /// first, so the field initializers run, and then assigns each XML element through the public
    /// setter of its property. As a result, every setter rule below also applies while a file is
    /// loading, and every load raises PropertyChanged once per element found.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "DalvarixTypeConfigs")]
    public class DalvarixTypeConfigs : INotifyPropertyChanged
    {
        /// <summary>
        /// Every property except filepath raises this event after its field changes, passing the
        /// property name in PropertyChangedEventArgs. XmlSerializer skips events, so subscriptions
        /// are neither written to nor restored from the XML; after a load, listeners must be
        /// attached to the new object again.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Central raise point for every setter. There is no equality check here or in any setter,
        /// so the event fires on each assignment, even when the new value equals the old one. The
        /// name argument must match the property name exactly, because listeners compare it with
        /// the property they watch. If a literal is misspelled or left stale after a rename, that
        /// property stops refreshing, and the compiler gives no error.
        /// </summary>
        private void NotifyPropertyChanged(string name)
        {
            // With no handler attached the delegate is null, and invoking it would throw
            // NullReferenceException. The check turns the raise into a no-op until something
            // subscribes.
            if (PropertyChanged != null)
            {
                // The sender is this instance, so one handler can serve several configuration
                // objects and tell them apart.
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// 曝光时间
        /// </summary>
        private int _exposureTime;
        /// <summary>
        /// Accepts any int, including zero and negative values; this class enforces no unit or
        /// range. ElementName fixes the XML tag independently of the C# name. Renaming the property
        /// keeps old files loadable as long as ElementName stays the same, but the literal passed
        /// to NotifyPropertyChanged must follow the new property name.
        /// </summary>
        [XmlElement(ElementName = "ExposureTime")]
        public int ExposureTime
        {
            get { return _exposureTime; }
            set
            {
                _exposureTime = value;
                // The field is assigned before the event is raised. A handler that reads
                // ExposureTime from inside the event therefore sees the new value, not the
                // previous one. Swapping these two lines would hand listeners stale data.
                NotifyPropertyChanged("ExposureTime");
            }
        }

        /// <summary>
        /// 增益
        /// </summary>
        private double _gain;
        /// <summary>
        /// Stored as double. XmlSerializer formats and parses it culture-invariantly, with a dot as
        /// the decimal separator, so a file written on one machine reads back the same on another
        /// regardless of regional settings.
        /// </summary>
        [XmlElement(ElementName = "Gain")]
        public double Gain
        {
            get { return _gain; }
            set 
            {
                _gain = value;
                NotifyPropertyChanged("Gain");
            }
        }

        /// <summary>
        /// 光源等级
        /// </summary>
        private int _lightGrade;
        /// <summary>
        /// A single grade held apart from the per-set grades further down. Nothing in this class
        /// derives it from those grades or keeps it in step with them.
        /// </summary>
        [XmlElement(ElementName = "LightGrade")]
        public int LightGrade
        {
            get { return _lightGrade; }
            set 
            {
                _lightGrade = value;
                NotifyPropertyChanged("LightGrade");
            }
        }


        /// <summary>
        /// 环光等级
        /// </summary>
        private int _lightHuanGrade = 100;
        /// <summary>
        /// The initializer makes the starting value 100 rather than 0. XmlSerializer constructs the
        /// object before applying only the elements present, so a file without a LightHuanGrade
        /// element loads as 100. An explicit element overrides that with any int, zero included.
        /// </summary>
        [XmlElement(ElementName = "LightHuanGrade")]
        public int LightHuanGrade
        {
            get { return _lightHuanGrade; }
            set
            {
                _lightHuanGrade = value;
                NotifyPropertyChanged("LightHuanGrade");
            }
        }

        /// <summary>
        /// 是否启用第一套光源
        /// </summary>
        private bool _isLightModeEnable1 = true;
        /// <summary>
        /// Set 1 is the only set whose enable flag starts true; sets 2 to 5 start false. A new
        /// object, or a file that lacks these elements, therefore begins with set 1 alone enabled.
        /// Nothing here prevents all five sets from being enabled, or all disabled, at once.
        /// </summary>
        [XmlElement(ElementName = "IsLightModeEnable1")]
        public bool IsLightModeEnable1
        {
            get { return _isLightModeEnable1; }
            set 
            {
                _isLightModeEnable1 = value;
                NotifyPropertyChanged("IsLightModeEnable1");
            }
        }

        /// <summary>
        /// 第一套 打开背光源
        /// </summary>
        private bool _isOpenBei1 ;
        /// <summary>
        /// The open flags for set 1 are independent of IsLightModeEnable1 in this class. A source
        /// can be marked open inside a disabled set, and it is up to the code reading the
        /// configuration to combine the two.
        /// </summary>
        [XmlElement(ElementName = "IsOpenBei1")]
        public bool IsOpenBei1
        {
            get { return _isOpenBei1; }
            set 
            {
                _isOpenBei1 = value;
                NotifyPropertyChanged("IsOpenBei1");
            }
        }

        /// <summary>
        /// 第一套 打开点光源
        /// </summary>
        private bool _isOpenDian1;
        /// <summary>
        /// Same plain flag pattern as IsOpenBei1, for the Dian source of set 1. It starts false.
        /// </summary>
        [XmlElement(ElementName = "IsOpenDian1")]
        public bool IsOpenDian1
        {
            get { return _isOpenDian1; }
            set 
            {
                _isOpenDian1 = value;
                NotifyPropertyChanged("IsOpenDian1");
            }
        }

        /// <summary>
        /// 第一套 打开环光源
        /// </summary>
        private bool _isOpenHuan1;
        /// <summary>
        /// Plain flag for the Huan source of set 1. It has no link to LightHuanGrade, which keeps
        /// its own default of 100.
        /// </summary>
        [XmlElement(ElementName = "IsOpenHuan1")]
        public bool IsOpenHuan1
        {
            get { return _isOpenHuan1; }
            set 
            {
                _isOpenHuan1 = value;
                NotifyPropertyChanged("IsOpenHuan1");
            }
        }

        /// <summary>
        /// 第一套 打开UV光源
        /// </summary>
        private bool _isOpenUV1;
        /// <summary>
        /// Plain flag for the UV source of set 1. Like the other open flags, it is stored without
        /// checking the enable flag or the channel.
        /// </summary>
        [XmlElement(ElementName = "IsOpenUV1")]
        public bool IsOpenUV1
        {
            get { return _isOpenUV1; }
            set 
            {
                _isOpenUV1 = value;
                NotifyPropertyChanged("IsOpenUV1");
            }
        }

        /// <summary>
        /// 第一套 背光源通道
        /// </summary>
        private int _lightChannelBei1;
        /// <summary>
        /// Only values greater than zero are stored. For example, with LightChannelBei1 at 3,
        /// assigning 0 or -2 leaves it at 3. The event still fires, so a listener that re-reads
        /// gets 3 back instead of the rejected input. The field starts at 0 and can never be set
        /// back to 0, so a 0 here means no positive channel has ever been assigned. A zero or
        /// negative value in a loaded file likewise leaves whatever the field held.
        /// </summary>
        [XmlElement(ElementName = "LightChannelBei1")]
        public int LightChannelBei1
        {
            get { return _lightChannelBei1; }
            set
            {
                if (value > 0)
                {
                    _lightChannelBei1 = value;
                }
                // The call sits outside the if, so rejected values raise the event exactly like
                // accepted ones.
                NotifyPropertyChanged("LightChannelBei1");
            }
        }

        /// <summary>
        /// 第一套 点光源通道
        /// </summary>
        private int _lightChannelDian1;
        /// <summary>
        /// Same positive-only rule as LightChannelBei1, applied to the Dian channel of set 1.
        /// Nothing checks that the four channels of a set differ from one another, so two sources
        /// may share a number.
        /// </summary>
        [XmlElement(ElementName = "LightChannelDian1")]
        public int LightChannelDian1
        {
            get { return _lightChannelDian1; }
            set
            {
                if (value > 0)
                {
                    _lightChannelDian1 = value;
                }
                NotifyPropertyChanged("LightChannelDian1");
            }
        }

        /// <summary>
        /// 第一套 环光源通道
        /// </summary>
        private int _lightChannelHuan1;
        /// <summary>
        /// Positive-only channel for the Huan source of set 1. A rejected value keeps the previous
        /// channel and still notifies.
        /// </summary>
        [XmlElement(ElementName = "LightChannelHuan1")]
        public int LightChannelHuan1
        {
            get { return _lightChannelHuan1; }
            set
            {
                if (value > 0)
                {
                    _lightChannelHuan1 = value;
                }
                NotifyPropertyChanged("LightChannelHuan1");
            }
        }

        /// <summary>
        /// 第一套 UV光源通道
        /// </summary>
        private int _lightChannelUV1;
        /// <summary>
        /// Positive-only channel for the UV source of set 1. Its default of 0 survives any load
        /// that has no positive value for it.
        /// </summary>
        [XmlElement(ElementName = "LightChannelUV1")]
        public int LightChannelUV1
        {
            get { return _lightChannelUV1; }
            set
            {
                if (value > 0)
                {
                    _lightChannelUV1 = value;
                }
                NotifyPropertyChanged("LightChannelUV1");
            }
        }

        /// <summary>
        /// 第一套 背光源等级
        /// </summary>
        private int _lightGradeBei1;
        /// <summary>
        /// Unlike the channels, grades are stored without any filter. Zero, negative values and
        /// values beyond any device limit are all kept exactly as given, and the XML round-trips
        /// them unchanged.
        /// </summary>
        [XmlElement(ElementName = "LightGradeBei1")]
        public int LightGradeBei1
        {
            get { return _lightGradeBei1; }
            set 
            {
                _lightGradeBei1 = value;
                NotifyPropertyChanged("LightGradeBei1");
            }
        }

        /// <summary>
        /// 第一套 点光源等级
        /// </summary>
        private int _lightGradeDian1;
        /// <summary>
        /// Unfiltered grade for the Dian source of set 1. It starts at 0.
        /// </summary>
        [XmlElement(ElementName = "LightGradeDian1")]
        public int LightGradeDian1
        {
            get { return _lightGradeDian1; }
            set
            {
                _lightGradeDian1 = value;
                NotifyPropertyChanged("LightGradeDian1");
            }
        }

        /// <summary>
        /// 第一套 环光源等级
        /// </summary>
        private int _lightGradeHuan1;
        /// <summary>
        /// Unfiltered grade for the Huan source of set 1. It starts at 0, unlike the 100 default of
        /// LightHuanGrade.
        /// </summary>
        [XmlElement(ElementName = "LightGradeHuan1")]
        public int LightGradeHuan1
        {
            get { return _lightGradeHuan1; }
            set
            {
                _lightGradeHuan1 = value;
                NotifyPropertyChanged("LightGradeHuan1");
            }
        }

        /// <summary>
        /// 第一套 UV光源等级
        /// </summary>
        private int _lightGradeUV1;
        /// <summary>
        /// Unfiltered grade for the UV source of set 1. This is the last of the 13 properties that
        /// make up one set: one enable flag plus four open flags, four channels and four grades.
        /// </summary>
        [XmlElement(ElementName = "LightGradeUV1")]
        public int LightGradeUV1
        {
            get { return _lightGradeUV1; }
            set
            {
                _lightGradeUV1 = value;
                NotifyPropertyChanged("LightGradeUV1");
            }
        }

        /// <summary>
        /// 是否启用第二套光源
        /// </summary>
        private bool _isLightModeEnable2;
        /// <summary>
        /// Set 2 repeats set 1's 13 properties with the suffix 2, but its enable flag starts false.
        /// The set number is part of each element name, so the five sets appear in XML as separate
        /// sibling elements rather than as a list. A sixth set would need 13 new properties and
        /// tags.
        /// </summary>
        [XmlElement(ElementName = "IsLightModeEnable2")]
        public bool IsLightModeEnable2
        {
            get { return _isLightModeEnable2; }
            set
            {
                _isLightModeEnable2 = value;
                NotifyPropertyChanged("IsLightModeEnable2");
            }
        }

        /// <summary>
        /// 第二套 打开背光源
        /// </summary>
        private bool _isOpenBei2;
        /// <summary>
        /// Plain flag for the Bei source of set 2, independent of IsLightModeEnable2.
        /// </summary>
        [XmlElement(ElementName = "IsOpenBei2")]
        public bool IsOpenBei2
        {
            get { return _isOpenBei2; }
            set
            {
                _isOpenBei2 = value;
                NotifyPropertyChanged("IsOpenBei2");
            }
        }

        /// <summary>
        /// 第二套 打开点光源
        /// </summary>
        private bool _isOpenDian2;
        /// <summary>
        /// Plain flag for the Dian source of set 2.
        /// </summary>
        [XmlElement(ElementName = "IsOpenDian2")]
        public bool IsOpenDian2
        {
            get { return _isOpenDian2; }
            set
            {
                _isOpenDian2 = value;
                NotifyPropertyChanged("IsOpenDian2");
            }
        }

        /// <summary>
        /// 第二套 打开环光源
        /// </summary>
        private bool _isOpenHuan2;
        /// <summary>
        /// Plain flag for the Huan source of set 2.
        /// </summary>
        [XmlElement(ElementName = "IsOpenHuan2")]
        public bool IsOpenHuan2
        {
            get { return _isOpenHuan2; }
            set
            {
                _isOpenHuan2 = value;
                NotifyPropertyChanged("IsOpenHuan2");
            }
        }

        /// <summary>
        /// 第二套 打开UV光源
        /// </summary>
        private bool _isOpenUV2;
        /// <summary>
        /// Plain flag for the UV source of set 2.
        /// </summary>
        [XmlElement(ElementName = "IsOpenUV2")]
        public bool IsOpenUV2
        {
            get { return _isOpenUV2; }
            set
            {
                _isOpenUV2 = value;
                NotifyPropertyChanged("IsOpenUV2");
            }
        }

        /// <summary>
        /// 第二套 背光源通道
        /// </summary>
        private int _lightChannelBei2;
        /// <summary>
        /// Positive-only channel for the Bei source of set 2. Zero and negative assignments keep
        /// the old value but still raise the event.
        /// </summary>
        [XmlElement(ElementName = "LightChannelBei2")]
        public int LightChannelBei2
        {
            get { return _lightChannelBei2; }
            set
            {
                if (value > 0)
                {
                    _lightChannelBei2 = value;
                }
                NotifyPropertyChanged("LightChannelBei2");
            }
        }

        /// <summary>
        /// 第二套 点光源通道
        /// </summary>
        private int _lightChannelDian2;
        /// <summary>
        /// Positive-only channel for the Dian source of set 2.
        /// </summary>
        [XmlElement(ElementName = "LightChannelDian2")]
        public int LightChannelDian2
        {
            get { return _lightChannelDian2; }
            set
            {
                if (value > 0)
                {
                    _lightChannelDian2 = value;
                }
                NotifyPropertyChanged("LightChannelDian2");
            }
        }

        /// <summary>
        /// 第二套 环光源通道
        /// </summary>
        private int _lightChannelHuan2;
        /// <summary>
        /// Positive-only channel for the Huan source of set 2.
        /// </summary>
        [XmlElement(ElementName = "LightChannelHuan2")]
        public int LightChannelHuan2
        {
            get { return _lightChannelHuan2; }
            set
            {
                if (value > 0)
                {
                    _lightChannelHuan2 = value;
                }
                NotifyPropertyChanged("LightChannelHuan2");
            }
        }

        /// <summary>
        /// 第二套 UV光源通道
        /// </summary>
        private int _lightChannelUV2;
        /// <summary>
        /// Positive-only channel for the UV source of set 2.
        /// </summary>
        [XmlElement(ElementName = "LightChannelUV2")]
        public int LightChannelUV2
        {
            get { return _lightChannelUV2; }
            set
            {
                if (value > 0)
                {
                    _lightChannelUV2 = value;
                }
                NotifyPropertyChanged("LightChannelUV2");
            }
        }

        /// <summary>
        /// 第二套 背光源等级
        /// </summary>
        private int _lightGradeBei2;
        /// <summary>
        /// Unfiltered grade for the Bei source of set 2. Any int is stored.
        /// </summary>
        [XmlElement(ElementName = "LightGradeBei2")]
        public int LightGradeBei2
        {
            get { return _lightGradeBei2; }
            set
            {
                _lightGradeBei2 = value;
                NotifyPropertyChanged("LightGradeBei2");
            }
        }

        /// <summary>
        /// 第二套 点光源等级
        /// </summary>
        private int _lightGradeDian2;
        /// <summary>
        /// Unfiltered grade for the Dian source of set 2.
        /// </summary>
        [XmlElement(ElementName = "LightGradeDian2")]
        public int LightGradeDian2
        {
            get { return _lightGradeDian2; }
            set
            {
                _lightGradeDian2 = value;
                NotifyPropertyChanged("LightGradeDian2");
            }
        }

        /// <summary>
        /// 第二套 环光源等级
        /// </summary>
        private int _lightGradeHuan2;
        /// <summary>
        /// Unfiltered grade for the Huan source of set 2.
        /// </summary>
        [XmlElement(ElementName = "LightGradeHuan2")]
        public int LightGradeHuan2
        {
            get { return _lightGradeHuan2; }
            set
            {
                _lightGradeHuan2 = value;
                NotifyPropertyChanged("LightGradeHuan2");
            }
        }

        /// <summary>
        /// 第二套 UV光源等级
        /// </summary>
        private int _lightGradeUV2;
        /// <summary>
        /// Unfiltered grade for the UV source of set 2.
        /// </summary>
        [XmlElement(ElementName = "LightGradeUV2")]
        public int LightGradeUV2
        {
            get { return _lightGradeUV2; }
            set
            {
                _lightGradeUV2 = value;
                NotifyPropertyChanged("LightGradeUV2");
            }
        }

        /// <summary>
        /// 是否启用第三套光源
        /// </summary>
        private bool _isLightModeEnable3;
        /// <summary>
        /// Enable flag for set 3, false by default. It follows the same 13-property layout with the
        /// suffix 3.
        /// </summary>
        [XmlElement(ElementName = "IsLightModeEnable3")]
        public bool IsLightModeEnable3
        {
            get { return _isLightModeEnable3; }
            set
            {
                _isLightModeEnable3 = value;
                NotifyPropertyChanged("IsLightModeEnable3");
            }
        }

        /// <summary>
        /// 第三套 打开背光源
        /// </summary>
        private bool _isOpenBei3;
        /// <summary>
        /// Plain flag for the Bei source of set 3.
        /// </summary>
        [XmlElement(ElementName = "IsOpenBei3")]
        public bool IsOpenBei3
        {
            get { return _isOpenBei3; }
            set
            {
                _isOpenBei3 = value;
                NotifyPropertyChanged("IsOpenBei3");
            }
        }

        /// <summary>
        /// 第三套 打开点光源
        /// </summary>
        private bool _isOpenDian3;
        /// <summary>
        /// Plain flag for the Dian source of set 3.
        /// </summary>
        [XmlElement(ElementName = "IsOpenDian3")]
        public bool IsOpenDian3
        {
            get { return _isOpenDian3; }
            set
            {
                _isOpenDian3 = value;
                NotifyPropertyChanged("IsOpenDian3");
            }
        }

        /// <summary>
        /// 第三套 打开环光源
        /// </summary>
        private bool _isOpenHuan3;
        /// <summary>
        /// Plain flag for the Huan source of set 3.
        /// </summary>
        [XmlElement(ElementName = "IsOpenHuan3")]
        public bool IsOpenHuan3
        {
            get { return _isOpenHuan3; }
            set
            {
                _isOpenHuan3 = value;
                NotifyPropertyChanged("IsOpenHuan3");
            }
        }

        /// <summary>
        /// 第三套 打开UV光源
        /// </summary>
        private bool _isOpenUV3;
        /// <summary>
        /// Plain flag for the UV source of set 3.
        /// </summary>
        [XmlElement(ElementName = "IsOpenUV3")]
        public bool IsOpenUV3
        {
            get { return _isOpenUV3; }
            set
            {
                _isOpenUV3 = value;
                NotifyPropertyChanged("IsOpenUV3");
            }
        }

        /// <summary>
        /// 第三套 背光源通道
        /// </summary>
        private int _lightChannelBei3;
        /// <summary>
        /// Positive-only channel for the Bei source of set 3. A rejected value still notifies, so
        /// listeners see the kept value.
        /// </summary>
        [XmlElement(ElementName = "LightChannelBei3")]
        public int LightChannelBei3
        {
            get { return _lightChannelBei3; }
            set
            {
                if (value > 0)
                {
                    _lightChannelBei3 = value;
                }
                NotifyPropertyChanged("LightChannelBei3");
            }
        }

        /// <summary>
        /// 第三套 点光源通道
        /// </summary>
        private int _lightChannelDian3;
        /// <summary>
        /// Positive-only channel for the Dian source of set 3.
        /// </summary>
        [XmlElement(ElementName = "LightChannelDian3")]
        public int LightChannelDian3
        {
            get { return _lightChannelDian3; }
            set
            {
                if (value > 0)
                {
                    _lightChannelDian3 = value;
                }
                NotifyPropertyChanged("LightChannelDian3");
            }
        }

        /// <summary>
        /// 第三套 环光源通道
        /// </summary>
        private int _lightChannelHuan3;
        /// <summary>
        /// Positive-only channel for the Huan source of set 3.
        /// </summary>
        [XmlElement(ElementName = "LightChannelHuan3")]
        public int LightChannelHuan3
        {
            get { return _lightChannelHuan3; }
            set
            {
                if (value > 0)
                {
                    _lightChannelHuan3 = value;
                }
                NotifyPropertyChanged("LightChannelHuan3");
            }
        }

        /// <summary>
        /// 第三套 UV光源通道
        /// </summary>
        private int _lightChannelUV3;
        /// <summary>
        /// Positive-only channel for the UV source of set 3.
        /// </summary>
        [XmlElement(ElementName = "LightChannelUV3")]
        public int LightChannelUV3
        {
            get { return _lightChannelUV3; }
            set
            {
                if (value > 0)
                {
                    _lightChannelUV3 = value;
                }
                NotifyPropertyChanged("LightChannelUV3");
            }
        }

        /// <summary>
        /// 第三套 背光源等级
        /// </summary>
        private int _lightGradeBei3;
        /// <summary>
        /// Unfiltered grade for the Bei source of set 3.
        /// </summary>
        [XmlElement(ElementName = "LightGradeBei3")]
        public int LightGradeBei3
        {
            get { return _lightGradeBei3; }
            set
            {
                _lightGradeBei3 = value;
                NotifyPropertyChanged("LightGradeBei3");
            }
        }

        /// <summary>
        /// 第三套 点光源等级
        /// </summary>
        private int _lightGradeDian3;
        /// <summary>
        /// Unfiltered grade for the Dian source of set 3.
        /// </summary>
        [XmlElement(ElementName = "LightGradeDian3")]
        public int LightGradeDian3
        {
            get { return _lightGradeDian3; }
            set
            {
                _lightGradeDian3 = value;
                NotifyPropertyChanged("LightGradeDian3");
            }
        }

        /// <summary>
        /// 第三套 环光源等级
        /// </summary>
        private int _lightGradeHuan3;
        /// <summary>
        /// Unfiltered grade for the Huan source of set 3.
        /// </summary>
        [XmlElement(ElementName = "LightGradeHuan3")]
        public int LightGradeHuan3
        {
            get { return _lightGradeHuan3; }
            set
            {
                _lightGradeHuan3 = value;
                NotifyPropertyChanged("LightGradeHuan3");
            }
        }

        /// <summary>
        /// 第三套 UV光源等级
        /// </summary>
        private int _lightGradeUV3;
        /// <summary>
        /// Unfiltered grade for the UV source of set 3.
        /// </summary>
        [XmlElement(ElementName = "LightGradeUV3")]
        public int LightGradeUV3
        {
            get { return _lightGradeUV3; }
            set
            {
                _lightGradeUV3 = value;
                NotifyPropertyChanged("LightGradeUV3");
            }
        }

        /// <summary>
        /// 是否启用第四套光源
        /// </summary>
        private bool _isLightModeEnable4;
        /// <summary>
        /// Enable flag for set 4, false by default. The layout is the same, with the suffix 4.
        /// </summary>
        [XmlElement(ElementName = "IsLightModeEnable4")]
        public bool IsLightModeEnable4
        {
            get { return _isLightModeEnable4; }
            set
            {
                _isLightModeEnable4 = value;
                NotifyPropertyChanged("IsLightModeEnable4");
            }
        }

        /// <summary>
        /// 第四套 打开背光源
        /// </summary>
        private bool _isOpenBei4;
        /// <summary>
        /// Plain flag for the Bei source of set 4.
        /// </summary>
        [XmlElement(ElementName = "IsOpenBei4")]
        public bool IsOpenBei4
        {
            get { return _isOpenBei4; }
            set
            {
                _isOpenBei4 = value;
                NotifyPropertyChanged("IsOpenBei4");
            }
        }

        /// <summary>
        /// 第四套 打开点光源
        /// </summary>
        private bool _isOpenDian4;
        /// <summary>
        /// Plain flag for the Dian source of set 4.
        /// </summary>
        [XmlElement(ElementName = "IsOpenDian4")]
        public bool IsOpenDian4
        {
            get { return _isOpenDian4; }
            set
            {
                _isOpenDian4 = value;
                NotifyPropertyChanged("IsOpenDian4");
            }
        }

        /// <summary>
        /// 第四套 打开环光源
        /// </summary>
        private bool _isOpenHuan4;
        /// <summary>
        /// Plain flag for the Huan source of set 4.
        /// </summary>
        [XmlElement(ElementName = "IsOpenHuan4")]
        public bool IsOpenHuan4
        {
            get { return _isOpenHuan4; }
            set
            {
                _isOpenHuan4 = value;
                NotifyPropertyChanged("IsOpenHuan4");
            }
        }

        /// <summary>
        /// 第四套 打开UV光源
        /// </summary>
        private bool _isOpenUV4;
        /// <summary>
        /// Plain flag for the UV source of set 4.
        /// </summary>
        [XmlElement(ElementName = "IsOpenUV4")]
        public bool IsOpenUV4
        {
            get { return _isOpenUV4; }
            set
            {
                _isOpenUV4 = value;
                NotifyPropertyChanged("IsOpenUV4");
            }
        }

        /// <summary>
        /// 第四套 背光源通道
        /// </summary>
        private int _lightChannelBei4;
        /// <summary>
        /// Positive-only channel for the Bei source of set 4. Assigning, say, -1 keeps the previous
        /// number.
        /// </summary>
        [XmlElement(ElementName = "LightChannelBei4")]
        public int LightChannelBei4
        {
            get { return _lightChannelBei4; }
            set
            {
                if (value > 0)
                {
                    _lightChannelBei4 = value;
                }
                NotifyPropertyChanged("LightChannelBei4");
            }
        }

        /// <summary>
        /// 第4套 点光源通道
        /// </summary>
        private int _lightChannelDian4;
        /// <summary>
        /// Positive-only channel for the Dian source of set 4.
        /// </summary>
        [XmlElement(ElementName = "LightChannelDian4")]
        public int LightChannelDian4
        {
            get { return _lightChannelDian4; }
            set
            {
                if (value > 0)
                {
                    _lightChannelDian4 = value;
                }
                NotifyPropertyChanged("LightChannelDian4");
            }
        }

        /// <summary>
        /// 第四套 环光源通道
        /// </summary>
        private int _lightChannelHuan4;
        /// <summary>
        /// Positive-only channel for the Huan source of set 4.
        /// </summary>
        [XmlElement(ElementName = "LightChannelHuan4")]
        public int LightChannelHuan4
        {
            get { return _lightChannelHuan4; }
            set
            {
                if (value > 0)
                {
                    _lightChannelHuan4 = value;
                }
                NotifyPropertyChanged("LightChannelHuan4");
            }
        }

        /// <summary>
        /// 第四套 UV光源通道
        /// </summary>
        private int _lightChannelUV4;
        /// <summary>
        /// Positive-only channel for the UV source of set 4.
        /// </summary>
        [XmlElement(ElementName = "LightChannelUV4")]
        public int LightChannelUV4
        {
            get { return _lightChannelUV4; }
            set
            {
                if (value > 0)
                {
                    _lightChannelUV4 = value;
                }
                NotifyPropertyChanged("LightChannelUV4");
            }
        }

        /// <summary>
        /// 第四套 背光源等级
        /// </summary>
        private int _lightGradeBei4;
        /// <summary>
        /// Unfiltered grade for the Bei source of set 4.
        /// </summary>
        [XmlElement(ElementName = "LightGradeBei4")]
        public int LightGradeBei4
        {
            get { return _lightGradeBei4; }
            set
            {
                _lightGradeBei4 = value;
                NotifyPropertyChanged("LightGradeBei4");
            }
        }

        /// <summary>
        /// 第四套 点光源等级
        /// </summary>
        private int _lightGradeDian4;
        /// <summary>
        /// Unfiltered grade for the Dian source of set 4.
        /// </summary>
        [XmlElement(ElementName = "LightGradeDian4")]
        public int LightGradeDian4
        {
            get { return _lightGradeDian4; }
            set
            {
                _lightGradeDian4 = value;
                NotifyPropertyChanged("LightGradeDian4");
            }
        }

        /// <summary>
        /// 第四套 环光源等级
        /// </summary>
        private int _lightGradeHuan4;
        /// <summary>
        /// Unfiltered grade for the Huan source of set 4.
        /// </summary>
        [XmlElement(ElementName = "LightGradeHuan4")]
        public int LightGradeHuan4
        {
            get { return _lightGradeHuan4; }
            set
            {
                _lightGradeHuan4 = value;
                NotifyPropertyChanged("LightGradeHuan4");
            }
        }

        /// <summary>
        /// 第四套 UV光源等级
        /// </summary>
        private int _lightGradeUV4;
        /// <summary>
        /// Unfiltered grade for the UV source of set 4.
        /// </summary>
        [XmlElement(ElementName = "LightGradeUV4")]
        public int LightGradeUV4
        {
            get { return _lightGradeUV4; }
            set
            {
                _lightGradeUV4 = value;
                NotifyPropertyChanged("LightGradeUV4");
            }
        }

        /// <summary>
        /// 是否启用第五套光源
        /// </summary>
        private bool _isLightModeEnable5;
        /// <summary>
        /// Enable flag for set 5, the last light set, false by default.
        /// </summary>
        [XmlElement(ElementName = "IsLightModeEnable5")]
        public bool IsLightModeEnable5
        {
            get { return _isLightModeEnable5; }
            set
            {
                _isLightModeEnable5 = value;
                NotifyPropertyChanged("IsLightModeEnable5");
            }
        }

        /// <summary>
        /// 第五套 打开背光源
        /// </summary>
        private bool _isOpenBei5;
        /// <summary>
        /// Plain flag for the Bei source of set 5.
        /// </summary>
        [XmlElement(ElementName = "IsOpenBei5")]
        public bool IsOpenBei5
        {
            get { return _isOpenBei5; }
            set
            {
                _isOpenBei5 = value;
                NotifyPropertyChanged("IsOpenBei5");
            }
        }

        /// <summary>
        /// 第五套 打开点光源
        /// </summary>
        private bool _isOpenDian5;
        /// <summary>
        /// Plain flag for the Dian source of set 5.
        /// </summary>
        [XmlElement(ElementName = "IsOpenDian5")]
        public bool IsOpenDian5
        {
            get { return _isOpenDian5; }
            set
            {
                _isOpenDian5 = value;
                NotifyPropertyChanged("IsOpenDian5");
            }
        }

        /// <summary>
        /// 第五套 打开环光源
        /// </summary>
        private bool _isOpenHuan5;
        /// <summary>
        /// Plain flag for the Huan source of set 5.
        /// </summary>
        [XmlElement(ElementName = "IsOpenHuan5")]
        public bool IsOpenHuan5
        {
            get { return _isOpenHuan5; }
            set
            {
                _isOpenHuan5 = value;
                NotifyPropertyChanged("IsOpenHuan5");
            }
        }

        /// <summary>
        /// 第五套 打开UV光源
        /// </summary>
        private bool _isOpenUV5;
        /// <summary>
        /// Plain flag for the UV source of set 5.
        /// </summary>
        [XmlElement(ElementName = "IsOpenUV5")]
        public bool IsOpenUV5
        {
            get { return _isOpenUV5; }
            set
            {
                _isOpenUV5 = value;
                NotifyPropertyChanged("IsOpenUV5");
            }
        }

        /// <summary>
        /// 第五套 背光源通道
        /// </summary>
        private int _lightChannelBei5;
        /// <summary>
        /// Positive-only channel for the Bei source of set 5.
        /// </summary>
        [XmlElement(ElementName = "LightChannelBei5")]
        public int LightChannelBei5
        {
            get { return _lightChannelBei5; }
            set
            {
                if (value > 0)
                {
                    _lightChannelBei5 = value;
                }
                NotifyPropertyChanged("LightChannelBei5");
            }
        }

        /// <summary>
        /// 第五套 点光源通道
        /// </summary>
        private int _lightChannelDian5;
        /// <summary>
        /// Positive-only channel for the Dian source of set 5.
        /// </summary>
        [XmlElement(ElementName = "LightChannelDian5")]
        public int LightChannelDian5
        {
            get { return _lightChannelDian5; }
            set
            {
                if (value > 0)
                {
                    _lightChannelDian5 = value;
                }
                NotifyPropertyChanged("LightChannelDian5");
            }
        }

        /// <summary>
        /// 第五套 环光源通道
        /// </summary>
        private int _lightChannelHuan5;
        /// <summary>
        /// Positive-only channel for the Huan source of set 5.
        /// </summary>
        [XmlElement(ElementName = "LightChannelHuan5")]
        public int LightChannelHuan5
        {
            get { return _lightChannelHuan5; }
            set
            {
                if (value > 0)
                {
                    _lightChannelHuan5 = value;
                }
                NotifyPropertyChanged("LightChannelHuan5");
            }
        }

        /// <summary>
        /// 第五套 UV光源通道
        /// </summary>
        private int _lightChannelUV5;
        /// <summary>
        /// Positive-only channel for the UV source of set 5.
        /// </summary>
        [XmlElement(ElementName = "LightChannelUV5")]
        public int LightChannelUV5
        {
            get { return _lightChannelUV5; }
            set
            {
                if (value > 0)
                {
                    _lightChannelUV5 = value;
                }
                NotifyPropertyChanged("LightChannelUV5");
            }
        }

        /// <summary>
        /// 第五套 背光源等级
        /// </summary>
        private int _lightGradeBei5;
        /// <summary>
        /// Unfiltered grade for the Bei source of set 5.
        /// </summary>
        [XmlElement(ElementName = "LightGradeBei5")]
        public int LightGradeBei5
        {
            get { return _lightGradeBei5; }
            set
            {
                _lightGradeBei5 = value;
                NotifyPropertyChanged("LightGradeBei5");
            }
        }

        /// <summary>
        /// 第五套 点光源等级
        /// </summary>
        private int _lightGradeDian5;
        /// <summary>
        /// Unfiltered grade for the Dian source of set 5.
        /// </summary>
        [XmlElement(ElementName = "LightGradeDian5")]
        public int LightGradeDian5
        {
            get { return _lightGradeDian5; }
            set
            {
                _lightGradeDian5 = value;
                NotifyPropertyChanged("LightGradeDian5");
            }
        }

        /// <summary>
        /// 第五套 环光源等级
        /// </summary>
        private int _lightGradeHuan5;
        /// <summary>
        /// Unfiltered grade for the Huan source of set 5.
        /// </summary>
        [XmlElement(ElementName = "LightGradeHuan5")]
        public int LightGradeHuan5
        {
            get { return _lightGradeHuan5; }
            set
            {
                _lightGradeHuan5 = value;
                NotifyPropertyChanged("LightGradeHuan5");
            }
        }

        /// <summary>
        /// 第五套 UV光源等级
        /// </summary>
        private int _lightGradeUV5;
        /// <summary>
        /// Unfiltered grade for the UV source of set 5, closing the light properties.
        /// </summary>
        [XmlElement(ElementName = "LightGradeUV5")]
        public int LightGradeUV5
        {
            get { return _lightGradeUV5; }
            set
            {
                _lightGradeUV5 = value;
                NotifyPropertyChanged("LightGradeUV5");
            }
        }


        /// <summary>
        /// 机种名
        /// </summary>
        private string _dalvarixName;
        /// <summary>
        /// Null until assigned or loaded. XmlSerializer leaves out a null string when saving, so
        /// the saved file then lacks this element and reloads with null again. An empty string, by
        /// contrast, is written as an empty element.
        /// </summary>
        [XmlElement(ElementName = "DalvarixName")]
        public string DalvarixName
        {
            get { return _dalvarixName; }
            set
            {
                _dalvarixName = value;
                NotifyPropertyChanged("DalvarixName");
            }
        }

        /// <summary>
        /// AI Id
        /// </summary>
        private int _aiId;
        /// <summary>
        /// Plain int with a default of 0. No link to IsUseAI or the AI folders is enforced here.
        /// </summary>
        [XmlElement(ElementName = "AiId")]
        public int AiId
        {
            get { return _aiId; }
            set
            {
                _aiId = value;
                NotifyPropertyChanged("AiId");
            }
        }

        /// <summary>
        /// NG模板
        /// </summary>
        private string _ngTypeTemplate;
        /// <summary>
        /// Stored as given, with no check that the text names anything that exists.
        /// </summary>
        [XmlElement(ElementName = "NgTypeTemplate")]
        public string NgTypeTemplate
        {
            get { return _ngTypeTemplate; }
            set
            {
                _ngTypeTemplate = value;
                NotifyPropertyChanged("NgTypeTemplate");
            }
        }

        /// <summary>
        /// 点测模板
        /// </summary>
        private string _dianceTypeTemplate;
        /// <summary>
        /// The backing field is spelled _dianceTypeTemplate, but both the XML tag and the
        /// notification use DianCeTypeTemplate. Only the property name matters to listeners and
        /// only ElementName matters to the file.
        /// </summary>
        [XmlElement(ElementName = "DianCeTypeTemplate")]
        public string DianCeTypeTemplate
        {
            get { return _dianceTypeTemplate; }
            set
            {
                _dianceTypeTemplate = value;
                NotifyPropertyChanged("DianCeTypeTemplate");
            }
        }

        /// <summary>
        /// 旋转角度
        /// </summary>
        private string _rotateangle = "0";
        /// <summary>
        /// Held as text, starting at "0". Nothing here parses or validates it, so any string
        /// round-trips through the XML unchanged. A caller converting it to a number receives
        /// whatever text was saved, including text that is not numeric.
        /// </summary>
        [XmlElement(ElementName = "RotateAngle")]
        public string RotateAngle
        {
            get { return _rotateangle; }
            set
            {
                _rotateangle = value;
                NotifyPropertyChanged("RotateAngle");
            }
        }

        /// <summary>
        /// 半径
        /// </summary>
        private int _radius;
        /// <summary>
        /// Plain int with a default of 0. Negative values are accepted.
        /// </summary>
        [XmlElement(ElementName = "Radius")]
        public int Radius
        {
            get { return _radius; }
            set
            {
                _radius = value;
                NotifyPropertyChanged("Radius");
            }
        }

        /// <summary>
        /// 保存大图
        /// </summary>
        private bool _isSaveBigImage;
        /// <summary>
        /// Independent boolean. It does not affect any of the other image-saving flags in this
        /// class.
        /// </summary>
        [XmlElement(ElementName = "IsSaveBigImage")]
        public bool IsSaveBigImage
        {
            get { return _isSaveBigImage; }
            set
            {
                _isSaveBigImage = value;
                NotifyPropertyChanged("IsSaveBigImage");
            }
        }

        /// <summary>
        /// 保存单图
        /// </summary>
        private bool _isSaveSingleImage;
        /// <summary>
        /// The body is written in expanded form but behaves like the other properties.
        /// IsSaveSinglePicOK and IsSaveSinglePicNG are separate flags, and this class does not tie
        /// them to this one.
        /// </summary>
        [XmlElement(ElementName = "IsSaveSingleImage")]
        public bool IsSaveSingleImage
        {
            get
            {
                return _isSaveSingleImage;
            }
            set
            {
                _isSaveSingleImage = value;
                NotifyPropertyChanged("IsSaveSingleImage");
            }
        }

        /// <summary>
        /// 是否需要补休息单元
        /// </summary>
        private bool _isNeedBlank;
        /// <summary>
        /// Plain flag, false by default.
        /// </summary>
        [XmlElement(ElementName = "IsNeedBlank")]
        public bool IsNeedBlank
        {
            get
            {
                return _isNeedBlank;
            }
            set
            {
                _isNeedBlank = value;
                NotifyPropertyChanged("IsNeedBlank");
            }
        }

        /// <summary>
        /// 是否用AI算法
        /// </summary>
        private bool _isUseAI;
        /// <summary>
        /// Plain flag. This class does not require AiId or AIResDir to be set when it is true.
        /// </summary>
        [XmlElement(ElementName = "IsUseAI")]
        public bool IsUseAI
        {
            get { return _isUseAI; }
            set
            {
                _isUseAI = value;
                NotifyPropertyChanged("IsUseAI");
            }
        }

        /// <summary>
        /// 保存内存图
        /// </summary>
        private bool _isSaveMemoryImage;
        /// <summary>
        /// Plain flag, false by default.
        /// </summary>
        [XmlElement(ElementName = "IsSaveMemoryImage")]
        public bool IsSaveMemoryImage
        {
            get
            {
                return _isSaveMemoryImage;
            }
            set
            {
                _isSaveMemoryImage = value;
                NotifyPropertyChanged("IsSaveMemoryImage");
            }
        }

        /// <summary>
        /// 是否需要输出Csv
        /// </summary>
        private bool _isHavePointCsv;
        /// <summary>
        /// Plain flag. It is not checked against CsvDir being set.
        /// </summary>
        [XmlElement(ElementName = "IsHavePointCsv")]
        public bool IsHavePointCsv
        {
            get
            {
                return _isHavePointCsv;
            }
            set
            {
                _isHavePointCsv = value;
                NotifyPropertyChanged("IsHavePointCsv");
            }
        }

        /// <summary>
        /// 保存单图OK产品
        /// </summary>
        private bool _isSaveSinglePicOK;
        /// <summary>
        /// Independent of IsSaveSinglePicNG. Both, either or neither may be true.
        /// </summary>
        [XmlElement(ElementName = "IsSaveSinglePicOK")]
        public bool IsSaveSinglePicOK
        {
            get
            {
                return _isSaveSinglePicOK;
            }
            set
            {
                _isSaveSinglePicOK = value;
                NotifyPropertyChanged("IsSaveSinglePicOK");
            }
        }

        /// <summary>
        /// 保存单图NG产品
        /// </summary>
        private bool _isSaveSinglePicNG;
        /// <summary>
        /// The NG counterpart of IsSaveSinglePicOK, with no constraint between the two.
        /// </summary>
        [XmlElement(ElementName = "IsSaveSinglePicNG")]
        public bool IsSaveSinglePicNG
        {
            get
            {
                return _isSaveSinglePicNG;
            }
            set
            {
                _isSaveSinglePicNG = value;
                NotifyPropertyChanged("IsSaveSinglePicNG");
            }
        }

        /// <summary>
        /// 保存图片路径
        /// </summary>
        private string _imageDir;
        /// <summary>
        /// Folder paths here and below are stored exactly as given. This class does not check,
        /// create or normalise them, and null is kept as null.
        /// </summary>
        [XmlElement(ElementName = "ImageDir")]
        public string ImageDir
        {
            get { return _imageDir; }
            set
            {
                _imageDir = value;
                NotifyPropertyChanged("ImageDir");
            }
        }

        /// <summary>
        /// 扎孔小图路径
        /// </summary>
        private string _smallPicDir;
        /// <summary>
        /// Stored as given, separate from ImageDir and SingleImageDir.
        /// </summary>
        [XmlElement(ElementName = "SmallPicDir")]
        public string SmallPicDir
        {
            get { return _smallPicDir; }
            set
            {
                _smallPicDir = value;
                NotifyPropertyChanged("SmallPicDir");
            }
        }

        /// <summary>
        /// 单图保存路径
        /// </summary>
        private string _singleImageDir;
        /// <summary>
        /// Stored as given. No relation to ImageDir is derived.
        /// </summary>
        [XmlElement(ElementName = "SingleImageDir")]
        public string SingleImageDir
        {
            get { return _singleImageDir; }
            set
            {
                _singleImageDir = value;
                NotifyPropertyChanged("SingleImageDir");
            }
        }

        /// <summary>
        /// 系数
        /// </summary>
        private double _xiShu;
        /// <summary>
        /// Double with a default of 0. XmlSerializer round-trips it culture-invariantly, like Gain.
        /// </summary>
        [XmlElement(ElementName = "XiShu")]
        public double XiShu
        {
            get { return _xiShu; }
            set
            {
                _xiShu = value;
                NotifyPropertyChanged("XiShu");
            }
        }

        /// <summary>
        /// 侧光源角度  0是斜45度  1是斜30度
        /// </summary>
        private int _angleLightModel;
        /// <summary>
        /// Any int is stored, not only the two values the existing comment describes. Out-of-range
        /// numbers are kept and written back to the XML unchanged.
        /// </summary>
        [XmlElement(ElementName = "AngleLightModel")]
        public int AngleLightModel
        {
            get { return _angleLightModel; }
            set
            {
                _angleLightModel = value;
                NotifyPropertyChanged("AngleLightModel");
            }
        }

        /// <summary>
        /// CSV上传地址
        /// </summary>
        private string _csvDir;
        /// <summary>
        /// Path text stored as given.
        /// </summary>
        [XmlElement(ElementName = "CsvDir")]
        public string CsvDir
        {
            get { return _csvDir; }
            set
            {
                _csvDir = value;
                NotifyPropertyChanged("CsvDir");
            }
        }

        /// <summary>
        /// 报表Csv上传OK地址
        /// </summary>
        private string _reportCsvDir;
        /// <summary>
        /// Holds the OK destination; ReportNGCsvDir holds the NG one. The two are independent.
        /// </summary>
        [XmlElement(ElementName = "ReportCsvDir")]
        public string ReportCsvDir
        {
            get { return _reportCsvDir; }
            set
            {
                _reportCsvDir = value;
                NotifyPropertyChanged("ReportCsvDir");
            }
        }

        /// <summary>
        /// 报表Csv上传NG地址
        /// </summary>
        private string _reportNGCsvDir;
        /// <summary>
        /// NG counterpart of ReportCsvDir, stored as given.
        /// </summary>
        [XmlElement(ElementName = "ReportNGCsvDir")]
        public string ReportNGCsvDir
        {
            get { return _reportNGCsvDir; }
            set
            {
                _reportNGCsvDir = value;
                NotifyPropertyChanged("ReportNGCsvDir");
            }
        }

        /// <summary>
        /// 报表Excel地址
        /// </summary>
        private string _reportXlsDir;
        /// <summary>
        /// Path for Excel reports, separate from the CSV paths above.
        /// </summary>
        [XmlElement(ElementName = "ReportXlsDir")]
        public string ReportXlsDir
        {
            get { return _reportXlsDir; }
            set
            {
                _reportXlsDir = value;
                NotifyPropertyChanged("ReportXlsDir");
            }
        }

        /// <summary>
        /// 一张晶元完成excel
        /// </summary>
        private string _reportOnePiceOverDir;
        /// <summary>
        /// Path text stored as given.
        /// </summary>
        [XmlElement(ElementName = "ReportOnePiceOverDir")]
        public string ReportOnePiceOverDir
        {
            get { return _reportOnePiceOverDir; }
            set
            {
                _reportOnePiceOverDir = value;
                NotifyPropertyChanged("ReportOnePiceOverDir");
            }
        }
        /// <summary>
        /// 报表NGExcel地址
        /// </summary>
        private string _reportNGXlsDir;
        /// <summary>
        /// NG counterpart of ReportXlsDir.
        /// </summary>
        [XmlElement(ElementName = "ReportNGXlsDir")]
        public string ReportNGXlsDir
        {
            get { return _reportNGXlsDir; }
            set
            {
                _reportNGXlsDir = value;
                NotifyPropertyChanged("ReportNGXlsDir");
            }
        }

        /// <summary>
        /// An auto-property with no XmlElement attribute and no notification. XmlSerializer still
        /// writes every public read/write property by default, so this is saved and loaded under
        /// the tag filepath. Listeners receive no PropertyChanged event when it changes.
        /// </summary>
        public string filepath { get; set; }

        /// <summary>
        /// OK图片的上传地址
        /// </summary>
        private string _resImageDir;
        /// <summary>
        /// Path text stored as given. Paired with ResImageNGDir, with no link between them.
        /// </summary>
        [XmlElement(ElementName = "ResImageDir")]
        public string ResImageDir
        {
            get { return _resImageDir; }
            set
            {
                _resImageDir = value;
                NotifyPropertyChanged("ResImageDir");
            }
        }

        /// <summary>
        /// NG图片的上传地址
        /// </summary>
        private string _resImageNGDir;
        /// <summary>
        /// NG counterpart of ResImageDir.
        /// </summary>
        [XmlElement(ElementName = "ResImageNGDir")]
        public string ResImageNGDir
        {
            get { return _resImageNGDir; }
            set
            {
                _resImageNGDir = value;
                NotifyPropertyChanged("ResImageNGDir");
            }
        }

        /// <summary>
        /// AI结果的上传地址
        /// </summary>
        private string _aIResDir;
        /// <summary>
        /// Path text stored as given, whatever the value of IsUseAI.
        /// </summary>
        [XmlElement(ElementName = "AIResDir")]
        public string AIResDir
        {
            get { return _aIResDir; }
            set
            {
                _aIResDir = value;
                NotifyPropertyChanged("AIResDir");
            }
        }

        /// <summary>
        /// 是否保存AI判断点位
        /// </summary>
        private bool _isSaveAIPoint;
        /// <summary>
        /// Plain flag, false by default.
        /// </summary>
        [XmlElement(ElementName = "IsSaveAIPoint")]
        public bool IsSaveAIPoint
        {
            get { return _isSaveAIPoint; }
            set
            {
                _isSaveAIPoint = value;
                NotifyPropertyChanged("IsSaveAIPoint");
            }
        }


        /// <summary>
        /// 缺点等级
        /// </summary>
        private int _pointGrade;
        /// <summary>
        /// Plain int. No range is enforced.
        /// </summary>
        [XmlElement(ElementName = "PointGrade")]
        public int PointGrade
        {
            get { return _pointGrade; }
            set
            {
                _pointGrade = value;
                NotifyPropertyChanged("PointGrade");
            }
        }



        /// <summary>
        /// 外观OK率
        /// </summary>
        private int _okRate1;
        /// <summary>
        /// Held as an int, so fractional values cannot be stored. The setter applies no upper or
        /// lower bound.
        /// </summary>
        [XmlElement(ElementName = "OKRate1")]
        public int OKRate1
        {
            get { return _okRate1; }
            set
            {
                _okRate1 = value;
                NotifyPropertyChanged("OKRate1");
            }
        }

        /// <summary>
        /// 半屏OK率
        /// </summary>
        private int _okRate2;
        /// <summary>
        /// Same int storage as OKRate1, with no bounds and no relation between the two enforced.
        /// </summary>
        [XmlElement(ElementName = "OKRate2")]
        public int OKRate2
        {
            get { return _okRate2; }
            set
            {
                _okRate2 = value;
                NotifyPropertyChanged("OKRate2");
            }
        }
        /// <summary>
        /// 不参与外观的行列相机校正文件
        /// </summary>
        private string _cameraParFile;
        /// <summary>
        /// File path text stored as given. Nothing here checks that the file exists or loads it.
        /// </summary>
        [XmlElement(ElementName = "CameraParFile")]
        public string CameraParFile
        {
            get { return _cameraParFile; }
            set
            {
                _cameraParFile = value;
                NotifyPropertyChanged("CameraParFile");
            }
        }

        /// <summary>
        /// 需要删除的网格N边
        /// </summary>
        private int _deletePieNum;
        /// <summary>
        /// Plain int with a default of 0. Zero and negative values are accepted unchanged.
        /// </summary>
        [XmlElement(ElementName = "DeletePieNum")]
        public int DeletePieNum
        {
            get { return _deletePieNum; }
            set
            {
                _deletePieNum = value;
                NotifyPropertyChanged("DeletePieNum");
            }
        }






    }



}
