/*
 * Stores a ship clock time in six integer fields that Position.TimeStructToString zero-pads.
 */
namespace Common
{
    /// <summary>
    /// 船时(测量船实时数据时钟)
    /// </summary>
    public struct TimeStruct
    {
        public int year;
        public int month;
        public int day;
        public int hour;
        public int minute;
        public int second;
    }
}
