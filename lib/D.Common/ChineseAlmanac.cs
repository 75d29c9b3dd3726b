using System;
using System.Globalization;

namespace D.Common
{
    /// <summary>
    /// 农历：干支纪年、月、日，生肖，农历日期，星座，公历与农历节日（农历按 ChineseLunisolarCalendar，1901-2100 年）。
    /// 干支以 1-60 的序号表示（1 为甲子）
    /// </summary>
    public class ChineseAlmanac
    {
        private static readonly ChineseLunisolarCalendar Calendar = new ChineseLunisolarCalendar();
        private const string Stems = "甲乙丙丁戊己庚辛壬癸";
        private const string Branches = "子丑寅卯辰巳午未申酉戌亥";
        private const string Animals = "鼠牛虎兔龙蛇马羊猴鸡狗猪";
        private static readonly string[] MonthNames = { "正", "二", "三", "四", "五", "六", "七", "八", "九", "十", "冬", "腊" };
        private static readonly string[] DayNames = { "初一", "初二", "初三", "初四", "初五", "初六", "初七", "初八", "初九", "初十", "十一", "十二", "十三", "十四", "十五", "十六", "十七", "十八", "十九", "二十", "廿一", "廿二", "廿三", "廿四", "廿五", "廿六", "廿七", "廿八", "廿九", "三十" };

        /// <summary>
        /// 年的干支序号
        /// </summary>
        public int GetChineseEraOfYear(DateTime date)
        {
            return Calendar.GetSexagenaryYear(date);
        }

        /// <summary>
        /// 农历月份（1-12，闰月同所闰的月）
        /// </summary>
        private static int LunarMonth(DateTime date, out bool isLeap)
        {
            int year = Calendar.GetYear(date), month = Calendar.GetMonth(date), leap = Calendar.GetLeapMonth(year);
            isLeap = leap > 0 && month == leap;
            return leap > 0 && month >= leap ? month - 1 : month;
        }

        private static int Sexagenary(int stem, int branch)
        {
            for (int n = 1; n <= 60; n++)
                if ((n - 1) % 10 + 1 == stem && (n - 1) % 12 + 1 == branch)
                    return n;
            return 1;
        }

        /// <summary>
        /// 月的干支序号：正月为寅月，月干由年干推出（甲己之年丙作首）
        /// </summary>
        public int GetChineseEraOfMonth(DateTime date)
        {
            bool isLeap;
            int month = LunarMonth(date, out isLeap);
            int yearStem = Calendar.GetCelestialStem(GetChineseEraOfYear(date));
            int first = (yearStem % 5) * 2 + 1;
            return Sexagenary((first + month - 2) % 10 + 1, (month + 1) % 12 + 1);
        }

        /// <summary>
        /// 日的干支序号（2000 年 1 月 1 日为戊午日）
        /// </summary>
        public int GetChineseEraOfDay(DateTime date)
        {
            int days = (int)(date.Date - new DateTime(2000, 1, 1)).TotalDays;
            return ((days + 54) % 60 + 60) % 60 + 1;
        }

        public string ToStringWithSexagenary(int era)
        {
            return ToStringWithCelestialStem(era) + ToStringWithTerrestrialBranch(era);
        }

        public string ToStringWithCelestialStem(int era)
        {
            return Stems[(era - 1) % 10].ToString();
        }

        public string ToStringWithTerrestrialBranch(int era)
        {
            return Branches[(era - 1) % 12].ToString();
        }

        /// <summary>
        /// 生肖
        /// </summary>
        public string GetAnimalSign(DateTime date)
        {
            return Animals[(GetChineseEraOfYear(date) - 1) % 12].ToString();
        }

        /// <summary>
        /// 农历日期，如 闰四月初五
        /// </summary>
        public string NongLi(DateTime date)
        {
            bool isLeap;
            int month = LunarMonth(date, out isLeap);
            return (isLeap ? "闰" : "") + MonthNames[month - 1] + "月" + DayNames[Calendar.GetDayOfMonth(date) - 1];
        }

        /// <summary>
        /// 星座
        /// </summary>
        public string GetConstellation(DateTime date)
        {
            int[] starts = { 120, 219, 321, 420, 521, 622, 723, 823, 923, 1024, 1123, 1222 };
            string[] names = { "水瓶座", "双鱼座", "白羊座", "金牛座", "双子座", "巨蟹座", "狮子座", "处女座", "天秤座", "天蝎座", "射手座", "摩羯座" };
            int md = date.Month * 100 + date.Day;
            for (int i = starts.Length - 1; i >= 0; i--)
                if (md >= starts[i])
                    return names[i];
            return "摩羯座";
        }

        /// <summary>
        /// 公历节日，没有时为空
        /// </summary>
        public string GetHoliday(DateTime date)
        {
            switch (date.ToString("MMdd"))
            {
                case "0101": return "元旦";
                case "0214": return "情人节";
                case "0308": return "妇女节";
                case "0312": return "植树节";
                case "0401": return "愚人节";
                case "0501": return "劳动节";
                case "0504": return "青年节";
                case "0601": return "儿童节";
                case "0701": return "建党节";
                case "0801": return "建军节";
                case "0910": return "教师节";
                case "1001": return "国庆节";
                case "1225": return "圣诞节";
                default: return string.Empty;
            }
        }

        /// <summary>
        /// 农历节日，没有时为空
        /// </summary>
        public string GetChineseHoliday(DateTime date)
        {
            bool isLeap;
            int month = LunarMonth(date, out isLeap), day = Calendar.GetDayOfMonth(date);
            if (isLeap)
                return string.Empty;
            if (month == 12 && Calendar.GetMonth(date.AddDays(1)) == 1 && Calendar.GetDayOfMonth(date.AddDays(1)) == 1)
                return "除夕";
            switch (month * 100 + day)
            {
                case 101: return "春节";
                case 115: return "元宵节";
                case 505: return "端午节";
                case 707: return "七夕";
                case 715: return "中元节";
                case 815: return "中秋节";
                case 909: return "重阳节";
                case 1208: return "腊八节";
                default: return string.Empty;
            }
        }
    }
}
