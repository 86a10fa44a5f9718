namespace Common
{
    /// <summary>
    /// 位置数据(米制坐标及经纬度)
    /// </summary>
    public struct PosDataStruct
    {
        public double x;//北向坐标(m)
        public double y;//东向坐标(m)
        public double r;//斜距(m)
        public double latitude;//纬度(度)
        public double longitude;//经度(度)
    }

    /// <summary>
    /// 测量船及目标的位置
    /// </summary>
    public class Position
    {
        public PosDataStruct PosData;

        /// <summary>
        /// 船时转换为显示文本,格式同系统时
        /// </summary>
        /// <param name="time">船时</param>
        /// <returns>时间文本</returns>
        public static string TimeStructToString(TimeStruct time)
        {
            return string.Format(" {0:D4}/{1:D2}/{2:D2}  {3:D2}:{4:D2}:{5:D2}",
                time.year, time.month, time.day, time.hour, time.minute, time.second);
        }
    }
}
